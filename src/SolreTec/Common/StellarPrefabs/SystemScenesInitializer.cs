/*
 * Shows the configured prefab type for the current game type, creating one instance under
 * _container the first time a type needs it and caching it per type. The base choice reads
 * ClientGameConfig.GameType directly, so that config must be set; subclasses may override the
 * choice. EnableObject then activates only the instance for the chosen type and deactivates all
 * others.
 */
using System.Collections.Generic;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using UnityEngine;

namespace SolreTec.Common.StellarPrefabs
{
    public class SystemScenesInitializer : Binder
    {
        [SerializeField]
        private EGamePrefabType _prefabType;
        [SerializeField]
        private Transform _container;
        [SerializeField] 
        private bool _setOnParentPosition;

        private Dictionary<EGameType, GameObject> _stellarObjectsCache = new();

        public SystemScenesInitializer()
        {
            AddStart(StartThis);
        }

        private void StartThis()
        {
            // Runs once before the binding so that the start state matches the current game.
            OnCurrentSelectedGameChanged();
            AutoBind(Constants.OnChanged(nameof(GlobalModelFields.CurrentSelectedGame)), OnCurrentSelectedGameChanged);
        }

        protected virtual void OnCurrentSelectedGameChanged()
        {
            EnableObject(GlobalModelFields.ClientCfg.ClientGameConfig.GameType);
        }

        protected void EnableObject(EGameType gameType)
        {
            if (_stellarObjectsCache.ContainsKey(gameType) == false)
            {
                GameObject prefab = GlobalModelFields.ClientCfg.GamePrefabsHolder.GetObject(gameType, _prefabType);
                // If the type has no prefab, nothing is added and the loop below hides every
                // cached instance.
                if (prefab != null)
                {
                    var obj = Instantiate(prefab, _container);
                    _stellarObjectsCache.Add(gameType, obj);
                    if (_setOnParentPosition)
                    {
                        obj.transform.position = _container.position;
                    }
                }
            }

            foreach (var gameToObject in _stellarObjectsCache)
            {
                // Each key owns its own instance here, so exactly one cached instance at most
                // stays active.
                gameToObject.Value.SetActive(gameToObject.Key == gameType);
            }
        }
    }
}
