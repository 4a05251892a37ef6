/*
 * Extension helpers that return a random point inside a RectTransform's rect, in its local space
 * around the pivot, and that count direct children whose own active flag is set. The count ignores
 * grandchildren and the parents' state.
 */
using UnityEngine;

namespace SolreTec.Common.Utils
{
	public static class RectTransformUtils
	{
		public static Vector2 GetRandomInsidePoint(this RectTransform rectTransform)
		{
			Vector2 rectTransformRectMin = rectTransform.rect.min;
			Vector2 rectTransformRectMax = rectTransform.rect.max;
			return new Vector2(UnityEngine.Random.Range(rectTransformRectMin.x, rectTransformRectMax.x),
				UnityEngine.Random.Range(rectTransformRectMin.y, rectTransformRectMax.y));
		}

		public static int GetActiveChildrenCount(this Transform transform)
		{
			// Unity's bool check makes a null or destroyed transform count as 0.
			if (!transform)
			{
				return 0;
			}

			if (transform.childCount == 0)
			{
				return 0;
			}

			int activeChildrenCount = 0;
			for (int i = 0; i < transform.childCount; i++)
			{
				Transform child = transform.GetChild(i);
				if (child && child.gameObject && child.gameObject.activeSelf)
				{
					activeChildrenCount++;
				}
			}

			return activeChildrenCount;
		}
	}
}
