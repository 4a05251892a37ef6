using org.ElvoMex.Core.FiniteStateMachine;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States
{
	/// <summary>
	/// Rests here when the network is connected, else lets the player choose how to connect.
	/// </summary>
	public class SNetInit : State
	{
		public SNetInit() : base("Init")
		{
		}

		public override void Enter()
		{
			bool connected = Nmcli.IsConnected();
			Model.Set("Connected", connected);
			if (!connected)
			{
				Fsm.Start("ConnectChoose");
			}
		}
	}
}
