/*
 * Serializable pair of an EGamePrefabType and a prefab, fixed at construction and stored as items
 * of GamePrefabsData.
 */
using System;
using UnityEngine;

namespace SolreTec.Common.StellarPrefabs
{
	[Serializable]
	public class GamePrefabItem
	{
		[SerializeField]
		private EGamePrefabType _prefabType;
		[SerializeField]
		private GameObject _prefab;

		public EGamePrefabType PrefabType => _prefabType;
		public GameObject Prefab => _prefab;

		public GamePrefabItem(EGamePrefabType prefabType, GameObject prefab)
		{
			_prefabType = prefabType;
			_prefab = prefab;
		}
	}
}
