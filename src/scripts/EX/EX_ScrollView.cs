/*
 * Defines the shared base for NGUI scroll lists that subclasses fill, lay out and shrink, while
 * the base does the geometry of finding items around the panel centre. Subclasses own the item
 * list (mItems) and supply a UICenterOnChild. The base's currentCenterItem, nextItem and
 * previousItem all measure item local positions against the midpoint of the panel's local corners
 * along the scroll axis. Paging and MakeCenter hand the chosen item to that centring component.
 * Update pushes the centred item to the page guide every frame once mItems has been set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// このクラスを継承して、
//
// 「メソッド」
// void Initialize(List<ScrollViewItem> items, int space)
// void Clear()
// void Reposition(bool animation)
// void RepositionToOld()
// ScrollViewItem RemoveItem(int itemId)
// List<ScrollViewItem> RemoveItemList(List<int> itemIdList)


// 「プロパティ」
// List<ScrollViewItem> Items

// 「コンポーネント」
// UIScrollView ScrollView

// 上記が実装されているスクリプトを作成してください。


[RequireComponent(typeof(UIScrollView))]
public abstract class EX_ScrollView : MonoBehaviour
{
	/// <summary>
	/// Exposed read-only through ScrollViewItemPrefab; not instantiated by the code shown here.
	/// </summary>
	[SerializeField]
	private ScrollViewItem mScrollViewItemPrefab;

	/// <summary> スクロールページングガイド </summary>
	[SerializeField]
	private PageGuide pageGuide;

	/// <summary> スクロールページング </summary>
	[SerializeField]
	protected bool IsPaging = false;

	public SLua.LuaFunction OnCenterCallback = null;

	/// <summary>
	/// Stays null until a subclass's Initialize or Start assigns it, and Update does nothing until
	/// then.
	/// </summary>
	protected List<ScrollViewItem> mItems;

	public enum PagingDirection
	{
		PagingNext,
		PagingPrevious,
	}

	/// <summary>
	/// Implementations take ownership of the given list: it becomes mItems and is changed by the
	/// remove methods.
	/// </summary>
	public abstract void Initialize(List<ScrollViewItem> items, int space);
	public abstract void Clear();
	public abstract void Reposition(bool animation);
	public abstract void RepositionToOld();
	/// <summary>
	/// The Lua table maps an ItemId to that item's position along the scroll axis.
	/// </summary>
	public abstract void ResetPosition(SLua.LuaTable table);
	public abstract void ResetPositionAnimate(SLua.LuaTable table);
	public abstract void ResetPositionToOld(SLua.LuaTable table);
	/// <summary>
	/// Returns the detached item, or null if no item has that id.
	/// </summary>
	public abstract ScrollViewItem RemoveItem(int itemId);
	public abstract List<ScrollViewItem> RemoveItemList(List<int> itemIdList);


	public List<ScrollViewItem> Items { get { return mItems; } }
	/// <summary>
	/// Looks up the UIScrollView on each access, which RequireComponent keeps present.
	/// </summary>
	public UIScrollView ScrollView { get { return this.gameObject.GetComponent<UIScrollView>(); } }
	/// <summary>
	/// Null here, which turns MakeCenter into a no-op unless a subclass overrides it.
	/// </summary>
	protected virtual UICenterOnChild CenterOnChild { get { return null; } }
	public ScrollViewItem ScrollViewItemPrefab { get { return mScrollViewItemPrefab; } }

	public UICenterOnChild getCenterOnChild()
	{
		return CenterOnChild;
	}


	private void Update()
	{
		/// スクロールページングガイドの更新
		if ((mItems != null) && (pageGuide != null))
		{
			pageGuide.Focus(currentCenterItem());
		}
	}

	protected void InitializePageGuide(List<ScrollViewItem> items)
	{
		if (pageGuide != null)
			pageGuide.Initialize(items);
	}

	/// <summary>
	/// Calls Recenter before CenterOn, so the centring component always runs, and an explicit
	/// target is applied only when item is not null.
	/// </summary>
	public void MakeCenter(ScrollViewItem item)
    {
		if (CenterOnChild != null)
		{
			CenterOnChild.Recenter();
			if (item != null)
				CenterOnChild.CenterOn(item.gameObject.transform);
		}
	}
	
	/// <summary>
	/// Does nothing when no item lies beyond the centre in the requested direction.
	/// </summary>
	public void Paging(PagingDirection pagingDirectionType)
	{
		ScrollViewItem itemCenter = null;
		switch (pagingDirectionType)
		{
			case PagingDirection.PagingNext:
				itemCenter = nextItem();
				break;
			case PagingDirection.PagingPrevious:
				itemCenter = previousItem();
				break;
			default:
				break;
		}
		if (itemCenter != null)
		{
			MakeCenter(itemCenter);
		}
	}

	/// <summary>
	/// Corners 0 and 2 of the panel are opposite corners, so their midpoint is the panel centre.
	/// The item nearest that centre on the scroll axis wins; on equal distances the earlier list
	/// item is kept. Returns null for an empty list or a movement mode other than horizontal or
	/// vertical.
	/// </summary>
	public virtual ScrollViewItem currentCenterItem()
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

	/// <summary>
	/// Compares the absolute local coordinate of the next and previous items, not their distance to
	/// the panel centre, and picks the smaller one; when only one neighbour exists it is returned.
	/// Assumes the centring component is present, since coc is dereferenced.
	/// </summary>
	public ScrollViewItem nearestCenterItem()
    {
		ScrollViewItem nearestItem = null;
		if (nextItem() != null && previousItem() != null) {
			switch (ScrollView.movement)
			{
			case UIScrollView.Movement.Horizontal:
				float xNext = nextItem().transform.localPosition.x;
				float xPrev = previousItem().transform.localPosition.x;
				if (Math.Abs(xNext) > Math.Abs(xPrev))
				{
					nearestItem = previousItem();
				}
				else
				{
					nearestItem = nextItem();
				}
				break;
			case UIScrollView.Movement.Vertical:
				float yNext = nextItem().transform.localPosition.y;
				float yPrev = previousItem().transform.localPosition.y;
				if (Math.Abs(yNext) > Math.Abs(yPrev))
				{
					nearestItem = previousItem();
				}
				else
				{
					nearestItem = nextItem();
				}
                break;
			default: 
                break;
			}
		} else if (nextItem() == null && previousItem() != null) {
			nearestItem = previousItem();
        } else if (nextItem() != null && previousItem() == null) {
			nearestItem = nextItem();
        }

        UICenterOnChild coc = getCenterOnChild();
		// When the pick's ItemId is past the centring component's maxIndex (and maxIndex is not
		// -1), it is swapped for the item whose ItemId is maxIndex + 1; for example maxIndex 4
		// selects ItemId 5.
		if ((nearestItem != null) && (nearestItem.ItemId > coc.maxIndex) && (coc.maxIndex != -1) )
        {
			foreach( ScrollViewItem item in mItems ) {
                if ((item.ItemId - 1) == coc.maxIndex)
                {
					nearestItem = item;
                }
            }
        }

		return nearestItem;
	}

	/// <summary>
	/// Finds the closest item entirely past the centre in the forward direction. Horizontally that
	/// means x at least centre plus half its width, choosing the smallest such x: centre 0, width
	/// 200 needs x &gt;= 100, so items at 200 and 400 give 200. Vertically it is the highest item
	/// at least half its height below the centre.
	/// </summary>
	public ScrollViewItem nextItem() {
		ScrollViewItem nextItem = null;

		Vector3[] corners = this.GetComponent<UIPanel>().localCorners;
		Vector3 screenCenter = (corners[2] + corners[0]) * 0.5f;

		foreach( ScrollViewItem item in mItems ) {
			Transform curTr = null;
			if ( nextItem != null ) {
				curTr = nextItem.transform;
			}
			Transform itemTr = item.transform;
			
			switch (ScrollView.movement)
			{
			case UIScrollView.Movement.Horizontal:
				if (itemTr.localPosition.x >= screenCenter.x + (item.ItemWidth * 0.5f))
				{
					if (curTr == null || curTr.localPosition.x > itemTr.localPosition.x)
					nextItem = item;
				}
				break;
			case UIScrollView.Movement.Vertical:
				if (itemTr.localPosition.y <= screenCenter.y - (item.ItemHeight * 0.5f))
				{
					if (curTr == null || curTr.localPosition.y < itemTr.localPosition.y)
					nextItem = item;
				}
				break;
			default: break;
			}
		}

		return nextItem;
	}

	/// <summary>
	/// Mirror of nextItem: horizontally the rightmost item at least half a width left of centre,
	/// vertically the lowest item at least half a height above centre.
	/// </summary>
	public ScrollViewItem previousItem() {
		ScrollViewItem previousItem = null;

		Vector3[] corners = this.GetComponent<UIPanel>().localCorners;
		Vector3 screenCenter = (corners[2] + corners[0]) * 0.5f;

		foreach( ScrollViewItem item in mItems ) {
			Transform curTr = null;
			if ( previousItem != null ) {
				curTr = previousItem.transform;
			}
			Transform itemTr = item.transform;
			
			switch (ScrollView.movement)
			{
			case UIScrollView.Movement.Horizontal:
				if (itemTr.localPosition.x <= screenCenter.x - (item.ItemWidth * 0.5f))
				{
					if (curTr == null || curTr.localPosition.x < itemTr.localPosition.x)
					previousItem = item;
				}
				break;
			case UIScrollView.Movement.Vertical:
				if (itemTr.localPosition.y >= screenCenter.y + (item.ItemHeight * 0.5f))
				{
					if (curTr == null || curTr.localPosition.y > itemTr.localPosition.y)
					previousItem = item;
				}
				break;
			default: break;
			}
		}

		return previousItem;
	}

	/// <summary>
	/// Returns ids in list order, and an empty list when nothing is selected.
	/// </summary>
	public List<int> GetSelectedData() {
		List<int> idList = new List<int>();
		foreach( ScrollViewItem item in mItems ) { 
			if ( item.IsSelected ) {
				idList.Add(item.ItemId);
			}
		}
		return idList;
	}

}
