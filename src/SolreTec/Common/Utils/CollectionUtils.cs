/*
 * Extension helpers that pick random elements or indices, plain or weighted, and that check
 * emptiness, compare lists in order and shuffle in place. The pickers draw from
 * UnityEngine.Random, while Shuffle uses one shared System.Random. Several helpers return default
 * or 0 on empty input instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SolreTec.Common.Utils
{
	public static class CollectionUtils
	{
		private static readonly System.Random _random = new System.Random();


		/// <summary>
		/// The int Range excludes its upper bound, so every index is possible. With remove set,
		/// repeated calls draw without replacement.
		/// </summary>
		public static T RandomElement<T>(this IList<T> list, bool remove = false)
		{
			if (list.Count == 0)
			{
				return default(T);
			}

			int index = UnityEngine.Random.Range(0, list.Count);
			T randomElement = list[index];

			if (remove)
			{
				list.RemoveAt(index);
			}

			return randomElement;
		}

		/// <summary>
		/// The sequence is enumerated up to three times (Any, Count, ElementAtOrDefault), so a lazy
		/// query runs again on each pass.
		/// </summary>
		public static T RandomElement<T>(this IEnumerable<T> enumerable)
		{
			if (!enumerable.Any())
			{
				return default(T);
			}

			int index = UnityEngine.Random.Range(0, enumerable.Count());

			return enumerable.ElementAtOrDefault(index);
		}

		/// <summary>
		/// Returns the first item at which the running total reaches the point. For weights 1 and 3
		/// the sum is 4: a point of 0.8 gives item 0, and a point of 2.5 gives item 1.
		/// </summary>
		public static T RandomElementByWeight<T>(this IEnumerable<T> sequence, Func<T, float> weightSelector)
		{
			(T Value, float Weight)[] tWeights = sequence.Select(weightedItem => (Value: weightedItem, Weight: weightSelector(weightedItem)))
				.ToArray();

			float sumOfWeights = tWeights.Sum(x => x.Weight);

			float randomPoint = UnityEngine.Random.value * sumOfWeights;

			float cumulativeWeight = 0;

			foreach (var weightedItem in tWeights)
			{
				cumulativeWeight += weightedItem.Weight;

				if (cumulativeWeight >= randomPoint)
				{
					return weightedItem.Value;
				}
			}

			return default(T);
		}

		/// <summary>
		/// The selector receives the index, not the item, and is called twice per index. An empty
		/// list falls through to count - 1, which is -1.
		/// </summary>
		public static int RandomIndexByWeight<T>(this IList<T> array, Func<int, float> weightSelector)
		{
			float sumOfWeights = 0;
			int count = array.Count;
			for (int i = 0; i < count; i++)
			{
				sumOfWeights += weightSelector(i);
			}

			float randomPoint = UnityEngine.Random.value * sumOfWeights;
			for (int i = 0; i < count; i++)
			{
				randomPoint -= weightSelector(i);

				if (randomPoint <= 0)
				{

					return i;
				}
			}

			return count - 1;
		}

		/// <summary>
		/// A null sequence counts as empty.
		/// </summary>
		public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable)
		{
			return enumerable == null || !enumerable.Any();
		}

		/// <summary>
		/// Compares position by position with Equals, where null matches only null. The same items
		/// in a different order compare as different.
		/// </summary>
		public static bool IsSameMembers<T>(this IReadOnlyList<T> first, IReadOnlyList<T> second)
		{
			if (first == null && second == null)
			{
				return true;
			}

			if (first == null || second == null)
			{
				return false;
			}

			if (first.Count != second.Count)
			{
				return false;
			}

			for (int i = 0; i < first.Count; i++)
			{
				if (first[i] == null && second[i] == null)
				{
					continue;
				}

				if (first[i] == null || second[i] == null)
				{
					return false;
				}

				if (first[i].Equals(second[i]) == false)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// For weights 1 and 3 and a point of 2.5, the subtraction gives 1.5 and then -1.5, so the
		/// result is index 1. The final return covers a remainder left by float rounding.
		/// </summary>
		public static int RandomIndexByWeight(this IReadOnlyList<float> weightsList)
		{
			int count = weightsList.Count;

			if (count == 0)
			{
				return 0;
			}

			float sumOfWeights = 0;
			for (int i = 0; i < count; i++)
			{
				sumOfWeights += weightsList[i];
			}

			float randomPoint = UnityEngine.Random.Range(0, sumOfWeights);
			for (int i = 0; i < count; i++)
			{
				randomPoint -= weightsList[i];

				if (randomPoint <= 0)
				{

					return i;
				}
			}

			return count - 1;
		}

		public static int RandomIndexByWeight(this IReadOnlyList<int> weightsList)
		{
			int count = weightsList.Count;

			if (count == 0)
			{
				return 0;
			}

			int sumOfWeights = 0;
			for (int i = 0; i < count; i++)
			{
				sumOfWeights += weightsList[i];
			}

			// The upper bound is exclusive, so the point lies in 1..sum. Weights 2, 3: points 1-2
			// give index 0, points 3-5 give index 1, so each index gets exactly its weight.
			int randomPoint = UnityEngine.Random.Range(1, sumOfWeights + 1);
			for (int i = 0; i < count; i++)
			{
				randomPoint -= weightsList[i];

				if (randomPoint <= 0)
				{
					return i;
				}
			}

			return count - 1;
		}

		/// <summary>
		/// Fisher–Yates: each position n, going from the last down, swaps with a random k in 0..n,
		/// so every permutation is equally likely.
		/// </summary>
		public static void Shuffle<T>(this IList<T> list)
		{
			int n = list.Count;
			while (n > 1)
			{
				n--;
				int k = _random.Next(n + 1);
				(list[k], list[n]) = (list[n], list[k]);
			}
		}
	}
}
