/*
 * The prefab kinds a game's prefab data lists: background and background sound.
 */
namespace SolreTec.Common.StellarPrefabs
{
	public enum EGamePrefabType
	{
		Background,
		BgSound,
	}
}
