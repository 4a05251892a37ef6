using org.ElvoMex.Core.FiniteStateMachine;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States
{
	/// <summary>
	/// Waits for the cable, asking the network state about once a second.
	/// </summary>
	public class SNetConnectLink : State
	{
		private float _sinceCheck;

		public SNetConnectLink() : base("ConnectLink")
		{
		}

		public override void Enter()
		{
			_sinceCheck = 0;
		}

		public override void DoUpdate(float deltaTime)
		{
			_sinceCheck += deltaTime;
			if (_sinceCheck < 1)
			{
				return;
			}

			_sinceCheck = 0;
			if (Nmcli.IsConnected())
			{
				Fsm.Start("Init");
			}
		}

		public void OnBtn(string button)
		{
			if (button == "Back")
			{
				Fsm.Start("ConnectChoose");
			}
		}
	}
}
