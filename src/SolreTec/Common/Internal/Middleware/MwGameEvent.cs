using SolreTec.Common.GameComponents;

namespace SolreTec.Common.Internal.Middleware
{
	/// <summary>
	/// A game event, as the "OnGameEvent" event of the model carries it.
	/// </summary>
	public class MwGameEvent
	{
		public GameEvent.EGameEventType Type { get; set; }
		public long Amount { get; set; }
	}
}
