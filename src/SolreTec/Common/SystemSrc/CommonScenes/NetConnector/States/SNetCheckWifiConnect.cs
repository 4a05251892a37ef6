using System.Collections.Generic;
using System.Threading.Tasks;
using org.ElvoMex.Core.FiniteStateMachine;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States
{
	/// <summary>
	/// Connects to the selected network without holding up the frames; a failure shows nmcli's
	/// message in "Error" and goes back to the choice of network.
	/// </summary>
	public class SNetCheckWifiConnect : State
	{
		private Task<(int ExitCode, string Output)> _connect;

		public SNetCheckWifiConnect() : base("CheckWifiConnect")
		{
		}

		public override void Enter()
		{
			var args = new List<string> { "dev", "wifi", "connect", Model.Get<string>("WifiSelected") };
			string password = Model.Get<string>("WifiPassword");
			if (!string.IsNullOrEmpty(password))
			{
				args.AddRange(new[] { "password", password });
			}

			_connect = Task.Run(() => Nmcli.Run(args.ToArray()));
		}

		public override void DoUpdate(float deltaTime)
		{
			if (!_connect.IsCompleted)
			{
				return;
			}

			if (_connect.Result.ExitCode == 0)
			{
				Fsm.Start("Init");
			}
			else
			{
				Model.Set("Error", _connect.Result.Output);
				Fsm.Start("SelectWifi");
			}
		}
	}
}
