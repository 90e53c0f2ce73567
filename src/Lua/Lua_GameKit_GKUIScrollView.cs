/*
 * Binds a GameKit.GKUIScrollView component to Lua so that scripts can drive a scroll list. reg
 * builds the "GameKit.GKUIScrollView" type table, adds every callback below and links the table to
 * MonoBehaviour. All members are instance members, and each one starts with checkSelf, which reads
 * the component from stack index 1, so a Lua call needs colon syntax and its arguments begin at
 * index 2. A callback returns 1 when it pushed a result and 0 when it pushed none. Any C#
 * exception is turned into a Lua error that carries the exception text.
 */
using System;
using LuaInterface;

public class Lua_GameKit_GKUIScrollView : SLua.LuaObject {
	/// <summary>
	/// The registration order only fills the type table. Every addMember call must come before
	/// createTypeMetatable, which seals the table into the metatable Lua objects of this type use.
	/// </summary>
	static public void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"GameKit.GKUIScrollView");
		SLua.LuaObject.addMember(l, Initialize);
		SLua.LuaObject.addMember(l, CreateScrollViewItem);
		SLua.LuaObject.addMember(l, Clear);
		SLua.LuaObject.addMember(l, PagingNext);
		SLua.LuaObject.addMember(l, PagingPrevious);
		SLua.LuaObject.addMember(l, HasNextPage);
		SLua.LuaObject.addMember(l, HasPreviousPage);
		SLua.LuaObject.addMember(l, MakeCenter);
		SLua.LuaObject.addMember(l, GetNextItem);
		SLua.LuaObject.addMember(l, GetPreviousItem);
		SLua.LuaObject.addMember(l, GetScrollView);
		SLua.LuaObject.addMember(l, GetSelectedData);
		SLua.LuaObject.addMember(l, SetOnCenterCallback);
		SLua.LuaObject.addMember(l, Reposition);
		SLua.LuaObject.addMember(l, ResetPosition);
		SLua.LuaObject.addMember(l, ResetPositionAnimate);
		SLua.LuaObject.addMember(l, ResetPositionToOld);
		SLua.LuaObject.addMember(l, MoveRelative);
		SLua.LuaObject.addMember(l, MoveRelativeScalar);
		SLua.LuaObject.addMember(l, MoveAbsolute);
		SLua.LuaObject.addMember(l, MoveAbsoluteScalar);
		SLua.LuaObject.addMember(l, Scroll);
		SLua.LuaObject.addMember(l, RemoveItem);
		SLua.LuaObject.addMember(l, RemoveItemList);
		// These five properties are registered with a getter and a null setter, so Lua can read
		// ScrollView, ExScrollView, CurrentCenterItem, ScrollViewItemPrefab and Items but cannot
		// assign to them.
		SLua.LuaObject.addMember(l, "ScrollView", get_ScrollView, null, true);
		SLua.LuaObject.addMember(l, "ExScrollView", get_ExScrollView, null, true);
		SLua.LuaObject.addMember(l, "CurrentCenterItem", get_CurrentCenterItem, null, true);
		SLua.LuaObject.addMember(l, "ScrollViewItemPrefab", get_ScrollViewItemPrefab, null, true);
		SLua.LuaObject.addMember(l, "Items", get_Items, null, true);
		// No constructor is passed, so Lua cannot create the component itself. It has to get an
		// existing one from C# or another binding. The MonoBehaviour base lets lookups fall
		// through to members bound for that type.
		SLua.LuaObject.createTypeMetatable(l, null, typeof(GameKit.GKUIScrollView),typeof(UnityEngine.MonoBehaviour));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int Initialize(IntPtr l) {
		try {
			// checkSelf takes the object at index 1. If the script used dot syntax, the cast or
			// the call fails and the error path below reports it.
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			SLua.LuaTable a;
			// The Lua table at index 2 and the integer at index 3 are passed to Initialize as
			// read. This wrapper does no checks on their contents.
			checkType(l, 2, out a);
			int b;
			checkType(l, 3, out b);
			self.Initialize(a,b);
			return 0;
		}
		catch(Exception e) {
			// The whole exception text, stack trace included, becomes the Lua error message. The
			// return 0 only satisfies the C# signature.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int CreateScrollViewItem(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			System.Int32 a;
			checkType(l,2,out a);
			// The integer at index 2 goes to CreateScrollViewItem, and whatever that returns is
			// pushed as the single result.
			var ret=self.CreateScrollViewItem(a);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int Clear(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			self.Clear();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int PagingNext(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			self.PagingNext();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int PagingPrevious(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			self.PagingPrevious();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int HasNextPage(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			var ret=self.HasNextPage();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int HasPreviousPage(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			var ret=self.HasPreviousPage();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int MakeCenter(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			// The argument must convert to a ScrollViewItem, for example an entry taken from Items
			// or from GetNextItem, before MakeCenter is called.
			ScrollViewItem a;
			checkType(l,2,out a);
			self.MakeCenter(a);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int GetNextItem(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			// GetNextItem and GetPreviousItem take no arguments and push what the component
			// returns as one value.
			var ret=self.GetNextItem();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int GetPreviousItem(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			var ret=self.GetPreviousItem();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int GetScrollView(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			var ret=self.GetScrollView();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int GetSelectedData(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			var ret=self.GetSelectedData();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int SetOnCenterCallback(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			// The Lua function at index 2 is kept as an SLua.LuaFunction reference and passed to
			// the component. Its parameters are set by GKUIScrollView, not by this wrapper.
			SLua.LuaFunction a;
			checkType(l, 2, out a);
			self.SetOnCenterCallback(a);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int Reposition(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			bool a;
			// Reposition takes a single bool from index 2. A missing or non-boolean argument is
			// left to checkType.
			checkType(l, 2, out a);
			self.Reposition(a);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ResetPosition(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			// ResetPosition, ResetPositionAnimate and ResetPositionToOld each take one Lua table
			// at index 2 and return nothing to Lua.
			SLua.LuaTable a;
			checkType(l, 2, out a);
			self.ResetPosition(a);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ResetPositionAnimate(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			SLua.LuaTable a;
			checkType(l, 2, out a);
			self.ResetPositionAnimate(a);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int ResetPositionToOld(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			SLua.LuaTable a;
			checkType(l, 2, out a);
			self.ResetPositionToOld(a);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int MoveRelative(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			UnityEngine.Vector3 a;
			// MoveRelative and MoveAbsolute read one Vector3 from index 2.
			checkType(l, 2, out a);
			self.MoveRelative(a);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int MoveRelativeScalar(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			// Here the same kind of move takes three separate numbers at indices 2, 3 and 4
			// instead of a vector. A call such as view:MoveRelativeScalar(0, 120, 0) passes 0, 120
			// and 0 in that order.
			float a;
			checkType(l, 2, out a);
			float b;
			checkType(l, 3, out b);
			float c;
			checkType(l, 4, out c);
			self.MoveRelativeScalar(a,b,c);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int MoveAbsolute(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			UnityEngine.Vector3 a;
			checkType(l, 2, out a);
			self.MoveAbsolute(a);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int MoveAbsoluteScalar(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			float a;
			checkType(l, 2, out a);
			float b;
			checkType(l, 3, out b);
			float c;
			checkType(l, 4, out c);
			self.MoveAbsoluteScalar(a,b,c);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int Scroll(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			float a;
			checkType(l, 2, out a);
			self.Scroll(a);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int RemoveItem(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			int a;
			checkType(l, 2, out a);
			// RemoveItem takes one integer and pushes the component's return value as the single
			// result.
			var ret=self.RemoveItem(a);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int RemoveItemList(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			// The value at index 2 is converted into a List<int> before RemoveItemList runs. Its
			// result is pushed back as one value.
			System.Collections.Generic.List<System.Int32> a;
			checkType(l, 2, out a);
			var ret=self.RemoveItemList(a);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ScrollView(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			// This getter pushes the ScrollView property as is. The getter for GetScrollView above
			// pushes the method's result instead.
			pushValue(l,self.ScrollView);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ExScrollView(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			pushValue(l,self.ExScrollView);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_CurrentCenterItem(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			pushValue(l,self.CurrentCenterItem);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_ScrollViewItemPrefab(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			pushValue(l,self.ScrollViewItemPrefab);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Items(IntPtr l) {
		try {
			GameKit.GKUIScrollView self=(GameKit.GKUIScrollView)checkSelf(l);
			// Items is pushed as whatever collection the component holds. Because the property has
			// no setter, Lua cannot replace it through this binding.
			pushValue(l,self.Items);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
}
