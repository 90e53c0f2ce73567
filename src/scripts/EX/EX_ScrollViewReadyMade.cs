/*
 * Works with items already placed under a scene grid instead of building them, so the layout and
 * removal methods do nothing. Start gathers every ScrollViewItem in the scene whose direct parent
 * is the grid, sorts them left to right, and sets up the page guide. When paging is on, a finished
 * drag snaps to the nearer neighbour of the centre.
 */
using UnityEngine;
using System.Collections.Generic;

public class EX_ScrollViewReadyMade : EX_ScrollView
{
	[SerializeField]
	private UIGrid mGrid;

	protected override UICenterOnChild CenterOnChild { get { return ComponentUtil.GetComponent<UICenterOnChild>(mGrid.gameObject); } }
	
	private void Start()
	{
		if (mGrid != null)
		{
			mItems = new List<ScrollViewItem>();
			
			ScrollViewItem[] items = FindObjectsOfType<ScrollViewItem>();
			foreach(ScrollViewItem item in items)
			{
				if (item.gameObject.transform.parent == mGrid.gameObject.transform)
				{
					mItems.Add(item);
				}
			}
		}

		mItems.Sort(ByXposition);

		InitializePageGuide(mItems);

		if (IsPaging)
			ScrollView.onDragFinished = () => { MakeCenter(nearestCenterItem()); };
	}

	/// <summary>
	/// The x difference is truncated toward zero, so items less than one unit apart compare as
	/// equal; for example a difference of 0.6 returns 0.
	/// </summary>
	int ByXposition(ScrollViewItem a, ScrollViewItem b) {
        return (int)System.Math.Truncate(a.gameObject.transform.localPosition.x - b.gameObject.transform.localPosition.x);
	}

	public override void Initialize(List<ScrollViewItem> items, int space)
	{
	}
	
	public override void Clear()
	{
	}

	public override void Reposition(bool animation)
	{
	}

	public override void RepositionToOld()
	{
	}

	public override void ResetPosition(SLua.LuaTable table)
	{
	}

	public override void ResetPositionAnimate(SLua.LuaTable table)
	{
	}

	public override void ResetPositionToOld(SLua.LuaTable table)
	{
	}

	public override ScrollViewItem RemoveItem(int itemId)
	{
		return null;
	}
	
	public override List<ScrollViewItem> RemoveItemList(List<int> itemIdList)
	{
		return null;
	}
}
