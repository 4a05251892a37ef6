using System;
using System.Collections.Generic;

namespace org.ElvoMex.Core.Model
{
	/// <summary>
	/// Values by key; setting one raises its OnChanged event with the value.
	/// </summary>
	public class SimpleModel
	{
		private readonly Dictionary<string, object> _values = new();

		public EventManager EventManager { get; } = new();

		public void Set(string key, object value)
		{
			_values[key] = value;
			EventManager.Invoke(Constants.OnChanged(key), value);
		}

		public T Get<T>(string key, T def = default) => _values.TryGetValue(key, out object value) && value is T t ? t : def;

		public int GetInt(string key) => _values.TryGetValue(key, out object value) ? Convert.ToInt32(value) : 0;

		public long GetLong(string key) => _values.TryGetValue(key, out object value) ? Convert.ToInt64(value) : 0;

		/// <summary>
		/// The stored list itself, or def when none is stored.
		/// </summary>
		public List<T> GetList<T>(string key, List<T> def) => Get(key, def);
	}
}
