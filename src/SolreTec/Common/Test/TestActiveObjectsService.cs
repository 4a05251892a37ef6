/*
 * Singleton test panel that gives each registered object a clone of a prototype button. The button
 * label shows the object's name and active flag, and a click toggles that flag and refreshes the
 * label. A second instance destroys its own GameObject.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Common.Test
{
	public class TestActiveObjectsService : MonoBehaviour
	{
		[SerializeField]
		private Button _protoBtn;

		public static TestActiveObjectsService Instance { get; private set; }

		private void Awake()
		{
			if (Instance != null && Instance != this)
			{
				Destroy(gameObject);
				return;
			}

			Instance = this;
		}

		private void OnDestroy()
		{
			if (Instance == this)
			{
				Instance = null;
			}
		}

		public void AddObject(GameObject obj)
		{
			Button btn = Instantiate(_protoBtn, transform);
			// The clone is shown explicitly, since it copies the prototype's active state.
			btn.gameObject.SetActive(true);
			btn.onClick.AddListener(() =>
			{
				obj.SetActive(!obj.activeSelf);
				btn.transform.GetComponentInChildren<TMP_Text>().text = $"{obj.name}={obj.activeSelf}";
			});
			btn.transform.GetComponentInChildren<TMP_Text>().text = $"{obj.name}={obj.activeSelf}";
		}
	}
}
