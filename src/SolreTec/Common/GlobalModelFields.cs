using org.ElvoMex.Core;
using SolreTec.Common.StellarPrefabs;

namespace SolreTec.Common
{
	/// <summary>
	/// The client's shared settings and services, and the fields it keeps in the application
	/// model under their own names, so that setting one raises its OnChanged event.
	/// </summary>
	public static class GlobalModelFields
	{
		public static ClientCfg ClientCfg { get; } = new();
		public static Services Services { get; } = new();

		public static long CurrentSelectedGame
		{
			get => GlobalModel.GetLong(nameof(CurrentSelectedGame));
			set => GlobalModel.Set(nameof(CurrentSelectedGame), value);
		}

		public static long ReferrerId
		{
			get => GlobalModel.GetLong(nameof(ReferrerId));
			set => GlobalModel.Set(nameof(ReferrerId), value);
		}
	}

	public class ClientCfg
	{
		/// <summary>
		/// Null when the client has no game config.
		/// </summary>
		public ClientGameConfig ClientGameConfig { get; set; }
		public GamePrefabsHolder GamePrefabsHolder { get; set; }
	}

	public class ClientGameConfig
	{
		public EGameType GameType { get; set; }
	}

	public class Services
	{
		public GamesService GamesService { get; set; }
	}

	public class GamesService
	{
		/// <summary>
		/// The game selected in the lobby, or null.
		/// </summary>
		public Game CurrentGame { get; set; }
	}

	public class Game
	{
		public GameInfo GameInfo { get; set; }
	}

	public class GameInfo
	{
		public EGameType GameType { get; set; }
	}
}
