/*
 * Drives a network-connection flow as a finite-state machine. Awake creates the model and
 * registers six states, and Start enters the state named Init. Each frame advances the machine by
 * the frame time. Pressing Return sends it an "OnBtn" event with "EnterKey".
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Core.Model;
using org.ElvoMex.Core.Settings;
using SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States;

namespace SolreTec.Common.SystemSrc
{
	public class NetConnectorMain : MonoBehaviourTool
	{
		public NetConnectorMain()
		{
			AddAwake(AwakeThis);
			AddStart(StartThis);
		}

		private void AwakeThis()
		{
			Model = new SimpleModel();
			Fsm = new FSM();
			Fsm.Add(new SNetInit());
			Fsm.Add(new SNetConnectChoose());
			Fsm.Add(new SNetConnectLink());
			Fsm.Add(new SNetConnectWifi());
			Fsm.Add(new SNetCheckWifiConnect());
			Fsm.Add(new SNetSelectWifi());
		}

		private void StartThis()
		{
			Fsm.Start("Init");
		}

		protected override void Update()
		{
			base.Update();
			Fsm?.DoUpdate(UnityEngine.Time.deltaTime);
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return))
			{
				Fsm?.Invoke("OnBtn", "EnterKey");
			}
		}
	}
}
