/*
 * Game types by number: Unknown 0, Lobby 1, Rocket 2.
 */
namespace SolreTec.Common.StellarPrefabs
{
	public enum EGameType
	{
		Unknown,
		Lobby,
		Rocket,
	}
}
