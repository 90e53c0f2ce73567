/*
 * Exposes UIScrollViewWrap's static scroll-view calls to Lua scripts through SLua. Each binding
 * reads its arguments by stack position and forwards them to the static method of the same name.
 * It pushes a result only when that method returns one, and returns how many values it pushed. Any
 * exception becomes a Lua error. reg builds the UIScrollViewWrap type table, attaches every
 * binding and names UIControlWrap as the base type.
 */
using System;
using LuaInterface;
using SLua;
public class Lua_UIScrollViewWrap : LuaObject
{
	/// <summary>
	/// Lua calls this through the type's metatable when it constructs the type; it pushes one new
	/// UIScrollViewWrap and returns 1, so the script receives exactly that object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l)
	{
		try
		{
			UIScrollViewWrap o = new UIScrollViewWrap();

			pushValue(l, o);
			return 1;
		}
		catch (Exception e)
		{
			// luaL_error raises a Lua error carrying the exception text, so the script sees an
			// ordinary Lua failure instead of a managed exception escaping into the native Lua
			// call.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The target method is static, so arguments start at stack index 1 with no self object. The
	/// int result is pushed, and 1 is returned as the count of Lua results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetUIPanel_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			int v = UIScrollViewWrap.GetUIPanel(p1, p2);
			pushValue(l, v);

			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int RestrictWithinBounds_s(IntPtr l)
	{
		try
		{
			// lua_gettop gives the number of arguments passed, and that count alone picks the
			// overload: 3 selects the three-parameter form and 5 selects the five-parameter form.
			int argc = LuaDLL.lua_gettop(l);

			if (argc == 3)
			{
				int p1;
				checkType(l, 1, out p1);
				int p2;
				checkType(l, 2, out p2);
				bool p3;
				checkType(l, 3, out p3);
				bool v = UIScrollViewWrap.RestrictWithinBounds(p1, p2, p3);
				pushValue(l, v);

				return 1;
			}
			else if (argc == 5)
			{
				int p1;
				checkType(l, 1, out p1);
				int p2;
				checkType(l, 2, out p2);
				bool p3;
				checkType(l, 3, out p3);
				bool p4;
				checkType(l, 4, out p4);
				bool p5;
				checkType(l, 5, out p5);
				bool v = UIScrollViewWrap.RestrictWithinBounds(p1, p2, p3, p4, p5);
				pushValue(l, v);

				return 1;
			}
			// Any other count, such as 4, reaches this line and raises a Lua error instead of
			// calling either overload.
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The target returns void, so nothing is pushed and 0 is returned; the Lua call yields no
	/// values, as in the other void bindings below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int DisableSpring_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			UIScrollViewWrap.DisableSpring(p1, p2);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int UpdateScrollbars_s(IntPtr l)
	{
		try
		{
			// Two arguments select the two-int form and three add the trailing bool; any other
			// count falls through to the error below.
			int argc = LuaDLL.lua_gettop(l);

			if (argc == 2)
			{
				int p1;
				checkType(l, 1, out p1);
				int p2;
				checkType(l, 2, out p2);
				UIScrollViewWrap.UpdateScrollbars(p1, p2);
				return 0;
			}
			else if (argc == 3)
			{
				int p1;
				checkType(l, 1, out p1);
				int p2;
				checkType(l, 2, out p2);
				bool p3;
				checkType(l, 3, out p3);
				UIScrollViewWrap.UpdateScrollbars(p1, p2, p3);
				return 0;
			}
			LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Reads exactly five positions in the fixed order int, int, float, float, bool. Unlike
	/// RestrictWithinBounds_s, it does no argument-count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetDragAmount_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			float p3;
			checkType(l, 3, out p3);
			float p4;
			checkType(l, 4, out p4);
			bool p5;
			checkType(l, 5, out p5);
			UIScrollViewWrap.SetDragAmount(p1, p2, p3, p4, p5);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int InvalidateBounds_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			UIScrollViewWrap.InvalidateBounds(p1, p2);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ResetPosition_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			UIScrollViewWrap.ResetPosition(p1, p2);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int UpdatePosition_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			UIScrollViewWrap.UpdatePosition(p1, p2);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnScrollBar_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			UIScrollViewWrap.OnScrollBar(p1, p2);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// checkType converts position 3 into a UnityEngine.Vector3 before forwarding it;
	/// MoveAbsolute_s below reads arguments of the same shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int MoveRelative_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			UnityEngine.Vector3 p3;
			checkType(l, 3, out p3);
			UIScrollViewWrap.MoveRelative(p1, p2, p3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int MoveAbsolute_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			UnityEngine.Vector3 p3;
			checkType(l, 3, out p3);
			UIScrollViewWrap.MoveAbsolute(p1, p2, p3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Drag_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			UIScrollViewWrap.Drag(p1, p2);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Scroll_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			float p3;
			checkType(l, 3, out p3);
			UIScrollViewWrap.Scroll(p1, p2, p3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Position 3 is read as an SLua LuaFunction and handed to UIScrollViewWrap along with the two
	/// ints. The two bindings after this one take the same int, int, function arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AddOnDragStarted_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			LuaFunction p3;
			checkType(l, 3, out p3);
			UIScrollViewWrap.AddOnDragStarted(p1, p2, p3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AddOnDragFinished_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			LuaFunction p3;
			checkType(l, 3, out p3);
			UIScrollViewWrap.AddOnDragFinished(p1, p2, p3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AddOnStoppedMoving_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			LuaFunction p3;
			checkType(l, 3, out p3);
			UIScrollViewWrap.AddOnStoppedMoving(p1, p2, p3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}


	/// <summary>
	/// getTypeTable opens the table named UIScrollViewWrap and each addMember adds one binding to
	/// it. createTypeMetatable then finishes the table with the constructor and UIControlWrap as
	/// the base type, so every addMember comes before that last call.
	/// </summary>
	static public void reg(IntPtr l)
	{
		getTypeTable(l, "UIScrollViewWrap");
		addMember(l, GetUIPanel_s);
		addMember(l, RestrictWithinBounds_s);
		addMember(l, DisableSpring_s);
		addMember(l, UpdateScrollbars_s);
		addMember(l, SetDragAmount_s);
		addMember(l, InvalidateBounds_s);
		addMember(l, ResetPosition_s);
		addMember(l, UpdatePosition_s);
		addMember(l, OnScrollBar_s);
		addMember(l, MoveRelative_s);
		addMember(l, MoveAbsolute_s);
		addMember(l, Drag_s);
		addMember(l, Scroll_s);
		addMember(l, AddOnDragStarted_s);
		addMember(l, AddOnDragFinished_s);
		addMember(l, AddOnStoppedMoving_s);
		createTypeMetatable(l, constructor, typeof(UIScrollViewWrap), typeof(UIControlWrap));
	}
}
