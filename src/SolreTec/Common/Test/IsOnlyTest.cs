/*
 * Hides its GameObject on Start unless Cfg.TestMode is set.
 */
using UnityEngine;

namespace SolreTec.Common.Test
{
	public class IsOnlyTest : MonoBehaviour
	{
		private void Start()
		{
			if (!Cfg.TestMode)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
