using System;
using System.Collections.Generic;

namespace org.ElvoMex.Core.Path
{
	/// <summary>
	/// Steps run in order, one after the other; a step may take several updates.
	/// </summary>
	public class ActionPath
	{
		private readonly List<Func<float, bool>> _steps = new();
		private readonly bool _loop;
		private int _index;

		public ActionPath(bool loop)
		{
			_loop = loop;
		}

		public bool IsFinished => !_loop && _index >= _steps.Count;

		public ActionPath Action(Action action) => Step(_ =>
		{
			action();
			return true;
		});

		/// <summary>
		/// Adds a step that gets each update's delta time and returns true when it is done.
		/// </summary>
		internal ActionPath Step(Func<float, bool> step)
		{
			_steps.Add(step);
			return this;
		}

		public void DoUpdate(float deltaTime)
		{
			while (_index < _steps.Count)
			{
				if (!_steps[_index](deltaTime))
				{
					return;
				}

				_index++;
			}

			if (_loop)
			{
				_index = 0;
			}
		}
	}
}
