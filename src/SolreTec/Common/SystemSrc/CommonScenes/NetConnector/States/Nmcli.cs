using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;

namespace SolreTec.Common.SystemSrc.CommonScenes.NetConnector.States
{
	/// <summary>
	/// Runs NetworkManager's command line, the states' only way to the network.
	/// </summary>
	public static class Nmcli
	{
		/// <summary>
		/// The exit code with what the command printed, or -1 with the reason it could not run.
		/// </summary>
		public static (int ExitCode, string Output) Run(params string[] args)
		{
			var info = new ProcessStartInfo("nmcli")
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
			};
			foreach (string arg in args)
			{
				info.ArgumentList.Add(arg);
			}

			try
			{
				using Process process = Process.Start(info);
				Task<string> error = process.StandardError.ReadToEndAsync();
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return (process.ExitCode, (output + error.Result).Trim());
			}
			catch (Win32Exception e)
			{
				return (-1, e.Message);
			}
		}

		public static bool IsConnected() => Run("-t", "-f", "STATE", "general").Output == "connected";
	}
}
