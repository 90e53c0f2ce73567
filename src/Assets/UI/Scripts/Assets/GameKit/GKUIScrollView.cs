using LuaInterface;
using SLua;
using System.Collections.Generic;
using UnityEngine;

namespace GameKit
{
    /// <summary>
    /// This wraps the UIScrollView and EX_ScrollView set in the inspector. Most members call
    /// mEx_scrollView directly and throw when it is unset.
    /// </summary>
    [CustomLuaClass]
	public class GKUIScrollView : MonoBehaviour
	{
		[SerializeField]	private UIScrollView mScrollView;
		[SerializeField]	private EX_ScrollView mEx_scrollView;


		public UIScrollView ScrollView
		{
			get { return mScrollView;}
		}
		
		public EX_ScrollView ExScrollView
		{
			get { return mEx_scrollView;}
		}

		public ScrollViewItem CurrentCenterItem
		{
			get {return mEx_scrollView.currentCenterItem();}
		}


		public UnityEngine.GameObject ScrollViewItemPrefab
		{
			// This throws when the item prefab is not set on the EX_ScrollView.
			get { return mEx_scrollView.ScrollViewItemPrefab.gameObject; }
		}

		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		public List<ScrollViewItem> Items
		{
			get {return mEx_scrollView.Items;}
		}

		/// <summary>
		/// Hidden from Lua; Lua calls the LuaTable overload below.
		/// </summary>
		[DoNotToLua()]
		public void Initialize(List<ScrollViewItem> items, int space)
		{
			this.mEx_scrollView.Initialize(items, space);
		}		
		public void Initialize(LuaTable items, int space)
		{
			List<ScrollViewItem> tempItems = new List<ScrollViewItem>();
			// Only values that are ScrollViewItems are kept, and any others are dropped without
			// notice. Order follows the table's iteration order.
			foreach(LuaTable.TablePair tablePair in items)
			{
				if(tablePair.value is ScrollViewItem)
				{
					tempItems.Add(tablePair.value as ScrollViewItem);
				}
			}
			this.mEx_scrollView.Initialize(tempItems, space);
		}


		public ScrollViewItem CreateScrollViewItem(int itemId)
		{
			GameObject prefab = this.ScrollViewItemPrefab;
			// The new item is parented under the UIScrollView's object.
			GameObject scollViewItemObject = GameObjectUtil.CreateGameObject(prefab, this.mScrollView.gameObject);
			ScrollViewItem item = ComponentUtil.GetComponent<ScrollViewItem>(scollViewItemObject);
			item.ItemId = itemId;
			return item;
		}

		public void Clear()
		{
			this.mEx_scrollView.Clear();
		}

		// 下一页
		public void PagingNext()
		{
			this.mEx_scrollView.Paging(EX_ScrollView.PagingDirection.PagingNext);
		}
		// 上一页
		public void PagingPrevious()
		{
			this.mEx_scrollView.Paging(EX_ScrollView.PagingDirection.PagingPrevious);
		}
		
		/// <summary>
		/// 判断是否有下一页
		/// </summary>
		public bool HasNextPage()
		{
			// A next page exists exactly when nextItem is not null, and HasPreviousPage works the
			// same way.
			return this.mEx_scrollView.nextItem() != null;
		}
		
		/// <summary>
		/// 判断是否有上一页
		/// </summary>
		/// <returns></returns>
		public bool HasPreviousPage()
		{
			return this.mEx_scrollView.previousItem() != null;
		}

		public void MakeCenter(ScrollViewItem item)
		{
			this.mEx_scrollView.MakeCenter(item);
		}

		public ScrollViewItem GetNextItem()
		{
			return this.mEx_scrollView.nextItem();
		}

		
		public ScrollViewItem GetPreviousItem()
		{
			return this.mEx_scrollView.previousItem();
		}

		public UIScrollView GetScrollView ()
		{
			return this.mScrollView;
		}


