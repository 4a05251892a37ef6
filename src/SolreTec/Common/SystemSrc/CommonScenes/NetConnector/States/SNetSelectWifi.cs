using System.Collections.Generic;
using org.ElvoMex.Core.FiniteStateMachine;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States
{
	/// <summary>
	/// A button named as a listed network selects it; the screen's input field fills
	/// "WifiPassword".
	/// </summary>
	public class SNetSelectWifi : State
	{
		public SNetSelectWifi() : base("SelectWifi")
		{
		}

		public void OnBtn(string button)
		{
			if (button == "EnterKey")
			{
				if (!string.IsNullOrEmpty(Model.Get<string>("WifiSelected")))
				{
					Fsm.Start("CheckWifiConnect");
				}
			}
			else if (button == "Back")
			{
				Fsm.Start("ConnectChoose");
			}
			else if (Model.GetList("WifiList", new List<string>()).Contains(button))
			{
				Model.Set("WifiSelected", button);
			}
		}
	}
}
