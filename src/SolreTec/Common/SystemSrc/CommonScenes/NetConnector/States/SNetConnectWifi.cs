using System;
using System.Linq;
using org.ElvoMex.Core.FiniteStateMachine;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States
{
	/// <summary>
	/// Scans for Wi-Fi networks and lists their names for the player to choose.
	/// </summary>
	public class SNetConnectWifi : State
	{
		public SNetConnectWifi() : base("ConnectWifi")
		{
		}

		public override void Enter()
		{
			string output = Nmcli.Run("-t", "-f", "SSID", "dev", "wifi", "list").Output;
			Model.Set("WifiList", output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(ssid => ssid.Trim()).Where(ssid => ssid.Length > 0).Distinct().ToList());
			Fsm.Start("SelectWifi");
		}
	}
}
