/*
 * Builds a row of page indicator dots, one per scroll item, centred on this object, and lights the
 * dot of the focused item. Initialize must run before Focus, which reads the item-to-dot map it
 * fills.
 */
using UnityEngine;
using System.Collections.Generic;
using GameKit;

public class PageGuide : MonoBehaviour
{
	[SerializeField]
	private PageGuidePoint guidePointPrefab;

	Dictionary<ScrollViewItem, PageGuidePoint> guidePoints;

	public void Initialize(List<ScrollViewItem> items)
	{
		guidePoints  = new Dictionary<ScrollViewItem, PageGuidePoint> ();

		// 单个的长度
		float pointWidth = guidePointPrefab.Size.x * 2;

		// 总长度
		float totalWidth = (items.Count - 1) * pointWidth;

		// 整体操作中线
		float centerLen = totalWidth / 2f;

		int i = 0;
		foreach (var item in items)
		{
			PageGuidePoint point = GameObjectUtil.CreateGameObject(guidePointPrefab.gameObject, gameObject).GetComponent<PageGuidePoint>();

			// 要移动到视野中的位置
			float xPos = i * pointWidth - centerLen;
			// With 3 items and a 10-wide sprite, the step is 20, the span 40 and the dots sit at
			// -20, 0 and 20.
			point.transform.localPosition = new Vector3(xPos, 0);
			
			this.guidePoints.Add(item, point);
			i++;
		}
	}

	public void Focus(ScrollViewItem focusItem) 
	{
		foreach(var guidePoint in this.guidePoints) 
		{
			if (guidePoint.Value != null) {
				guidePoint.Value.SetFocus(false);
			}
		}
		// An item not passed to Initialize makes the dictionary indexer throw.
		if (focusItem != null && this.guidePoints[focusItem] != null) 
		{
			this.guidePoints[focusItem].SetFocus(true);
		}
	}
}
