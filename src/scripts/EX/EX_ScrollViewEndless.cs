/*
 * Lays items out inside a UIWrapContent rebuilt from a prefab, giving an endlessly wrapping list
 * that can optionally be limited to the item range. Initialize calls Clear first, which replaces
 * the wrap container, then parents the items to it, sets the wrap item size and index range, and
 * repositions. The Lua-driven reset methods place items at given positions, then sort and wrap the
 * container before repositioning. With the range limit on, a nearly invisible background sprite is
 * sized to span the items, and the index range is refreshed after removals.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EX_ScrollViewEndless : EX_ScrollView
{
	[SerializeField]
	private UIWrapContent WrapContentPrefab;

	[SerializeField]
	private UISprite WrapBg;

	[SerializeField]
	private bool IsRangLimit = true; // スクロールに制限を付けるかどうか
	
	protected UIWrapContent mWrapContent;

	public UIWrapContent WrapContent { get { return mWrapContent; } }
	/// <summary>
	/// Depends on Clear having created mWrapContent; before that the getter dereferences null.
	/// </summary>
	protected override UICenterOnChild CenterOnChild { get { return ComponentUtil.GetComponent<UICenterOnChild>(mWrapContent.gameObject); } }

	/// <summary>
	/// Sized to itemSize times maxIndex: five items of width 200 with space 10 give itemSize 210,
	/// maxIndex 4, width 840. Alpha 0.01 keeps it almost invisible while still present.
	/// </summary>
	private void UpdateBg()
	{
		if (WrapBg == null)
		{
			return;
		}
		WrapBg.gameObject.SetActive(IsRangLimit);
		if (IsRangLimit)
		{
			WrapBg.alpha = 0.01f;
			if (this.ScrollView.movement == UIScrollView.Movement.Horizontal)
			{
				WrapBg.width = mWrapContent.itemSize * mWrapContent.maxIndex;
			}
			else
			{
				WrapBg.height = mWrapContent.itemSize * mWrapContent.maxIndex;
			}
		}
	}

	private void Start()
	{
		if (IsPaging)
			ScrollView.onDragFinished = () => { MakeCenter(currentCenterItem()); };
	}

	public override void Initialize(List<ScrollViewItem> items, int space)
	{
		// Must run first: it creates the mWrapContent that the loop below parents items to.
		Clear();

		mItems = items;
		
		int index = 0;
		foreach (ScrollViewItem item in mItems)
		{
			GameKit.GameObjectUtil.BelongToParentGameObject(item.gameObject, mWrapContent.gameObject);
			if (this.ScrollView.movement == UIScrollView.Movement.Horizontal)
			{
				// Places items at 0, 1, 2… units so their order along the axis follows list order.
				item.transform.localPosition = Vector3.right * index;
				index++;
				// Overwritten on each pass, so the last item's size plus space sets the cell size,
				// e.g. width 200 and space 10 give 210.
				mWrapContent.itemSize = (int)item.ItemWidth + space;
			}
			else if (this.ScrollView.movement == UIScrollView.Movement.Vertical)
			{
				item.transform.localPosition = Vector3.up * index;
				index++;
				mWrapContent.itemSize = (int)item.ItemHeight + space;
			}
		}
		
		if (IsRangLimit)
		{
			mWrapContent.minIndex = 0;
			mWrapContent.maxIndex = mItems.Count - 1;
		}
		
		InitializePageGuide(items);

		Reposition(false);
	}
	
	/// <summary>
	/// Destroys the previous container and its children, then creates a fresh one from the prefab
	/// under this object.
	/// </summary>
	public override void Clear()
	{
		if (mWrapContent != null)
		{
			GameWindow.RemoveChildObjects(mWrapContent.gameObject, false);
			Destroy(mWrapContent.gameObject);
		}
        mWrapContent = GameKit.GameObjectUtil.CreateGameObject(WrapContentPrefab.gameObject, this.gameObject, true).GetComponent<UIWrapContent>();
	}

	public override void Reposition(bool animation)
	{
		if (animation == false)
		{
			this.GetComponent<UIScrollView>().ResetPosition();
		}
		else
		{
			this.GetComponent<UIScrollView>().ResetPositionAnimate();
		}
		UpdateBg();
	}

	/// <summary>
	/// Updates the background before restoring the old scroll position, whereas Reposition does it
	/// after resetting.
	/// </summary>
	public override void RepositionToOld()
	{
		UpdateBg();
		this.GetComponent<UIScrollView>().ResetPositionToOld();
	}

	/// <summary>
	/// Items with no entry in the table are placed at 0, and Refresh is called on each item after
	/// it moves.
	/// </summary>
	public override void ResetPosition(SLua.LuaTable table)
	{
		if ((mItems == null) || (table == null)) return;
		
		foreach(ScrollViewItem item in mItems)
		{
			object val = table[item.ItemId];
			float pos = (val != null) ? float.Parse(val.ToString()) : 0f;
			
			item.transform.localPosition = (this.ScrollView.movement == UIScrollView.Movement.Vertical ? Vector3.up : Vector3.right) * pos;
			item.Refresh();
		}
		// Sorting and wrapping come after all items move, so the container reorders them from
		// their new positions.
		mWrapContent.SortBasedOnScrollMovement();
		mWrapContent.WrapContent();		
		
		Reposition(false);
	}

	public override void ResetPositionAnimate(SLua.LuaTable table)
	{
		if ((mItems == null) || (table == null)) return;
		
		foreach(ScrollViewItem item in mItems)
		{
			object val = table[item.ItemId];
			float pos = (val != null) ? float.Parse(val.ToString()) : 0f;
			
			item.transform.localPosition = (this.ScrollView.movement == UIScrollView.Movement.Vertical ? Vector3.up : Vector3.right) * pos;
			item.Refresh();
		}
		mWrapContent.SortBasedOnScrollMovement();
		mWrapContent.WrapContent();		
		
		Reposition(true);
	}

	public override void ResetPositionToOld(SLua.LuaTable table)
	{
		if ((mItems == null) || (table == null)) return;
		
		foreach(ScrollViewItem item in mItems)
		{
			object val = table[item.ItemId];
			float pos = (val != null) ? float.Parse(val.ToString()) : 0f;
			
			item.transform.localPosition = (this.ScrollView.movement == UIScrollView.Movement.Vertical ? Vector3.up : Vector3.right) * pos;
			item.Refresh();
		}
		mWrapContent.SortBasedOnScrollMovement();
		mWrapContent.WrapContent();		
		
		RepositionToOld();
	}

	

	/// <summary>
	/// Only the first item with a matching id is removed; the method returns straight away, so
	/// iteration does not continue over the changed list.
	/// </summary>
	public override ScrollViewItem RemoveItem(int itemId)
	{
		if (mItems == null) return null;
		
		foreach(ScrollViewItem item in mItems)
		{
			if (item.ItemId == itemId)
			{
				mItems.Remove(item);
				item.transform.parent = null;
				
				if (IsRangLimit)
				{
					mWrapContent.minIndex = 0;
					mWrapContent.maxIndex = mItems.Count - 1;
				}
				
				mWrapContent.WrapContent();
				RepositionToOld();
				
				return item;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Walks the list backwards so that removing an entry does not shift indices still to be
	/// visited. Items kept are refreshed. Returns null instead of an empty list when nothing
	/// matched, and then leaves the layout untouched.
	/// </summary>
	public override List<ScrollViewItem> RemoveItemList(List<int> itemIdList)
	{
		if (mItems == null) return null;

		List<ScrollViewItem> removeItemList = new List<ScrollViewItem>();
		for (int i = mItems.Count - 1; i >= 0; i--)
		{
			ScrollViewItem item = mItems[i];
			if (itemIdList.Contains(item.ItemId))
			{
				item.transform.parent = null;
				mItems.Remove(item);
				removeItemList.Add(item);
			}
			else
			{
				item.Refresh();
			}
		}

		if (removeItemList.Count > 0)
		{
			if (IsRangLimit)
			{
				mWrapContent.minIndex = 0;
				mWrapContent.maxIndex = mItems.Count - 1;
			}
			mWrapContent.SortBasedOnScrollMovement();
			mWrapContent.WrapContent();
			RepositionToOld();
			return removeItemList;
		}

		return null;
	}

	/// <summary>
	/// Same nearest-to-centre search as the base, but when minIndex differs from maxIndex it first
	/// skips items outside the index range. The index is the position divided by itemSize, rounded,
	/// minus one: itemSize 210 and x 630 give 3 − 1 = 2, which is kept only if it lies between
	/// minIndex and maxIndex.
	/// </summary>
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
			if (mWrapContent.minIndex != mWrapContent.maxIndex) {
				Vector3 itemPos = itemTr.localPosition;
				float pos = itemPos.x;
				if (this.ScrollView.movement == UIScrollView.Movement.Vertical)
					pos = itemPos.y;
				int itemIndex = Mathf.RoundToInt(pos / mWrapContent.itemSize) - 1;
				if (((mWrapContent.minIndex > itemIndex) || (itemIndex > mWrapContent.maxIndex))) {
					continue;
				}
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
