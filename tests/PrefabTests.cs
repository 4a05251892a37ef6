/*
 * Checks the prefab lookups and the initializers that place game prefabs in a scene. SetClientCfg
 * from SceneTest builds a GamePrefabsHolder with one GamePrefabsData per game. The tests then
 * change the configured game type, the selected game, the current game of GamesService or the
 * active scene. After each change they check which clone under the container is active. Fresh
 * assets are read by reflection through their private _items lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SolreTec.Common;
using SolreTec.Common.StellarPrefabs;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
	public class PrefabTests : SceneTest
	{
		[Fact]
		public void LookupsFindThePrefabOfTheGameAndSlot()
		{
			GameObject background = Create("RocketBackground");
			// Only the Rocket background slot is filled, so other slots and other games look up as
			// null.
			SetClientCfg(null, (EGameType.Rocket, EGamePrefabType.Background, background));
			GamePrefabsHolder holder = GlobalModelFields.ClientCfg.GamePrefabsHolder;
			Assert.Same(background, holder.GetObject(EGameType.Rocket, EGamePrefabType.Background));
			Assert.Null(holder.GetObject(EGameType.Rocket, EGamePrefabType.BgSound));
			Assert.Null(holder.GetObject(EGameType.Lobby, EGamePrefabType.Background));

			var collection = new GamePrefabCollectionData();
			// The cloned item still refers to the same background object, since the lookup must
			// return that very instance.
			StandInHost.SetField(collection, "_items", new List<GamePrefabData> { new GamePrefabData(EGameType.Lobby, background).Clone() });
			Assert.Same(background, collection.GetObject(EGameType.Lobby));
			Assert.Null(collection.GetObject(EGameType.Rocket));
		}

		[Fact]
		public void FreshAssetsGetOneEmptySlotPerEnumValue()
		{
			var data = ScriptableObject.CreateInstance<GamePrefabsData>();
			var collection = ScriptableObject.CreateInstance<GamePrefabCollection>();
			// A fresh GamePrefabsData holds one item per EGamePrefabType value, in enum order,
			// each with no prefab.
			Assert.Equal(Enum.GetValues<EGamePrefabType>(), Items<GamePrefabItem>(data).Select(item => item.PrefabType));
			Assert.All(Items<GamePrefabItem>(data), item => Assert.Null(item.Prefab));
			Assert.Equal(Enum.GetValues<EGameType>(), Items<GamePrefabData>(collection).Select(item => item.GameType));
			Assert.Null(collection.GetObject(EGameType.Rocket));
		}

		/// <summary>
		/// GetField returns null when the asset has no private _items field, which makes this
		/// helper fail with a null reference.
		/// </summary>
		private static List<T> Items<T>(object asset) => (List<T>)asset.GetType()
			.GetField("_items", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(asset);

		[Fact]
		public void SceneShowsTheObjectOfTheCurrentGame()
		{
			SetClientCfg(null, (EGameType.Lobby, EGamePrefabType.Background, Create("LobbyBackground")),
				(EGameType.Rocket, EGamePrefabType.Background, Create("RocketBackground")));
			Transform container = Create("Backgrounds").transform;
			Add<GameTypeScenesInitializer>("BackgroundsInitializer", ("_prefabType", EGamePrefabType.Background), ("_container", container));
			StandInHost.Frame(0.1f);
			// With no game type configured, the first frame creates and shows only the Rocket
			// clone.
			Assert.Equal(new[] { "RocketBackground(Clone)" }, ActiveChildren(container));

			GlobalModelFields.ClientCfg.ClientGameConfig = new ClientGameConfig { GameType = EGameType.Lobby };
			// Setting CurrentSelectedGame takes effect without another frame: the Lobby clone from
			// the config's game type is shown.
			GlobalModelFields.CurrentSelectedGame = 0;
			Assert.Equal(new[] { "LobbyBackground(Clone)" }, ActiveChildren(container));

			GlobalModelFields.Services.GamesService.CurrentGame = new Game { GameInfo = new GameInfo { GameType = EGameType.Rocket } };
			// A new active scene makes the initializer follow GamesService's current game, and the
			// Lobby clone stays as an inactive child, so there are two children.
			SceneManager.SetActiveScene(SceneManager.CreateScene("Next"));
			Assert.Equal(new[] { "RocketBackground(Clone)" }, ActiveChildren(container));
			Assert.Equal(2, container.childCount);

			Transform systemContainer = Create("SystemBackgrounds").transform;
			Add<SystemScenesInitializer>("SystemInitializer", ("_prefabType", EGamePrefabType.Background), ("_container", systemContainer));
			StandInHost.Frame(0.1f);
			// SystemScenesInitializer shows the Lobby background even though the current game is
			// Rocket.
			Assert.Equal(new[] { "LobbyBackground(Clone)" }, ActiveChildren(systemContainer));
		}

		[Fact]
		public void MusicOfTheCurrentGameFadesInAndTheOthersFadeOut()
		{
			// One second of mono sound at 44100 samples per second.
			AudioClip rocketTheme = AudioClip.Create("RocketTheme", 44100, 1, 44100, false);
			SetClientCfg(EGameType.Lobby, (EGameType.Lobby, EGamePrefabType.BgSound, Music("LobbyMusic", AudioClip.Create("LobbyTheme", 44100, 1, 44100, false))),
				(EGameType.Rocket, EGamePrefabType.BgSound, Music("RocketMusic", rocketTheme)),
				(EGameType.Unknown, EGamePrefabType.BgSound, Music("UnknownMusic", rocketTheme)));
			Transform container = Create("Music").transform;
			Add<GameTypeScenesBGSoundInitializer>("MusicInitializer", ("_container", container));
			StandInHost.Frame(0.4f);
			AudioSource lobby = container.GetChild(0).GetComponentInChildren<AudioSource>();
			// Half volume after 0.4 s fits a linear fade of 0.8 s, and three decimals of precision
			// absorb frame rounding.
			Assert.Equal(0.5f, lobby.volume, 3);
			StandInHost.Frame(0.4f);
			Assert.Equal(1f, lobby.volume);

			SelectGame(EGameType.Rocket);
			StandInHost.Frame(0.4f);
			AudioSource rocket = container.GetChild(1).GetComponentInChildren<AudioSource>();
			Assert.Equal(0.5f, lobby.volume, 3);
			StandInHost.Frame(0.4f);
			// The old music fades out over the same time as the new one fades in, and it is
			// deactivated once silent.
			Assert.Equal((0f, 1f), (lobby.volume, rocket.volume));
			Assert.Equal(new[] { "RocketMusic(Clone)" }, ActiveChildren(container));

			SelectGame(EGameType.Unknown);
			StandInHost.Frame(0.4f);
			// Unknown shares the Rocket clip: no third child is made and the Rocket music keeps
			// full volume.
			Assert.Equal(2, container.childCount);
			Assert.Equal(1f, rocket.volume);
		}

		/// <summary>
		/// Builds an active object carrying an AudioSource with the clip, used as a music prefab.
		/// </summary>
		private GameObject Music(string name, AudioClip clip)
		{
			GameObject prefab = Create(name);
			prefab.AddComponent<AudioSource>().clip = clip;
			return prefab;
		}
	}
}
