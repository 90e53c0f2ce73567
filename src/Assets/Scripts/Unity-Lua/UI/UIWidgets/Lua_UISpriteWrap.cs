/*
 * Exposes UISpriteWrap's static sprite operations to Lua through SLua, with UIWidgetWrap named as
 * the base type in reg. Most operations come in pairs: a plain binding whose second argument is an
 * int, and one ending in N whose second argument is a string. Within each pair the remaining
 * arguments match. Each binding reads its arguments by stack position and forwards them, pushing a
 * value only for CreateAsChild and the two atlas-size getters, and turns exceptions into Lua
 * errors.
 */
using System;
using LuaInterface;
using SLua;
public class Lua_UISpriteWrap : LuaObject
{
	/// <summary>
	/// Pushes a new UISpriteWrap and returns 1; Lua reaches this constructor through the metatable
	/// that reg creates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l)
	{
		try
		{
			UISpriteWrap o = new UISpriteWrap();

			pushValue(l, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Takes the same int, int, string arguments as the slider binding; the int returned by
	/// UISpriteWrap.CreateAsChild is pushed as the single Lua result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CreateAsChild_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			string p3;
			checkType(l, 3, out p3);
			int v = UISpriteWrap.CreateAsChild(p1, p2, p3);
			pushValue(l, v);

			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Reads position 2 as a string where SetSpriteName_s reads an int; the string in position 3 is
	/// passed on unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetSpriteNameN_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			string p2;
			checkType(l, 2, out p2);
			string p3;
			checkType(l, 3, out p3);
			UISpriteWrap.SetSpriteNameN(p1, p2, p3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetSpriteName_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			string p3;
			checkType(l, 3, out p3);
			UISpriteWrap.SetSpriteName(p1, p2, p3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// This binding has no N twin; it always reads position 2 as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetAltas_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			string p3;
			checkType(l, 3, out p3);
			UISpriteWrap.SetAltas(p1, p2, p3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Position 3 goes through checkEnum rather than checkType, so the Lua value is converted to
	/// UIBasicSprite.FillDirection; position 4 is read as a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetGaugeValueN_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			string p2;
			checkType(l, 2, out p2);
			UIBasicSprite.FillDirection p3;
			checkEnum(l, 3, out p3);
			float p4;
			checkType(l, 4, out p4);
			UISpriteWrap.SetGaugeValueN(p1, p2, p3, p4);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetGaugeValue_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			UIBasicSprite.FillDirection p3;
			checkEnum(l, 3, out p3);
			float p4;
			checkType(l, 4, out p4);
			UISpriteWrap.SetGaugeValue(p1, p2, p3, p4);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// checkEnum converts position 3 to UIBasicSprite.Type. This N form differs from SetType_s only
	/// in reading position 2 as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetTypeN_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			string p2;
			checkType(l, 2, out p2);
			UIBasicSprite.Type p3;
			checkEnum(l, 3, out p3);
			UISpriteWrap.SetTypeN(p1, p2, p3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetType_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			UIBasicSprite.Type p3;
			checkEnum(l, 3, out p3);
			UISpriteWrap.SetType(p1, p2, p3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The UnityEngine.Vector2 that GetAtlasSizeN returns is pushed as one Lua value, so the
	/// binding returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetAtlasSizeN_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			string p2;
			checkType(l, 2, out p2);
			UnityEngine.Vector2 v = UISpriteWrap.GetAtlasSizeN(p1, p2);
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
	public static int GetAtlasSize_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			UnityEngine.Vector2 v = UISpriteWrap.GetAtlasSize(p1, p2);
			pushValue(l, v);

			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Nothing is pushed and 0 is returned, so the Lua call gives back no values; ResetSize_s below
	/// is the int-keyed twin.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ResetSizeN_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			string p2;
			checkType(l, 2, out p2);
			UISpriteWrap.ResetSizeN(p1, p2);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ResetSize_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			UISpriteWrap.ResetSize(p1, p2);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Position 3 is read as a double, not a float as in the gauge bindings, and is forwarded as
	/// read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetFillAmountN_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			string p2;
			checkType(l, 2, out p2);
			double p3;
			checkType(l, 3, out p3);
			UISpriteWrap.SetFillAmountN(p1, p2, p3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetFillAmount_s(IntPtr l)
	{
		try
		{
			int p1;
			checkType(l, 1, out p1);
			int p2;
			checkType(l, 2, out p2);
			double p3;
			checkType(l, 3, out p3);
			UISpriteWrap.SetFillAmount(p1, p2, p3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}


	/// <summary>
	/// Opens the UISpriteWrap table and adds all fourteen bindings, then calls createTypeMetatable
	/// with the constructor and UIWidgetWrap as the base type to finish the table.
	/// </summary>
	static public void reg(IntPtr l)
	{
		getTypeTable(l, "UISpriteWrap");
		addMember(l, CreateAsChild_s);
		addMember(l, SetSpriteNameN_s);
		addMember(l, SetSpriteName_s);
		addMember(l, SetAltas_s);
		addMember(l, SetGaugeValueN_s);
		addMember(l, SetGaugeValue_s);
		addMember(l, SetTypeN_s);
		addMember(l, SetType_s);
		addMember(l, GetAtlasSizeN_s);
		addMember(l, GetAtlasSize_s);
		addMember(l, ResetSizeN_s);
		addMember(l, ResetSize_s);
		addMember(l, SetFillAmountN_s);
		addMember(l, SetFillAmount_s);
		createTypeMetatable(l, constructor, typeof(UISpriteWrap), typeof(UIWidgetWrap));
	}
}
