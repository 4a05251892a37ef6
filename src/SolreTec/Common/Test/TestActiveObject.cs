/*
 * On Start, registers its GameObject with the test service, which must already exist.
 */
using UnityEngine;

namespace SolreTec.Common.Test
{
	public class TestActiveObject : MonoBehaviour
	{
		private void Start()
		{
			TestActiveObjectsService.Instance.AddObject(gameObject);
		}
	}
}
