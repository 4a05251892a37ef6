/*
 * Names the game events that MwGameEvent carries; only ReferrerChanged exists.
 */
namespace SolreTec.Common.GameComponents
{
	public static class GameEvent
	{
		public enum EGameEventType
		{
			ReferrerChanged,
		}
	}
}
