/*
 * Drives the network wizard NetConnectorMain through its state machine. It runs against the nmcli
 * found first on PATH, which reads a per-test folder for the link state and the known networks.
 * Tests fire button events, press Return through StandInHost frames and watch the State model
 * field until the wizard is back in Init.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SolreTec.Common.SystemSrc;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The wizard over the nmcli stand-in, in a device folder of the test's own.
	/// </summary>
	public class NetConnectorTests : SceneTest
	{
		/// <summary>
		/// A fresh temporary folder for each test instance, so tests never share state or network
		/// files.
		/// </summary>
		private readonly string _device = Directory.CreateTempSubdirectory("nmcli").FullName;
		private readonly NetConnectorMain _connector;

		static NetConnectorTests()
		{
			// Climbs four levels up from the build output to the stubs folder, and the colon
			// separator is the Unix PATH form.
			string stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs"));
			// Prepended so these programs are found before system ones, and done once per type in
			// the static constructor.
			Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
		}

		public NetConnectorTests()
		{
			Environment.SetEnvironmentVariable("NMCLI_STAND_IN", _device);
			File.WriteAllText(Path.Combine(_device, "state"), "disconnected\n");
			// Home is listed twice and Cafe has an empty password, yet the wifi list test expects
			// Home only once.
			File.WriteAllText(Path.Combine(_device, "networks"), "Home:secret\nCafe:\nHome:secret\n");
			_connector = Add<NetConnectorMain>("NetConnector");
			// One frame lets the wizard reach its first state, ConnectChoose.
			StandInHost.Frame(0.1f);
		}

		private string State => _connector.Model.Get<string>("State");

		[Fact]
		public void WifiConnectsAfterAWrongPassword()
		{
			Assert.Equal("ConnectChoose", State);
			_connector.Fsm.Invoke("OnBtn", "Wifi");
			Assert.Equal(new[] { "Home", "Cafe" }, _connector.Model.GetList("WifiList", new List<string>()));
			// A name missing from the networks file, so Return leaves the wizard in SelectWifi.
			_connector.Fsm.Invoke("OnBtn", "Nowhere");
			PressReturn();
			Assert.Equal("SelectWifi", State);

			_connector.Fsm.Invoke("OnBtn", "Home");
			_connector.Model.Set("WifiPassword", "wrong");
			PressReturn();
			Assert.Equal("SelectWifi", State);
			Assert.Contains("password", _connector.Model.Get<string>("Error"));

			_connector.Model.Set("WifiPassword", "secret");
			PressReturn();
			Assert.Equal("Init", State);
			Assert.True(_connector.Model.Get<bool>("Connected"));
		}

		[Fact]
		public void CableConnectsOnceItIsPlugged()
		{
			_connector.Fsm.Invoke("OnBtn", "Link");
			// A full second with the cable still unplugged keeps the wizard in ConnectLink.
			StandInHost.Frame(1f);
			Assert.Equal("ConnectLink", State);

			File.WriteAllText(Path.Combine(_device, "state"), "connected\n");
			// The plugged state is seen only after another full second: half a second later the
			// state is still ConnectLink.
			StandInHost.Frame(0.5f);
			Assert.Equal("ConnectLink", State);
			StandInHost.Frame(0.5f);
			Assert.Equal("Init", State);
			Assert.True(_connector.Model.Get<bool>("Connected"));
		}

		/// <summary>
		/// Return in one frame, then frames until the connect that it may start has ended.
		/// </summary>
		private void PressReturn()
		{
			StandInHost.Frame(0.02f, KeyCode.Return);
			// Polls up to 250 times at 20 ms, about five seconds, while the connect check runs,
			// and stops as soon as State leaves CheckWifiConnect.
			for (int i = 0; i < 250 && State == "CheckWifiConnect"; i++)
			{
				Thread.Sleep(20);
				StandInHost.Frame(0.02f);
			}
		}
	}
}
