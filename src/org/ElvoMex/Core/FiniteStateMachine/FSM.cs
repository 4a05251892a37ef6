using System.Collections.Generic;
using System.Reflection;
using org.ElvoMex.Core.Model;

namespace org.ElvoMex.Core.FiniteStateMachine
{
	/// <summary>
	/// Runs one state at a time; the model's field "State" shows the entered state's name.
	/// </summary>
	public class FSM
	{
		private readonly Dictionary<string, State> _states = new();
		private State _current;

		public SimpleModel Model { get; set; }

		public void Add(State state)
		{
			state.Fsm = this;
			_states.Add(state.Name, state);
		}

		/// <summary>
		/// Leaves the current state and enters the named one.
		/// </summary>
		public void Start(string name)
		{
			_current?.Exit();
			_current = _states[name];
			Model.Set("State", name);
			_current.Enter();
		}

		public void DoUpdate(float deltaTime) => _current?.DoUpdate(deltaTime);

		/// <summary>
		/// Calls that public method of the current state, if it has one.
		/// </summary>
		public void Invoke(string method, object arg) => _current?.GetType()
			.GetMethod(method, BindingFlags.Instance | BindingFlags.Public)?
			.Invoke(_current, new[] { arg });
	}
}
