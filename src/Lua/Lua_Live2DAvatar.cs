/*
 * Exposes Live2DAvatar to Lua scripts through SLua. Each static function here is a native
 * callback: it unpacks arguments from the Lua stack, calls the Live2DAvatar member of the same
 * name and pushes any result back. Every instance call first resolves the avatar from stack slot 1
 * with checkSelf, so script arguments start at slot 2 and are read in declaration order. reg
 * builds the Lua type table with 31 methods and two read-only properties, then installs
 * constructor. Exceptions from argument checks or from the wrapped call become Lua errors carrying
 * the exception text.
 */
using System;
using SLua;

public class Lua_Live2DAvatar : LuaObject
{

	/// <summary>
	/// The MonoPInvokeCallback attribute marks the method as a LuaCSFunction callback so the native
	/// Lua library can call it under ahead-of-time compilation; every wrapper in this file carries
	/// it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l)
	{
		try
		{
			// The avatar is built with its parameterless constructor and no argument of the Lua
			// call is read; returning 1 tells Lua that exactly one value, the new userdata, was
			// pushed.
			Live2DAvatar o = new Live2DAvatar();
			pushValue(l, o);
			return 1;
		}
		catch (Exception e)
		{
			// luaL_error raises a Lua error whose message is the exception's full ToString text,
			// stack trace included, so the failure surfaces in the calling script instead of as a
			// C# exception crossing into native code; every wrapper below ends the same way.
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetModelScaleAndPosition(IntPtr l)
	{
		try
		{
			// checkSelf reads slot 1, which holds obj when a script writes
			// obj:SetModelScaleAndPosition(...), and the cast turns it back into the avatar; a
			// value of another type fails here and lands in the catch.
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.Single a1;
			// The four numbers come from slots 2 to 5 and are narrowed from Lua's double to
			// System.Single, so a script value such as 0.1 reaches the avatar as the nearest
			// float, not the exact double.
			checkType(l, 2, out a1);
			System.Single a2;
			checkType(l, 3, out a2);
			System.Single a3;
			checkType(l, 4, out a3);
			System.Single a4;
			checkType(l, 5, out a4);
			self.SetModelScaleAndPosition(a1, a2, a3, a4);
			// Returning 0 tells Lua the call produced no results, matching the void member; the
			// getters below return 1 after their single push.
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetDragEnabled(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.Boolean a1;
			// A Lua boolean is read from slot 2; scripts must pass it in that position, after the
			// implicit self.
			checkType(l, 2, out a1);
			self.SetDragEnabled(a1);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetDragManager(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.Single a1;
			checkType(l, 2, out a1);
			System.Single a2;
			checkType(l, 3, out a2);
			self.SetDragManager(a1, a2);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int UpdateDragManager(IntPtr l)
	{
		try
		{
			// No argument after self is read, so any extra values a script passes are simply left
			// on the stack and ignored.
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			self.UpdateDragManager();
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetDragManagerX(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			// pushValue chooses the Lua representation from the C# type of ret, and the script
			// receives exactly one result from this call.
			var ret = self.GetDragManagerX();
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetDragManagerY(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			var ret = self.GetDragManagerY();
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetDragValue(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.Single a1;
			checkType(l, 2, out a1);
			System.Single a2;
			checkType(l, 3, out a2);
			self.SetDragValue(a1, a2);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetCanvasWidth(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			// The width is fetched fresh on every call; nothing is cached in the binding, so
			// scripts see the avatar's current value.
			var ret = self.GetCanvasWidth();
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetCanvasHeight(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			var ret = self.GetCanvasHeight();
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int TransformToCanvasPosition(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.Single a1;
			checkType(l, 2, out a1);
			System.Single a2;
			checkType(l, 3, out a2);
			// The two numbers from slots 2 and 3 go to TransformToCanvasPosition, and whatever it
			// returns is pushed as the single result; its Lua type follows the C# return type.
			var ret = self.TransformToCanvasPosition(a1, a2);
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetLipSyncAudioKey(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.String a1;
			// Slots are read positionally with mixed types: a string at 2, a boolean at 3 and a
			// number at 4, so the script must pass them in exactly that order.
			checkType(l, 2, out a1);
			System.Boolean a2;
			checkType(l, 3, out a2);
			System.Single a3;
			checkType(l, 4, out a3);
			self.SetLipSyncAudioKey(a1, a2, a3);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AsyncLoadModel(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.String a1;
			checkType(l, 2, out a1);
			// The wrapper returns as soon as AsyncLoadModel returns and waits for nothing, so a
			// script learns about completion only through what Live2DAvatar itself exposes.
			self.AsyncLoadModel(a1);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Clear(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			self.Clear();
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetAnimator(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			Live2DAnimator a1;
			// checkType turns the userdata in slot 2 back into the Live2DAnimator object it wraps
			// before passing it on.
			checkType(l, 2, out a1);
			self.SetAnimator(a1);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int BuildModel(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			AssetReference a1;
			checkType(l, 2, out a1);
			self.BuildModel(a1);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int PlayRandomMotion(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.Boolean a1;
			checkType(l, 2, out a1);
			self.PlayRandomMotion(a1);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Motion(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.String a1;
			checkType(l, 2, out a1);
			System.String a2;
			checkType(l, 3, out a2);
			self.Motion(a1, a2);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int IsPlayingMotion(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			// The boolean result is pushed as a Lua boolean, so scripts can test it directly in an
			// if.
			var ret = self.IsPlayingMotion();
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AutoSpeak(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.Boolean a1;
			checkType(l, 2, out a1);
			self.AutoSpeak(a1);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int Move(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.Single a1;
			checkType(l, 2, out a1);
			SLua.LuaFunction a2;
			// Slot 3 must hold a Lua function; checkType wraps it in an SLua.LuaFunction so the
			// avatar can invoke script code through it.
			checkType(l, 3, out a2);
			self.Move(a1, a2);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int StopMove(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			self.StopMove();
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int IsRunningMove(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			var ret = self.IsRunningMove();
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetActive(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.Boolean a1;
			checkType(l, 2, out a1);
			self.SetActive(a1);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetHitAreaEnabled(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.Boolean a1;
			checkType(l, 2, out a1);
			self.SetHitAreaEnabled(a1);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int LastInputTap(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			var ret = self.LastInputTap();
			// The enum result is cast to int and pushed with pushEnum, so scripts receive a number
			// and must compare against the enum's numeric values, not its member names.
			pushEnum(l, (int) ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetPosition(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			UnityEngine.Vector3 a1;
			// A UnityEngine.Vector3 is read from slot 2 through SLua's Vector3 conversion, unlike
			// SetPositionScalar further down, which reads three separate numbers from slots 2 to
			// 4.
			checkType(l, 2, out a1);
			self.SetPosition(a1);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetPosition(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			var ret = self.GetPosition();
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetPositionX(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			var ret = self.GetPositionX();
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetPositionScalar(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.Single a1;
			checkType(l, 2, out a1);
			System.Single a2;
			checkType(l, 3, out a2);
			System.Single a3;
			checkType(l, 4, out a3);
			self.SetPositionScalar(a1, a2, a3);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetScale(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			var ret = self.GetScale();
			pushValue(l, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetScale(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			System.Single a1;
			checkType(l, 2, out a1);
			self.SetScale(a1);
			return 0;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_AvatarGameObject(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			// As a property getter this runs on every read of avatar.AvatarGameObject in Lua, so
			// the script always sees the current value rather than one captured at registration.
			pushValue(l, self.AvatarGameObject);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Model(IntPtr l)
	{
		try
		{
			Live2DAvatar self = (Live2DAvatar)checkSelf(l);
			pushValue(l, self.Model);
			return 1;
		}
		catch (Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// The addMember calls must stay between getTypeTable and createTypeMetatable, because they
	/// write into the table that getTypeTable leaves on the stack.
	/// </summary>
	static public void reg(IntPtr l)
	{
		getTypeTable(l, "Live2DAvatar");
		// addMember with only a delegate takes the Lua key from the wrapper's method name, so
		// renaming a wrapper also renames it for scripts.
		addMember(l, SetModelScaleAndPosition);
		addMember(l, SetDragEnabled);
		addMember(l, SetDragManager);
		addMember(l, UpdateDragManager);
		addMember(l, GetDragManagerX);
		addMember(l, GetDragManagerY);
		addMember(l, SetDragValue);
		addMember(l, GetCanvasWidth);
		addMember(l, GetCanvasHeight);
		addMember(l, TransformToCanvasPosition);
		addMember(l, SetLipSyncAudioKey);
		addMember(l, AsyncLoadModel);
		addMember(l, Clear);
		addMember(l, SetAnimator);
		addMember(l, BuildModel);
		addMember(l, PlayRandomMotion);
		addMember(l, Motion);
		addMember(l, IsPlayingMotion);
		addMember(l, AutoSpeak);
		addMember(l, Move);
		addMember(l, StopMove);
		addMember(l, IsRunningMove);
		addMember(l, SetActive);
		addMember(l, SetHitAreaEnabled);
		addMember(l, LastInputTap);
		addMember(l, SetPosition);
		addMember(l, GetPosition);
		addMember(l, GetPositionX);
		addMember(l, SetPositionScalar);
		addMember(l, GetScale);
		addMember(l, SetScale);
		// The property gets get_AvatarGameObject as its getter, null as its setter and true to
		// mark it as an instance member, so scripts read avatar.AvatarGameObject without a call.
		addMember(l, "AvatarGameObject", get_AvatarGameObject, null, true);
		addMember(l, "Model", get_Model, null, true);
		// constructor becomes the function that runs when a script calls the type, for example
		// Live2DAvatar(), which returns a fresh avatar.
		createTypeMetatable(l, constructor, typeof(Live2DAvatar));
	}
}
