/*
 * Static access to one shared SimpleModel, where every Set raises the key's OnChanged event
 * through its EventManager; an unset key reads 0 from GetLong.
 */
using System.Collections.Generic;
using org.ElvoMex.Core.Model;

namespace org.ElvoMex.Core
{
	/// <summary>
	/// The application's model.
	/// </summary>
	public static class GlobalModel
	{
		public static SimpleModel Instance { get; } = new();

		public static long GetLong(string key) => Instance.GetLong(key);

		public static List<T> GetList<T>(string key, List<T> def) => Instance.GetList(key, def);

		public static void Set(string key, object value) => Instance.Set(key, value);
	}
}
