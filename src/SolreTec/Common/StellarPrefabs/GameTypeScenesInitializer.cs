/*
 * Extends SystemScenesInitializer so the game type is also re-checked on every active-scene
 * change. The type comes from the client config, falling back to Rocket when that is null. A Lobby
 * type is swapped for the running game's type when one exists.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SolreTec.Common.StellarPrefabs
{
	public class GameTypeScenesInitializer : SystemScenesInitializer
	{
		public GameTypeScenesInitializer()
		{
			AddAwake(AwakeThis);
			AddDestroy(DestroyThis);
		}

		private void AwakeThis()
		{
			// The handler is removed in DestroyThis, so a destroyed component is not called on
			// later scene changes.
			SceneManager.activeSceneChanged += OnActiveSceneChanged;
		}

		private void DestroyThis()
		{
			SceneManager.activeSceneChanged -= OnActiveSceneChanged;
		}

		private void OnActiveSceneChanged(Scene prev, Scene current)
		{
			OnCurrentSelectedGameChanged();
		}

		protected override void OnCurrentSelectedGameChanged()
		{
			var gameType = GlobalModelFields.ClientCfg.ClientGameConfig?.GameType ?? EGameType.Rocket;

			if (gameType == EGameType.Lobby)
			{
				if (GlobalModelFields.Services.GamesService?.CurrentGame != null)
				{
					gameType = GlobalModelFields.Services.GamesService.CurrentGame.GameInfo.GameType;
				}
			}

			EnableObject(gameType);
		}
	}
}
