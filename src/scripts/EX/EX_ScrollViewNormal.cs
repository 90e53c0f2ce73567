/*
 * Lays items out in a UIGrid rebuilt from a prefab, with its arrangement taken from the scroll
 * direction. Initialize calls Clear, parents the items to the grid, sets the cell size, and either
 * repositions at once or lets an optional Pager set up and reposition through a callback. Removals
 * and Lua-driven resets rearrange the grid and then reset, animate or restore the scroll position.
 */
using UnityEngine;
using System.Collections.Generic;

public class EX_ScrollViewNormal : EX_ScrollView
{
	[SerializeField]
	private UIGrid GridPrefab;

	private UIGrid mGrid;

	[SerializeField]
	private Pager pager;
	/// <summary>
	/// Depends on Clear having created mGrid.
	/// </summary>
	protected override UICenterOnChild CenterOnChild { get { return ComponentUtil.GetComponent<UICenterOnChild>(mGrid.gameObject); } }

	private void Start()
	{
		if (IsPaging)
			ScrollView.onDragFinished = () => { MakeCenter(currentCenterItem()); };
	}

	public override void Initialize(List<ScrollViewItem> items, int space)
	{
		Clear();

		mItems = items;
		foreach (ScrollViewItem item in mItems)
		{
			GameKit.GameObjectUtil.BelongToParentGameObject(item.gameObject, mGrid.gameObject);
			// Set on each pass, so the last item's size plus space defines the cell for every
			// cell.
			mGrid.cellHeight = item.ItemHeight + space;
			mGrid.cellWidth = item.ItemWidth + space;
		}
		
		InitializePageGuide(items);
		
		if (pager == null)
			Reposition(false);
		else pager.Setup(items, () => Reposition(false));
	}
	
	public override void Clear()
	{
		if (mGrid != null)
		{
			GameWindow.RemoveChildObjects(mGrid.gameObject, false);
			Destroy(mGrid.gameObject);
		}
		mGrid = GameKit.GameObjectUtil.CreateGameObject(GridPrefab.gameObject, this.gameObject, true).GetComponent<UIGrid>();
		switch (ScrollView.movement)
		{
			case UIScrollView.Movement.Horizontal:
				mGrid.arrangement = UIGrid.Arrangement.Horizontal;
				break;
			case UIScrollView.Movement.Vertical:
				mGrid.arrangement = UIGrid.Arrangement.Vertical;
				break;
			default: break;
		}
	}

	/// <summary>
	/// An instant layout also resets the scroll position; an animated one leaves it where it is.
	/// </summary>
	public override void Reposition(bool animation)
	{
		mGrid.Reposition(animation);
		if (animation == false)
		{
			ScrollView.showScrollBars = UIScrollView.ShowCondition.OnlyIfNeeded;
			ScrollView.ResetPosition();
		}
		ScrollView.RestrictWithinBounds(false);
	}

	public override void RepositionToOld()
	{
		// Checks whether the items plus one extra cell still fit inside the scroll bounds: three
		// items with cellWidth 100 need 400, so bounds of 500 only animate the grid. Otherwise the
		// grid is laid out at once and the old scroll position is restored.
		if ( ((ScrollView.canMoveHorizontally == true) && (((mItems.Count + 1) * mGrid.cellWidth) < ScrollView.bounds.size.x)) || ((ScrollView.canMoveVertically == true) && (((mItems.Count + 1) * mGrid.cellHeight) < ScrollView.bounds.size.y)) )
		{
			mGrid.Reposition(true);
		}
		else
		{
			mGrid.Reposition(false);
			ScrollView.showScrollBars = UIScrollView.ShowCondition.OnlyIfNeeded;
			ScrollView.ResetPositionToOld();
			ScrollView.RestrictWithinBounds(false);
		}
	}

	public override void ResetPosition(SLua.LuaTable table)
	{
		if ((mItems == null) || (table == null)) return;
		
		foreach(ScrollViewItem item in mItems)
		{
			object val = table[item.ItemId];
			
			Vector3 vec = Vector3.right;
			if (this.ScrollView.movement == UIScrollView.Movement.Vertical)
			{
				vec = Vector3.up;
			}
			
			// Every item needs an entry in the table, since the value is parsed without a
			// fallback.
			item.transform.localPosition = vec * float.Parse(val.ToString());
		}
		
		Reposition(false);
	}

	public override void ResetPositionAnimate(SLua.LuaTable table)
	{
		if ((mItems == null) || (table == null)) return;
		
		foreach(ScrollViewItem item in mItems)
		{
			object val = table[item.ItemId];
			
			Vector3 vec = Vector3.right;
			if (this.ScrollView.movement == UIScrollView.Movement.Vertical)
			{
				vec = Vector3.up;
			}
			
			item.transform.localPosition = vec * float.Parse(val.ToString());
		}
		
		Reposition(true);
	}

	public override void ResetPositionToOld(SLua.LuaTable table)
	{
		if ((mItems == null) || (table == null)) return;
		
		foreach(ScrollViewItem item in mItems)
		{
			object val = table[item.ItemId];
			
			Vector3 vec = Vector3.right;
			if (this.ScrollView.movement == UIScrollView.Movement.Vertical)
			{
				vec = Vector3.up;
			}
			
			item.transform.localPosition = vec * float.Parse(val.ToString());
		}
		
		RepositionToOld();
	}

	

	public override ScrollViewItem RemoveItem(int itemId)
	{
		if (mItems == null) return null;
		
		foreach(ScrollViewItem item in mItems)
		{
			if (item.ItemId == itemId)
			{
				item.transform.parent = null;
				mItems.Remove(item);
				
				Reposition(true);
				
				return item;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Iterates backwards so removals don't disturb indices not yet visited; returns null when no
	/// id matched.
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
			Reposition(true);
			return removeItemList;
		}
		
		return null;
	}
	
}
