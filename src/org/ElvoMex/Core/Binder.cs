/*
 * Keeps each handler it binds together with the EventManager it was bound to, so destroying the
 * object removes exactly those; subclasses bind in BindOnStart.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core.Model;

namespace org.ElvoMex.Core
{
	/// <summary>
	/// Binds handlers to the model's events at Start and unbinds them at destroy.
	/// </summary>
	public class Binder : MonoBehaviourTool
	{
		private readonly List<(EventManager Events, string Name, Action<object> Handler)> _bindings = new();

		public Binder()
		{
			AddStart(BindOnStart);
			AddDestroy(UnbindAll);
		}

		protected virtual void BindOnStart()
		{
		}

		protected void AutoBind(string eventName, Action handler)
		{
			// The wrapper is kept because Remove needs the same delegate that Add received.
			Action<object> call = _ => handler();
			Model.EventManager.Add(eventName, call);
			_bindings.Add((Model.EventManager, eventName, call));
		}

		private void UnbindAll()
		{
			foreach (var binding in _bindings)
			{
				binding.Events.Remove(binding.Name, binding.Handler);
			}

			_bindings.Clear();
		}
	}
}
