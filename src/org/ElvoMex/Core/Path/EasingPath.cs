using System;

namespace org.ElvoMex.Core.Path
{
	public static class EasingPath
	{
		/// <summary>
		/// Adds a step that moves the value linearly from <paramref name="from"/> to
		/// <paramref name="to"/> over <paramref name="duration"/>, ending exactly on to.
		/// </summary>
		public static ActionPath EasingLinear(ActionPath path, float duration, float from, float to, Action<float> setter)
		{
			float elapsed = 0;
			return path.Step(deltaTime =>
			{
				elapsed += deltaTime;
				if (elapsed >= duration)
				{
					setter(to);
					elapsed = 0;
					return true;
				}

				setter(from + (to - from) * elapsed / duration);
				return false;
			});
		}
	}
}
