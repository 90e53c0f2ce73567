/*
 * Endless list whose centre search always skips items whose position maps outside the wrap index
 * range, even when minIndex equals maxIndex, and which snaps to that item after a drag when paging
 * is on.
 */
using UnityEngine;
using System;

public class EX_ScrollViewEndlessCustom : EX_ScrollViewEndless
{
	private void Start()
	{
		if (IsPaging)
			ScrollView.onDragFinished = () => { MakeCenter(currentCenterItem()); };
	}

	public override ScrollViewItem currentCenterItem()
	{
		ScrollViewItem currentItem = null;
		Vector3[] corners = this.GetComponent<UIPanel>().localCorners;
		Vector3 screenCenter = (corners[2] + corners[0]) * 0.5f;

		foreach( ScrollViewItem item in mItems ) {
			Transform curTr = null;
			if ( currentItem != null ) {
				curTr = currentItem.transform;
			}
			Transform itemTr = item.transform;
			
			// インデックスの値をつかってエリア外の値を設定しない
			Vector3 itemPos = itemTr.localPosition;
			float pos = itemPos.x;
			if (this.ScrollView.movement == UIScrollView.Movement.Vertical)
				pos = itemPos.y;
			// Rounded position over itemSize, minus one; for itemSize 100 and pos 100 this gives
			// index 0.
			int itemIndex = Mathf.RoundToInt(pos / mWrapContent.itemSize) - 1;
			if (((mWrapContent.minIndex > itemIndex) || (itemIndex > mWrapContent.maxIndex))) {
				continue;
			}

			switch (ScrollView.movement)
			{
			case UIScrollView.Movement.Horizontal:
				if (curTr == null || Math.Abs(itemTr.localPosition.x - screenCenter.x) < Math.Abs(curTr.localPosition.x - screenCenter.x))
					currentItem = item;
				break;
			case UIScrollView.Movement.Vertical:
				if (curTr == null || Math.Abs(itemTr.localPosition.y - screenCenter.y) < Math.Abs(curTr.localPosition.y - screenCenter.y))
					currentItem = item;
				break;
			default: break;
			}
		}

		return currentItem;
	}
}
