/*
 * Holds one prefab per EGameType in an asset, with a plain serializable twin and the pair type
 * itself. Awake fills a missing or empty list with one entry per enum value, each with a null
 * prefab, and leaves a filled list alone. Each lookup returns the first entry of that type, or
 * null when there is none or its prefab is unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SolreTec.Common.StellarPrefabs
{
	[CreateAssetMenu(menuName = "ZalmeNo/Common/GamePrefabCollection", fileName = "GPC_")]
	public class GamePrefabCollection : ScriptableObject
	{
		[SerializeField]
		private List<GamePrefabData> _items;

		private void Awake()
		{
			if (_items is { Count: not 0 })
			{
				return;
			}

			_items = new();
			foreach (var value in Enum.GetValues(typeof(EGameType)))
			{
				_items.Add(new GamePrefabData((EGameType)value, null));
			}
		}

		public GameObject GetObject(EGameType type) => _items
			.FirstOrDefault(c => c.GameType == type)?.Prefab;

		/// <summary>
		/// Drops the Unknown entry and inserts a new one at the front with the Rocket prefab; if
		/// there is no Rocket entry, that prefab is null.
		/// </summary>
		private void SetRocketAsDefault()
		{
			GamePrefabData unknown = _items.FirstOrDefault(i => i.GameType == EGameType.Unknown);
			GamePrefabData rocket = _items.FirstOrDefault(i => i.GameType == EGameType.Rocket);
			_items.Remove(unknown);
			_items.Insert(0, new GamePrefabData(EGameType.Unknown, rocket?.Prefab));
		}
	}

	[Serializable]
	public class GamePrefabCollectionData
	{
		[SerializeField]
		private List<GamePrefabData> _items;

		public GameObject GetObject(EGameType type) => _items
			.FirstOrDefault(c => c.GameType == type)?.Prefab;
	}

	[Serializable]
	public class GamePrefabData
	{
		[SerializeField]
		private EGameType _gameType;
		[SerializeField]
		private GameObject _prefab;

		public EGameType GameType => _gameType;
		public GameObject Prefab => _prefab;

		public GamePrefabData(EGameType gameType, GameObject prefab)
		{
			_gameType = gameType;
			_prefab = prefab;
		}

		/// <summary>
		/// The copy is a new entry holding the same prefab reference.
		/// </summary>
		public GamePrefabData Clone() => new (_gameType, _prefab);
	}
}
