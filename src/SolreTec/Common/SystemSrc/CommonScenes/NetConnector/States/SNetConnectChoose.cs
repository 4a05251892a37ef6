/*
 * The choice of connection: button "Link" starts ConnectLink, "Wifi" starts ConnectWifi, and any
 * other button is ignored.
 */
using org.ElvoMex.Core.FiniteStateMachine;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States
{
	public class SNetConnectChoose : State
	{
		public SNetConnectChoose() : base("ConnectChoose")
		{
		}

		public void OnBtn(string button)
		{
			switch (button)
			{
				case "Link":
					Fsm.Start("ConnectLink");
					break;
				case "Wifi":
					Fsm.Start("ConnectWifi");
					break;
			}
		}
	}
}
