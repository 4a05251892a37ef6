// The start: does the host's part. It builds one scene as a Unity scene would hold it, then reads
// console lines as a player's input and runs one second of frames, in real time, after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using org.ElvoMex.Core;
using SolreTec.Common;
using SolreTec.Common.Displays;
using SolreTec.Common.StellarPrefabs;
using SolreTec.Common.SystemSrc;
using SolreTec.Common.Test;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The display list is filled before any Add below, because each Add wakes its object at once.
Display.displays = new[] { new Display(), new Display(), new Display() };
Camera blackCamera = new GameObject("BlackCamera").AddComponent<Camera>();
blackCamera.gameObject.SetActive(false);
// The black camera starts inactive and is handed to DisplayActivating through its private field.
Add<DisplayActivating>("Displays", ("_blackCamera", blackCamera));
Camera camera = new GameObject("MainCamera").AddComponent<Camera>();
// The "_field" value names the model key that the "display" command sets later with
// GlobalModel.Set.
Add<DisplayBinder>("MainCameraBinder", ("_camera", camera), ("_field", "CameraDisplay"));

var holder = new GamePrefabsHolder();
StandInHost.SetField(holder, "_gamePrefabCollections", new List<GamePrefabsData> { Prefabs(EGameType.Lobby), Prefabs(EGameType.Rocket) });
// The config, holder and service are all set before the initializers below are added and woken.
GlobalModelFields.ClientCfg.ClientGameConfig = new ClientGameConfig { GameType = EGameType.Lobby };
GlobalModelFields.ClientCfg.GamePrefabsHolder = holder;
GlobalModelFields.Services.GamesService = new GamesService();
// RunOneSecond reports this transform's active children, counting those with an AudioSource as
// music and the rest as backgrounds.
Transform container = new GameObject("GameObjects").transform;
Add<GameTypeScenesInitializer>("Backgrounds", ("_prefabType", EGamePrefabType.Background), ("_container", container));
Add<GameTypeScenesBGSoundInitializer>("Music", ("_container", container));

NetConnectorMain connector = Add<NetConnectorMain>("NetConnector");
var prototype = new GameObject("TestButton");
// The Label child lets the report find each button's text with GetComponentInChildren; the
// prototype stays inactive so it never wakes.
Button protoButton = prototype.AddComponent<Button>();
new GameObject("Label").AddComponent<TMP_Text>().transform.SetParent(prototype.transform);
prototype.SetActive(false);
Transform testButtons = Add<TestActiveObjectsService>("TestButtons", ("_protoBtn", protoButton)).transform;
Add<TestActiveObject>("TestPanel");
Add<IsOnlyTest>("TestOnlyPanel");

// One second runs before any input, so each behaviour gets Start on that first frame.
RunOneSecond();
string line;
while ((line = Console.ReadLine()) != null)
{
	// The line splits at the first space only, so "password my pass" gives the argument "my pass".
	string[] words = line.Split(' ', 2);
	string argument = words.Length > 1 ? words[1] : "";
	switch (words[0])
	{
		// An empty line changes nothing here, but makes RunOneSecond press Return.
		case "":
			break;
		case "game":
			var gameType = Enum.Parse<EGameType>(argument, true);
			GlobalModelFields.Services.GamesService.CurrentGame = new Game { GameInfo = new GameInfo { GameType = gameType } };
			// The enum's number is stored, so "game rocket" stores 2; this runs after CurrentGame
			// is set, so handlers of the change see the new game.
			GlobalModelFields.CurrentSelectedGame = (long)gameType;
			break;
		case "display":
			GlobalModel.Set("CameraDisplay", int.Parse(argument));
			break;
		case "password":
			// SNetCheckWifiConnect passes this password to nmcli only when it is not empty.
			connector.Model.Set("WifiPassword", argument);
			break;
		case "click":
			// The argument is a child index of TestButtons, counted from 0.
			testButtons.GetChild(int.Parse(argument)).gameObject.GetComponent<Button>().onClick.Invoke();
			break;
		default:
			// The whole line goes to the current state's public OnBtn, if it has one; "Wifi" in
			// ConnectChoose starts ConnectWifi.
			connector.Fsm.Invoke("OnBtn", line);
			break;
	}

	RunOneSecond(line.Length == 0 ? KeyCode.Return : KeyCode.None);
}

void RunOneSecond(KeyCode key = KeyCode.None)
{
	// Sixty frames of 1/60 s each, with a sleep of 1000 / 60 = 16 ms, about 960 ms in all.
	for (int frame = 0; frame < 60; frame++)
	{
		// The key is down only in frame 0, so GetKeyDown sees one press.
		StandInHost.Frame(1f / 60, frame == 0 ? key : KeyCode.None);
		Thread.Sleep(1000 / 60);
	}

	var children = Enumerable.Range(0, container.childCount).Select(container.GetChild).Where(child => child.gameObject.activeSelf).ToList();
	// An empty list is used when no scan has stored "WifiList".
	var wifi = connector.Model.GetList("WifiList", new List<string>());
	Console.WriteLine($"net: {connector.Model.Get<string>("State")} connected={connector.Model.Get<bool>("Connected")} " +
		$"wifi=[{string.Join(", ", wifi)}] selected={connector.Model.Get<string>("WifiSelected")} error={connector.Model.Get<string>("Error")}" +
		$" | background: {string.Join(", ", children.Where(c => c.gameObject.GetComponent<AudioSource>() == null).Select(c => c.gameObject.name))}" +
		$" | music: {string.Join(", ", children.Select(c => c.gameObject.GetComponent<AudioSource>()).Where(s => s != null).Select(s => $"{s.clip.name} at {s.volume:0.00}"))}" +
		$" | display: {camera.targetDisplay}" +
		$" | test buttons: {string.Join(", ", Enumerable.Range(0, testButtons.childCount).Select(i => testButtons.GetChild(i).GetComponentInChildren<TMP_Text>().text))}");
}

// Fields are set before Awake, as a scene's are.
static T Add<T>(string name, params (string Field, object Value)[] fields) where T : Component
{
	var gameObject = new GameObject(name);
	// The object starts inactive so AddComponent does not wake the component before its fields are
	// set; SetActive(true) then calls Awake.
	gameObject.SetActive(false);
	var component = gameObject.AddComponent<T>();
	foreach (var (field, value) in fields)
	{
		StandInHost.SetField(component, field, value);
	}

	gameObject.SetActive(true);
	return component;
}

static GamePrefabsData Prefabs(EGameType gameType)
{
	// CreateInstance calls Awake at once, before _gameType and _items are set below.
	var data = ScriptableObject.CreateInstance<GamePrefabsData>();
	var music = new GameObject(gameType + "Music").AddComponent<AudioSource>();
	// 44100 samples at 44100 Hz make a one-second clip named after the type, such as
	// "RocketTheme".
	music.clip = AudioClip.Create(gameType + "Theme", 44100, 2, 44100, false);
	StandInHost.SetField(data, "_gameType", gameType);
	// Each game gets one Background item and one BgSound item, the latter being the object that
	// holds the music's AudioSource.
	StandInHost.SetField(data, "_items", new List<GamePrefabItem>
	{
		new(EGamePrefabType.Background, new GameObject(gameType + "Background")),
		new(EGamePrefabType.BgSound, music.gameObject),
	});
	return data;
}
