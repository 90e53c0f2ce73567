/*
 * Replaces NGUI's wrapping with culling only: when cullContent is on, each unpressed child outside
 * the panel's visible area, widened by one itemSize per side, is deactivated. Vertically, children
 * whose index lies outside minIndex..maxIndex are hidden too, and any such child makes the scroll
 * view restrict within the panel.
 */
using UnityEngine;
using GameKit;

public class UIWrapContentCustom : UIWrapContent
{
	/// <summary>
	/// Shows only the children that lie within the panel's visible area and, vertically, within the index range.
	/// </summary>

	override public void WrapContent ()
	{
		float extents = itemSize * mChildren.Count * 0.5f;
		// Corners are turned into this transform's local space so they compare with child local
		// positions; 0 is bottom-left and 2 top-right.
		Vector3[] corners = mPanel.worldCorners;
		for (int i = 0; i < 4; ++i)
		{
			Vector3 v = corners[i];
			v = mTrans.InverseTransformPoint(v);
			corners[i] = v;
		}

		Vector3 center = Vector3.Lerp(corners[0], corners[2], 0.5f);
		
		// Show/Hide appropiate items
		bool allWithinRange = true;

		if (mHorizontal)
		{
			float min = corners[0].x - itemSize;
			float max = corners[2].x + itemSize;

			for (int i = 0, imax = mChildren.Count; i < imax; ++i)
			{
				Transform t = mChildren[i];
				float distance = t.localPosition.x - center.x;

				if (cullContent)
				{
					// Shifts by the panel's clip offset and this object's position so distance is
					// measured against the visible area.
					distance += mPanel.clipOffset.x - mTrans.localPosition.x;
					if (!UICamera.IsPressed(t.gameObject))
						NGUITools.SetActive(t.gameObject, (distance > min && distance < max), false);
				}
			}
		}
		else
		{
			float min = corners[0].y - itemSize;
			float max = corners[2].y + itemSize;

			for (int i = 0, imax = mChildren.Count; i < imax; ++i)
			{
				Transform t = mChildren[i];
				float distance = t.localPosition.y - center.y;
				
				if (cullContent)
				{
					distance += mPanel.clipOffset.y - mTrans.localPosition.y;
					if (!UICamera.IsPressed(t.gameObject))
					{
						Vector3 pos = t.localPosition;
						// With itemSize 100, a child at y 300 gets index 2.
						int itemIndex = Mathf.RoundToInt(pos.y / itemSize) - 1;

						if (minIndex <= itemIndex && itemIndex <= maxIndex)
						{
							NGUITools.SetActive(t.gameObject, (distance > min && distance < max), false);
						}
						else
						{

							NGUITools.SetActive(t.gameObject, false, false);
							allWithinRange = false;
						}
					}
				}
			}
		}
		// Horizontal mode never clears allWithinRange, so there this is always false.
		mScroll.restrictWithinPanel = !allWithinRange;
	}
}