		/// <summary>
		/// 获取被选中的一个item ScrollViewItem.ItemId
		/// </summary>
		public LuaTable GetSelectedData()
		{
			List<int> selectedDataList = this.mEx_scrollView.GetSelectedData();
			// Lua gets nil, not an empty table, when nothing is selected.
			if (selectedDataList == null || selectedDataList.Count == 0)
			{
				return null;
			}

			LuaTable result = new LuaTable(AppMain.LuaServer.luaState);
			for (int i = 0; i < selectedDataList.Count; i++)
			{
				// Lua arrays start at 1, so the first id goes to result[1].
				result[i + 1] = selectedDataList[i];
			}
			return result;
		}

		
		/// <summary>
		/// 滚动条中居中回调
		/// </summary>
		/// <param name="luaFunction"></param>
		public void SetOnCenterCallback(LuaFunction luaFunction)
		{
			
			// The delegate reads OnCenterCallback each time it fires, so a later call swaps the
			// function without rebuilding the delegate. Without a UICenterOnChild the function is
			// stored but never called from here.
			this.mEx_scrollView.OnCenterCallback = luaFunction;
			UICenterOnChild centerOnChild = this.mEx_scrollView.getCenterOnChild();
			if (centerOnChild != null) 
			{
				// This replaces any earlier onCenter handler.
				centerOnChild.onCenter = delegate(GameObject centerObject)
				{
					// A null centre, or an object without a ScrollViewItem, is skipped.
					if (centerObject == null)
					{
						return;
					}
					ScrollViewItem item = centerObject.GetComponent<ScrollViewItem>();
					if (item != null) 
					{
						this.mEx_scrollView.OnCenterCallback.call(item.ItemId);
					}
				};
			}

		}
		
		// 重排ScrollView
		public void Reposition(bool animation)
		{
			this.mEx_scrollView.Reposition(animation);
		}
		
		
		/// <summary>
		/// 把scrollview滚动到指定位置
		/// </summary>
		public void ResetPosition(LuaTable table)
		{
			this.mEx_scrollView.ResetPosition(table);
		}
		
		public void ResetPositionAnimate(LuaTable table)
		{
			this.mEx_scrollView.ResetPositionAnimate(table);
		}

		public void ResetPositionToOld(LuaTable table)
		{
			this.mEx_scrollView.ResetPositionToOld(table);
		}
		
	    /*  Moves the scroll view by the specified value. Use this function for scroll view drag event calls. */

		public void MoveRelative(Vector3 relative)
		{
			this.mScrollView.MoveRelative(relative);
		}

		/// <summary>
		/// Moves the scroll view by the specified value. Use this function for scroll view drag event calls.
		/// </summary>
		public void MoveRelativeScalar(float x, float y, float z)
		{
			// This takes the three components separately and builds the Vector3 itself, as
			// MoveAbsoluteScalar does.
			this.mScrollView.MoveRelative(new Vector3(x, y, z));
		}

		/// <summary>
		/// Moves the scroll view by the specified value, clamping it within the allowable bounds.
		/// Use this function for mouse-based dragging.
		/// </summary>
		public void MoveAbsolute(Vector3 absolute)
		{
			this.mScrollView.MoveAbsolute(absolute);
		}

		public void MoveAbsoluteScalar(float x, float y, float z)
		{
			this.mScrollView.MoveAbsolute(new Vector3(x, y, z));
		}
		
		/// <summary>
		/// Scroll the mPanel by the specified delta amount, letting the underlying scroll bars do the clamping.
		/// </summary>
		
		public void Scroll(float delta)
		{
			this.mScrollView.Scroll(delta);
		}

		
		/// <summary>
		/// 移除某个id为itemId的item
		/// 前提：ScrollViewItem中设置了ItemId
		/// </summary>
		public ScrollViewItem RemoveItem(int itemId)
		{
			return this.mEx_scrollView.RemoveItem(itemId);
		}

		
		/// <summary>
		/// 移除某一个id组合的item
		/// 前提：ScrollViewItem中设置了ItemId
		/// </summary>
		/// <returns></returns>
		public List<ScrollViewItem> RemoveItemList(List<int> itemIdList)
		{
			return this.mEx_scrollView.RemoveItemList(itemIdList);
		}
	}
}
