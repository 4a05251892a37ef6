/*
 * Keeps one scene-wide component that switches displays between live output and a black cover.
 * ActivateDisplay destroys any black camera on an index and turns that display on.
 * DeactivateDisplay never turns a display off; it covers it with a clone of the black camera.
 * _usedDisplays records each index seen, null meaning uncovered.
 */
using System.Collections.Generic;
using System.Linq;
using org.ElvoMex.Core;
using UnityEngine;
using Screen = UnityEngine.Device.Screen;

namespace SolreTec.Common.Displays
{
	public class DisplayActivating : MonoBehaviourTool
	{
		[SerializeField]
		private Camera _blackCamera;

		public static DisplayActivating Instance;
		/// <summary>
		/// Index 0 is present from the start, so the main display can be covered without first
		/// calling ActivateDisplay.
		/// </summary>
		private Dictionary<int, Camera> _usedDisplays = new()
		{
			{ 0, null },
		};

		public DisplayActivating()
		{
			AddAwake(AwakeThis);
			AddDestroy(DestroyThis);
		}

		private void AwakeThis()
		{
			if (Instance == null)
			{
				Instance = this;
			}
			else
			{
				Destroy(this);
			}
		}

		private void DestroyThis()
		{
			if (Instance == this)
			{
				Instance = null;
			}
		}

		public bool ActivateDisplay(int index)
		{
			if (index < 0 || index >= Display.displays.Length)
			{
				return false;
			}

			// Registering the index here is what lets DeactivateDisplay cover it later.
			_usedDisplays.TryAdd(index, null);

			if (_usedDisplays[index] != null)
			{
				Log.Info($@"Destroy deactivate cam {index}");
				Destroy(_usedDisplays[index].gameObject);
				_usedDisplays[index] = null;
			}

			if (!Display.displays[index].active)
			{
				Log.Info($@"Activate display {index}");
				Display.displays[index].Activate();
			}

			return true;
		}

		public void DeactivateDisplay(int index)
		{
			if (_usedDisplays.ContainsKey(index) && _usedDisplays[index] == null)
			{
				Log.Info($@"Deactivate display {index}");
				// The template's targetDisplay is set before cloning, so the clone renders to this
				// index.
				_blackCamera.targetDisplay = index;
				_usedDisplays[index] = Instantiate(_blackCamera);
				_usedDisplays[index].gameObject.SetActive(true);
			}
		}

		public List<int> GetUsedDisplays()
		{
			return _usedDisplays.Keys.ToList();
		}
	}
}
