using System;
using System.Collections.Generic;
using System.Linq;
using SolreTec.Common;
using SolreTec.Common.StellarPrefabs;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in and the application model are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Builds objects as a scene holds them: the fields are set before Awake. All are destroyed
	/// after the test.
	/// </summary>
	public abstract class SceneTest : IDisposable
	{
		private readonly List<GameObject> _objects = new();

		protected GameObject Create(string name, bool active = true)
		{
			var gameObject = new GameObject(name);
			gameObject.SetActive(active);
			_objects.Add(gameObject);
			return gameObject;
		}

		protected T Add<T>(string name, params (string Field, object Value)[] fields) where T : Component
		{
			GameObject gameObject = Create(name, false);
			var component = gameObject.AddComponent<T>();
			foreach (var (field, value) in fields)
			{
				StandInHost.SetField(component, field, value);
			}

			gameObject.SetActive(true);
			return component;
		}

		/// <summary>
		/// Gives the client its game config and, for each pair, the game's prefab in its slot.
		/// </summary>
		protected static void SetClientCfg(EGameType? gameType, params (EGameType Game, EGamePrefabType Slot, GameObject Prefab)[] prefabs)
		{
			var holder = new GamePrefabsHolder();
			StandInHost.SetField(holder, "_gamePrefabCollections", prefabs.GroupBy(p => p.Game).Select(game =>
			{
				var data = ScriptableObject.CreateInstance<GamePrefabsData>();
				StandInHost.SetField(data, "_gameType", game.Key);
				StandInHost.SetField(data, "_items", game.Select(p => new GamePrefabItem(p.Slot, p.Prefab)).ToList());
				return data;
			}).ToList());
			GlobalModelFields.ClientCfg.ClientGameConfig = gameType == null ? null : new ClientGameConfig { GameType = gameType.Value };
			GlobalModelFields.ClientCfg.GamePrefabsHolder = holder;
			GlobalModelFields.Services.GamesService = new GamesService();
		}

		protected static void SelectGame(EGameType gameType)
		{
			GlobalModelFields.Services.GamesService.CurrentGame = new Game { GameInfo = new GameInfo { GameType = gameType } };
			GlobalModelFields.CurrentSelectedGame = (long)gameType;
		}

		protected static string[] ActiveChildren(Transform parent) => Enumerable.Range(0, parent.childCount)
			.Select(parent.GetChild).Where(child => child.gameObject.activeSelf).Select(child => child.gameObject.name).ToArray();

		public void Dispose() => _objects.ForEach(Object.Destroy);
	}
}
