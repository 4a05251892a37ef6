/*
 * RandomBool is true when a uniform draw between 0 and 1 falls below the given probability.
 */
using UnityEngine;

namespace SolreTec.Common.Utils
{
	public static class RandomUtils
	{
		public static bool RandomBool(float probability = 0.5f)
		{
			return UnityEngine.Random.Range(0f, 1f) < probability;
		}
	}
}
