/*
 * Plays the background sound of the current game type, fading between cached AudioSource
 * instances. The type comes from the client config, or Rocket when that config is null. A Lobby
 * type is replaced by the running game's type when there is one. It is re-read on start, on
 * CurrentSelectedGame changes and on each active-scene change. EnableObject creates one source per
 * distinct clip, fades the chosen one in and fades every other one out.
 */
using System.Collections.Generic;
using log4net.Appender;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using SolreTec.Common.Internal.Middleware;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SolreTec.Common.StellarPrefabs
{
	public class GameTypeScenesBGSoundInitializer : Binder
	{
		private EGamePrefabType PrefabType => EGamePrefabType.BgSound;

		[SerializeField]
		private Transform _container;
		[SerializeField]
		private bool _setOnParentPosition;

		[Space] [SerializeField]
		private float _fadeInTime = 0.8f;
		[SerializeField]
		private float _fadeOutTime = 0.8f;

		/// <summary>
		/// Several game types may map to one source when their prefabs share a clip.
		/// </summary>
		private Dictionary<EGameType, AudioSource> _stellarObjectsCache = new();
		/// <summary>
		/// Scratch list reused on each call so that a source shared by several keys is handled
		/// once.
		/// </summary>
		private List<AudioSource> _processedSources = new();

		public GameTypeScenesBGSoundInitializer()
		{
			AddAwake(AwakeThis);
			AddStart(StartThis);
			AddDestroy(DestroyThis);
		}

		private void AwakeThis()
		{
			SceneManager.activeSceneChanged += OnActiveSceneChanged;
		}

		private void StartThis()
		{
			AutoBind(Constants.OnChanged(nameof(GlobalModelFields.CurrentSelectedGame)), OnCurrentSelectedGameChanged);
			// Called right after binding so that the current value applies without waiting for a
			// change.
			OnCurrentSelectedGameChanged();
		}

		private void DestroyThis()
		{
			SceneManager.activeSceneChanged -= OnActiveSceneChanged;
		}

		private void OnActiveSceneChanged(Scene prev, Scene current)
		{
			OnCurrentSelectedGameChanged();
		}

		private void OnCurrentSelectedGameChanged()
		{
			EGameType gameType = GlobalModelFields.ClientCfg.ClientGameConfig?.GameType ?? EGameType.Rocket;

			if (gameType == EGameType.Lobby)
			{
				if (GlobalModelFields.Services.GamesService?.CurrentGame != null)
				{
					gameType = GlobalModelFields.Services.GamesService.CurrentGame.GameInfo.GameType;
				}
			}

			EnableObject(gameType);
		}

		private void EnableObject(EGameType gameType)
		{
			bool isNewObjectCreated = false;

			// A type with no prefab gets no entry, so it is looked up again on every call.
			if (_stellarObjectsCache.ContainsKey(gameType) == false)
			{
				GameObject prefab = GlobalModelFields.ClientCfg.GamePrefabsHolder.GetObject(gameType, PrefabType);
				if (prefab != null)
				{
					var targetAudio = prefab.GetComponent<AudioSource>();
					AudioSource foundAudio = null;

					foreach (var cachedObject in _stellarObjectsCache)
					{
						// Matching on clip lets a game type reuse a playing source, so switching
						// between types with the same clip does not restart the sound.
						if (cachedObject.Value.clip == targetAudio.clip)
						{
							foundAudio = cachedObject.Value;
							break;
						}
					}

					if (foundAudio == null)
					{
						foundAudio = Instantiate(targetAudio, _container);
						isNewObjectCreated = true;
					}

					_stellarObjectsCache.Add(gameType, foundAudio);

					if (_setOnParentPosition)
					{
						foundAudio.transform.position = _container.position;
					}
				}
			}

			// With no entry for the type, targetSource stays null and every cached source fades
			// out.
			if (!_stellarObjectsCache.TryGetValue(gameType, out AudioSource targetSource))
			{
				targetSource = null;
			}

			_processedSources.Clear();

			foreach (var cachedSource in _stellarObjectsCache.Values)
			{
				if (!_processedSources.Contains(cachedSource))
				{
					if (cachedSource == targetSource)
					{
						// The force flag is true only when this call just created the source,
						// which is always the target.
						ActivateAudio(cachedSource, isNewObjectCreated);
					}
					else
					{
						DeactivateAudio(cachedSource);
					}

					_processedSources.Add(cachedSource);
				}
			}
		}

		private void ActivateAudio(AudioSource source, bool force)
		{
			// A new source may already be active, as its prefab was, so force makes it fade in anyway.
			if (force == false)
			{
				if (source.gameObject.activeSelf)
				{
					return;
				}
			}

			// The Action, queued ahead of the easing, sets the volume to 0 and shows the object;
			// the easing then raises the volume from 0 to 1 over _fadeInTime.
			EasingPath.EasingLinear(CreateNewPath(false).Action(() =>
				{
					source.volume = 0;
					source.gameObject.SetActive(true);
				})
				, _fadeInTime, 0, 1, (progress) => { source.volume = progress; });
		}

		private void DeactivateAudio(AudioSource source)
		{
			if (!source.gameObject.activeSelf)
			{
				return;
			}

			// The volume eases from 1 to 0 over _fadeOutTime, and the object is hidden only after
			// that.
			EasingPath.EasingLinear(CreateNewPath(false), _fadeOutTime, 1, 0, (progress) => { source.volume = progress; })
				.Action(() => source.gameObject.SetActive(false));
		}
	}
}
