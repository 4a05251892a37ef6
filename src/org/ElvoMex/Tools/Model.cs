using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;

namespace org.ElvoMex.Tools
{
	/// <summary>
	/// The application's model, as GlobalModel holds it.
	/// </summary>
	public static class Model
	{
		public static EventManager EventManager => GlobalModel.Instance.EventManager;

		public static void Set(string key, object value) => GlobalModel.Instance.Set(key, value);
	}
}
