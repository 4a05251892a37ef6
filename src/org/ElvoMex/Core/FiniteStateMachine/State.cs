/*
 * Base of the FSM's states: FSM.Add sets Fsm, and Model then reads that machine's model; Enter,
 * Exit and DoUpdate do nothing unless overridden.
 */
using org.ElvoMex.Core.Model;

namespace org.ElvoMex.Core.FiniteStateMachine
{
	public abstract class State
	{
		protected State(string name)
		{
			Name = name;
		}

		public string Name { get; }
		public FSM Fsm { get; internal set; }
		protected SimpleModel Model => Fsm.Model;

		public virtual void Enter()
		{
		}

		public virtual void Exit()
		{
		}

		public virtual void DoUpdate(float deltaTime)
		{
		}
	}
}
