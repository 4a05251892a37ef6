/*
 * Stores the prefabs of one game type keyed by EGamePrefabType, with Awake seeding an empty list
 * with one null-prefab item per prefab type. GamePrefabsHolder searches a list of such assets: it
 * takes the first asset with the game type, then that asset's first item of the prefab type. A
 * miss at either step yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SolreTec.Common.StellarPrefabs
{
	[CreateAssetMenu(menuName = "ZalmeNo/Common/GamePrefabs", fileName = "GamePrefabs_")]
	public class GamePrefabsData : ScriptableObject
	{
		[SerializeField]
		private EGameType _gameType;
		[SerializeField]
		private List<GamePrefabItem> _items;

		public EGameType GameType => _gameType;

		private void Awake()
		{
			if (_items is { Count: not 0 })
			{
				return;
			}

			_items = new();
			foreach (var value in Enum.GetValues(typeof(EGamePrefabType)))
			{
				_items.Add(new GamePrefabItem((EGamePrefabType)value, null));
			}
		}

		public GameObject GetObject(EGamePrefabType type) => _items
			.FirstOrDefault(c => c.PrefabType == type)?.Prefab;
	}

	[Serializable]
	public class GamePrefabsHolder
	{
		[SerializeField]
		private List<GamePrefabsData> _gamePrefabCollections;


		public GameObject GetObject(EGameType gameType, EGamePrefabType prefabType) => _gamePrefabCollections
			.FirstOrDefault(prefab => prefab.GameType == gameType)?
			.GetObject(prefabType);
	}
}
