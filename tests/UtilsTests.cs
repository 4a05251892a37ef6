/*
 * Checks the random and collection extensions in SolreTec.Common.Utils by sampling. Weighted picks
 * never land on zero weights, and removal and shuffle keep the elements. Member comparison is
 * order sensitive and handles nulls. The last test covers random bools, random points inside a
 * RectTransform and counting active children.
 */
using System.Collections.Generic;
using System.Linq;
using SolreTec.Common.Utils;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class UtilsTests : SceneTest
	{
		[Fact]
		public void WeightedIndexGivesEachIndexExactlyItsWeight()
		{
			var weights = new List<int> { 0, 1, 0, 2 };
			// With weights 0,1,0,2, 300 draws show only indexes 1 and 3, and with shares of 1/3
			// and 2/3 both are all but sure to appear.
			List<int> picks = Enumerable.Range(0, 300).Select(_ => weights.RandomIndexByWeight()).ToList();
			Assert.Equal(new[] { 1, 3 }, picks.Distinct().OrderBy(i => i));
			// An empty list gives index 0, not -1.
			Assert.Equal(0, new List<int>().RandomIndexByWeight());
		}

		[Fact]
		public void CollectionHelpersKeepTheirRules()
		{
			var list = new List<string> { "a", "b", "c" };
			string picked = list.RandomElement(remove: true);
			Assert.Equal(2, list.Count);
			Assert.DoesNotContain(picked, list);
			Assert.Null(new List<string>().RandomElement());
			Assert.Contains(list.Select(s => s).RandomElement(), list);

			Assert.Equal("b", new[] { "a", "b", "c" }.RandomElementByWeight(s => s == "b" ? 1f : 0f));
			// The weight function receives the index, so weight 0 at index 0 forces index 1 of the
			// two remaining strings.
			Assert.Equal(1, list.RandomIndexByWeight(i => i == 0 ? 0f : 1f));

			Assert.True(new[] { 1, 2 }.IsSameMembers(new[] { 1, 2 }));
			// Order matters: the same members in another order do not match.
			Assert.False(new[] { 1, 2 }.IsSameMembers(new[] { 2, 1 }));
			Assert.True(new string[] { null }.IsSameMembers(new string[] { null }));
			Assert.False(new[] { "a" }.IsSameMembers(null));
			Assert.True(((int[])null).IsNullOrEmpty());

			var numbers = Enumerable.Range(0, 20).ToList();
			numbers.Shuffle();
			Assert.Equal(Enumerable.Range(0, 20), numbers.OrderBy(i => i));
		}

		[Fact]
		public void RandomPointsAndActiveChildren()
		{
			Assert.DoesNotContain(true, Enumerable.Range(0, 50).Select(_ => RandomUtils.RandomBool(0)));
			Assert.DoesNotContain(false, Enumerable.Range(0, 50).Select(_ => RandomUtils.RandomBool(1)));

			RectTransform rect = Create("Rect").AddComponent<RectTransform>();
			rect.sizeDelta = new Vector2(4, 2);
			// A 4 by 2 rect with the default centered pivot gives x in -2..2 and y in -1..1.
			Vector2 point = rect.GetRandomInsidePoint();
			Assert.InRange(point.x, -2, 2);
			Assert.InRange(point.y, -1, 1);

			Create("Active").transform.SetParent(rect);
			Create("Inactive", false).transform.SetParent(rect);
			rect.gameObject.SetActive(false);
			// Counts children whose own active flag is on, even though the parent itself is
			// inactive.
			Assert.Equal(1, rect.GetActiveChildrenCount());
			// A null transform counts as zero.
			Assert.Equal(0, ((Transform)null).GetActiveChildrenCount());
		}
	}
}
