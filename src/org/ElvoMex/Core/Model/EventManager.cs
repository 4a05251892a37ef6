/*
 * Keeps handlers per event name, in the order added; a handler added twice runs twice, and Remove
 * takes out only its first entry.
 */
using System;
using System.Collections.Generic;

namespace org.ElvoMex.Core.Model
{
	/// <summary>
	/// Handlers by event name.
	/// </summary>
	public class EventManager
	{
		private readonly Dictionary<string, List<Action<object>>> _handlers = new();

		public void Add(string name, Action<object> handler)
		{
			if (!_handlers.TryGetValue(name, out var handlers))
			{
				_handlers[name] = handlers = new List<Action<object>>();
			}

			handlers.Add(handler);
		}

		public void Remove(string name, Action<object> handler)
		{
			if (_handlers.TryGetValue(name, out var handlers))
			{
				handlers.Remove(handler);
			}
		}

		public void Invoke(string name, object arg)
		{
			if (_handlers.TryGetValue(name, out var handlers))
			{
				// A copy is looped over, so a handler that adds or removes handlers does not
				// disturb this call.
				foreach (Action<object> handler in handlers.ToArray())
				{
					handler(arg);
				}
			}
		}
	}
}
