/// <summary>
/// Exposes the static methods of UIControlWrap to Lua scripts through SLua. Each `_s` method is a
/// native-callable function that reads its arguments from the Lua stack by position and calls the
/// matching UIControlWrap method, then pushes any result back. The int each one returns is the
/// number of values left for Lua: 0 for calls with no result, 1 for getters. Any C# exception is
/// caught and raised as a Lua error carrying the exception text. reg opens the "UIControlWrap" type
/// table, adds the wrappers, then finishes its metatable, and that order has to hold.
/// </summary>
public class Lua_UIControlWrap : SLua.LuaObject {
	/// <summary>
	/// The class has only static members besides this constructor, and no wrapper reads or writes
	/// instance state, so an instance carries nothing.
	/// </summary>
	public Lua_UIControlWrap() {}

	/// <summary>
	/// The attribute marks the method as a callback native Lua code may invoke through the
	/// LuaCSFunction delegate type; ahead-of-time compiled platforms need it before a static method
	/// can be handed to native code. GetRootSize_s is the one wrapper that passes the raw Lua state
	/// to UIControlWrap and reads no arguments itself.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetRootSize_s(System.IntPtr l) {
		try
        {
            // The int from UIControlWrap.GetRootSize goes straight back to Lua as the result
            // count, so that method has to push its own values and return how many it pushed. If
            // it pushed two numbers, it must return 2 for Lua to see both.
            int o = UIControlWrap.GetRootSize(l);
            return o;
		}
        catch (System.Exception e)
        {
            // Exception.ToString includes the exception type, message and stack trace, so the Lua
            // error text shows where in C# the failure began.
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            // luaL_error raises the error on the Lua side. The return is here because every C#
            // path must yield an int, and 0 claims no results.
            return 0;
		}
    }

	/// <summary>
	/// GetRootScale_s reads nothing from the stack, so any arguments a Lua caller passes are
	/// ignored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetRootScale_s(System.IntPtr l) {
		try
        {
            UnityEngine.Vector3 o = UIControlWrap.GetRootScale();
            // pushValue converts the Vector3 into a Lua value. The following return of 1 tells Lua
            // exactly one result sits on top of the stack.
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetGameObjectName_s reads positions 1 and 2 as ints and position 3 as a string. A Lua call
	/// SetGameObjectName(4, 9, "Btn") becomes UIControlWrap.SetGameObjectName(4, 9, "Btn").
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetGameObjectName_s(System.IntPtr l) {
		try
        {
            int a1;
            // Arguments are read from stack index 1 upward, so Lua must call with a dot. A colon
            // call puts the type table at index 1, and reading an int there fails.
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            string a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetGameObjectName(a1, a2, a3);
            // Returning 0 leaves Lua no values, so the call evaluates to nothing in the script.
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetActiveN_s reads argument 2 as a string, where SetActive_s reads an int; the first and
	/// third arguments match. Each wrapper here whose name ends in N differs from its partner in
	/// this way.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetActiveN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            bool a3;
            // The bool comes from position 3 by the same positional rule. SetActiveN(2, "Panel",
            // false) reaches UIControlWrap.SetActiveN(2, "Panel", false).
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetActiveN(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetActive_s takes two ints and a bool and returns no values, since UIControlWrap.SetActive's
	/// result, if any, is not used.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetActive_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            bool a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetActive(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// IsActiveN_s reads an int and a string, then returns the bool from UIControlWrap.IsActiveN as
	/// its only result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int IsActiveN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            bool a3 = UIControlWrap.IsActiveN(a1, a2);
            // Exactly one value is pushed, which matches the 1 returned on the next line; a
            // mismatch would leave Lua reading the wrong slots.
            SLua.LuaObject.pushValue(l, a3);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// IsActive_s is the two-int form of IsActiveN_s and likewise hands back a single bool.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int IsActive_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            bool a3 = UIControlWrap.IsActive(a1, a2);
            SLua.LuaObject.pushValue(l, a3);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// CreateGameObject_s picks one of two UIControlWrap.CreateGameObject overloads at run time
	/// from the Lua argument types, since a Lua call has no static types for C# to resolve an
	/// overload from.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int CreateGameObject_s(System.IntPtr l) {
		try
        {
            // lua_gettop returns how many arguments are on the stack. matchType gets this count
            // plus the expected types, which are compared from index 1 onward.
            int argc = LuaInterface.LuaDLL.lua_gettop(l);

			// The (int, string, string) signature is tested first. A call such as
			// CreateGameObject(1, "a", "b") takes this branch and reaches the overload whose
			// second parameter is a string.
			if(SLua.LuaObject.matchType(l,argc,1,typeof(int),typeof(string),typeof(string))){
				int a1;
				SLua.LuaObject.checkType(l,1,out a1);
				string a2;
				SLua.LuaObject.checkType(l,2,out a2);
				string a3;
				SLua.LuaObject.checkType(l,3,out a3);
				// The int from this overload is pushed as the single result.
				int o = UIControlWrap.CreateGameObject(a1, a2, a3);
				SLua.LuaObject.pushValue(l,o);
				return 1;
			}
			else if(SLua.LuaObject.matchType(l,argc,1,typeof(int),typeof(int),typeof(string))){
				int a1;
				SLua.LuaObject.checkType(l,1,out a1);
				int a2;
				SLua.LuaObject.checkType(l,2,out a2);
				string a3;
				SLua.LuaObject.checkType(l,3,out a3);
				int o = UIControlWrap.CreateGameObject(a1, a2, a3);
				SLua.LuaObject.pushValue(l,o);
				return 1;
			}
			// When neither signature matches, Lua receives this fixed message instead of a call
			// made with wrongly typed values.
			LuaInterface.LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// DestoryChildren_s passes two ints to UIControlWrap.DestoryChildren and returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DestoryChildren_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.DestoryChildren(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetParent_s forwards two ints and returns the int from UIControlWrap.GetParent as one
	/// result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetParent_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            int o = UIControlWrap.GetParent(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// DestroyGameObject_s forwards two ints and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DestroyGameObject_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.DestroyGameObject(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// DestroyGameObjectLater_s reads a float at position 3 and a Lua function at position 4. Both
	/// go to UIControlWrap.DestroyGameObjectLater, which decides when the function is used.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DestroyGameObjectLater_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            float a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            SLua.LuaFunction a4;
            // checkType gives C# an SLua.LuaFunction object for the Lua function, which
            // UIControlWrap can keep after this call has returned and its stack is gone.
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.DestroyGameObjectLater(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// CoroutineDestoryGameObjectLater_s reads the same four arguments as DestroyGameObjectLater_s
	/// but returns the IEnumerator that UIControlWrap gives back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int CoroutineDestoryGameObjectLater_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            float a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            SLua.LuaFunction a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            // This wrapper only pushes the enumerator back to Lua; it neither starts nor steps it,
            // so driving it is up to the caller.
            System.Collections.IEnumerator o = UIControlWrap.CoroutineDestoryGameObjectLater(a1, a2, a3, a4);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetParent_s reads three ints and returns UIControlWrap.SetParent's int as its one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetParent_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            int a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            int o = UIControlWrap.SetParent(a1, a2, a3);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetParentFromAnotherWindow_s takes two ints and returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetParentFromAnotherWindow_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.SetParentFromAnotherWindow(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetWorldPosistionN_s reads an int and a string and returns the Vector3 from
	/// UIControlWrap.GetWorldPosistionN as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetWorldPosistionN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 o = UIControlWrap.GetWorldPosistionN(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetWorldPosistion_s is the two-int form and returns a Vector3 in the same way.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetWorldPosistion_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 o = UIControlWrap.GetWorldPosistion(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetPositionN_s reads an int and a string and pushes back the Vector3
	/// UIControlWrap.GetPositionN returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetPositionN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 o = UIControlWrap.GetPositionN(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetPosition_s takes two ints and returns one Vector3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetPosition_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 o = UIControlWrap.GetPosition(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// TransformBinder_s reads four ints in order and returns nothing. All four are plain
	/// positional ints, so arguments swapped in Lua are passed on without any check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int TransformBinder_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            int a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            int a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.TransformBinder(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetWorldPositionN_s reads a Vector3 from position 3 through SLua's conversion and passes it
	/// to UIControlWrap.SetWorldPositionN; no result is returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetWorldPositionN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetWorldPositionN(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetWorldPosition_s is the two-int form of SetWorldPositionN_s and likewise returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetWorldPosition_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetWorldPosition(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetWorldPositionXYN_s takes two floats at positions 3 and 4 in place of a Vector3. Lua
	/// numbers are narrowed to float, so 0.1 arrives as the nearest float, about 0.100000001.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetWorldPositionXYN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            float a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            float a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.SetWorldPositionXYN(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetWorldPositionXY_s reads two ints and two floats and forwards them in the same order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetWorldPositionXY_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            float a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            float a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.SetWorldPositionXY(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// WorldToLocalVectorN_s reads a Vector3 at position 3 and returns the Vector3
	/// UIControlWrap.WorldToLocalVectorN computes, so one value goes back to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int WorldToLocalVectorN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UnityEngine.Vector3 o = UIControlWrap.WorldToLocalVectorN(a1, a2, a3);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// WorldToLocalVector_s is the two-int form and also returns one Vector3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int WorldToLocalVector_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UnityEngine.Vector3 o = UIControlWrap.WorldToLocalVector(a1, a2, a3);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetPositionN_s reads an int, a string and a Vector3 and returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetPositionN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetPositionN(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetPosition_s reads two ints and a Vector3 and returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetPosition_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetPosition(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetPositionIndexN_s reads an int at position 3 and a float at position 4 after the int and
	/// string, and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetPositionIndexN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            int a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            float a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.SetPositionIndexN(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetPositionIndex_s has the same layout with an int at position 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetPositionIndex_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            int a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            float a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.SetPositionIndex(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// MovePosition_s reads two ints and a Vector3 and returns nothing. It has no N form here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int MovePosition_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.MovePosition(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// MovePositionIndex_s reads two ints, then an int and a float, and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int MovePositionIndex_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            int a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            float a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.MovePositionIndex(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetPositionScalarN_s reads three floats at positions 3 to 5. With five arguments it is as
	/// wide as any wrapper in this class.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetPositionScalarN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            float a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            float a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            float a5;
            SLua.LuaObject.checkType(l, 5, out a5);
            UIControlWrap.SetPositionScalarN(a1, a2, a3, a4, a5);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetPositionScalar_s reads two ints then three floats; each float is narrowed from a Lua
	/// number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetPositionScalar_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            float a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            float a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            float a5;
            SLua.LuaObject.checkType(l, 5, out a5);
            UIControlWrap.SetPositionScalar(a1, a2, a3, a4, a5);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetScaleN_s reads an int and a string and returns one Vector3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetScaleN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 o = UIControlWrap.GetScaleN(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetScale_s takes two ints and returns one Vector3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetScale_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 o = UIControlWrap.GetScale(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetScaleN_s reads a Vector3 at position 3 and returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetScaleN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetScaleN(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetScale_s is the two-int form of SetScaleN_s.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetScale_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetScale(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetScaleScalarN_s reads three floats at positions 3 to 5 and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetScaleScalarN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            float a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            float a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            float a5;
            SLua.LuaObject.checkType(l, 5, out a5);
            UIControlWrap.SetScaleScalarN(a1, a2, a3, a4, a5);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetScaleScalar_s reads two ints and three floats and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetScaleScalar_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            float a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            float a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            float a5;
            SLua.LuaObject.checkType(l, 5, out a5);
            UIControlWrap.SetScaleScalar(a1, a2, a3, a4, a5);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetRotationN_s returns the Quaternion from UIControlWrap.GetRotationN as a single value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetRotationN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Quaternion o = UIControlWrap.GetRotationN(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetRotation_s takes two ints and returns one Quaternion.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetRotation_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Quaternion o = UIControlWrap.GetRotation(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetRotationN_s reads a Quaternion at position 3, converted by SLua, and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetRotationN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Quaternion a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetRotationN(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetRotation_s is the two-int form and also takes a Quaternion.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetRotation_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Quaternion a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetRotation(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetRotationEuler_s takes two ints and returns a Vector3, not a Quaternion. It has no N form
	/// here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetRotationEuler_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 o = UIControlWrap.GetRotationEuler(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetRotationEuler_s reads a Vector3 at position 3 and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetRotationEuler_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetRotationEuler(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// InverseTransformPoint_s reads a Vector3 at position 3 and returns the Vector3
	/// UIControlWrap.InverseTransformPoint gives back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int InverseTransformPoint_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3 a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UnityEngine.Vector3 o = UIControlWrap.InverseTransformPoint(a1, a2, a3);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// HasChildWithName_s reads its string at position 3, after two ints, and returns one bool.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int HasChildWithName_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            string a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            bool o = UIControlWrap.HasChildWithName(a1, a2, a3);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetChildrenNames_s pushes the whole string array as one value, so Lua sees a single result
	/// however many names it holds.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetChildrenNames_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            string[] o = UIControlWrap.GetChildrenNames(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetChildrenByName_s reads two ints and a string and returns one int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetChildrenByName_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            string a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            int o = UIControlWrap.GetChildrenByName(a1, a2, a3);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetDepthN_s reads an int at position 3 after the int and string, and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetDepthN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            int a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetDepthN(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetDepth_s reads three ints and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetDepth_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            int a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetDepth(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetAlphaN_s reads a float at position 3 and returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetAlphaN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            float a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetAlphaN(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetAlpha_s is the two-int form of SetAlphaN_s.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetAlpha_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            float a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetAlpha(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetAlphaN_s returns the float from UIControlWrap.GetAlphaN as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetAlphaN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            float o = UIControlWrap.GetAlphaN(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetAlpha_s takes two ints and returns one float.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetAlpha_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            float o = UIControlWrap.GetAlpha(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// BindLuaBehavourN_s reads a Lua table at position 3 as an SLua.LuaTable and a string at
	/// position 4, then forwards all four.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int BindLuaBehavourN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaTable a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            string a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.BindLuaBehavourN(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// BindLuaBehavour_s has the same table and string arguments after two ints.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int BindLuaBehavour_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaTable a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            string a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.BindLuaBehavour(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// BindBehavourN_s reads strings at positions 2 and 3 after the int, and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int BindBehavourN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            string a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.BindBehavourN(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// BindBehavour_s reads two ints and a string and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int BindBehavour_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            string a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.BindBehavour(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetComponentEnabledN_s reads a string at position 3 and a bool at position 4, then forwards
	/// all four and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetComponentEnabledN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            string a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            bool a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.SetComponentEnabledN(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetComponentEnabled_s has the same layout with an int at position 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetComponentEnabled_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            string a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            bool a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.SetComponentEnabled(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetFunction_Update_s reads two ints and a Lua function. The function is handed to
	/// UIControlWrap as an SLua.LuaFunction, so C# can keep it past this call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetFunction_Update_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetFunction_Update(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetFunction_LateUpdate_s has the same signature as SetFunction_Update_s and forwards to
	/// UIControlWrap.SetFunction_LateUpdate.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetFunction_LateUpdate_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetFunction_LateUpdate(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetFunction_FixedUpdate_s has that signature as well and returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetFunction_FixedUpdate_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.SetFunction_FixedUpdate(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// CreateActionChainN_s returns the ActionChain object from UIControlWrap.CreateActionChainN,
	/// pushed as one value Lua can hold.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int CreateActionChainN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            ActionChain o = UIControlWrap.CreateActionChainN(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// CreateActionChain_s takes two ints and returns one ActionChain.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int CreateActionChain_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            ActionChain o = UIControlWrap.CreateActionChain(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// AddOnHover_s reads two ints and a Lua function and returns nothing. ClearOnHover_s below
	/// takes the same two ints and no function.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddOnHover_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.AddOnHover(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// ClearOnHover_s forwards two ints to UIControlWrap.ClearOnHover.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ClearOnHover_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.ClearOnHover(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// AddOnPressN_s is the only event-adding wrapper here with an N form; it reads a string at
	/// position 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddOnPressN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.AddOnPressN(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// AddOnPress_s reads two ints and a Lua function and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddOnPress_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.AddOnPress(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// ClearOnPress_s takes only the two ints; there is no N form of it here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ClearOnPress_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.ClearOnPress(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// AddOnPressing_s reads two ints and a Lua function; ClearOnPressing_s below pairs with it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddOnPressing_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.AddOnPressing(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// ClearOnPressing_s forwards two ints and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ClearOnPressing_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.ClearOnPressing(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// AddOnClick_s reads two ints and a Lua function and returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddOnClick_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.AddOnClick(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// ClearOnClick_s forwards the same two ints that AddOnClick_s takes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ClearOnClick_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.ClearOnClick(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// AddOnDoubleClick_s reads two ints and a Lua function.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddOnDoubleClick_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.AddOnDoubleClick(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// ClearOnDoubleClick_s forwards two ints and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ClearOnDoubleClick_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.ClearOnDoubleClick(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// AddOnSelect_s reads two ints and a Lua function.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddOnSelect_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.AddOnSelect(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// ClearOnSelect_s forwards two ints and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ClearOnSelect_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.ClearOnSelect(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// AddOnDrag_s reads two ints and a Lua function.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddOnDrag_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.AddOnDrag(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// ClearOnDrag_s forwards two ints and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ClearOnDrag_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.ClearOnDrag(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// AddOnDragHover_s reads two ints and a Lua function.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddOnDragHover_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.AddOnDragHover(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// ClearOnDragHover_s forwards two ints and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ClearOnDragHover_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.ClearOnDragHover(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// AddOnSwipe_s reads two Lua functions, at positions 3 and 4, and passes both in that order.
	/// Swapping them in Lua swaps which callback UIControlWrap gets in each parameter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddOnSwipe_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            SLua.LuaFunction a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.AddOnSwipe(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// AddOnSwipeVertical_s has the same two-callback layout as AddOnSwipe_s.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AddOnSwipeVertical_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            SLua.LuaFunction a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            SLua.LuaFunction a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.AddOnSwipeVertical(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// MoveTopMostN_s reads an int at position 3 after the int and string, and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int MoveTopMostN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            int a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.MoveTopMostN(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// MoveTopMost_s reads three ints and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int MoveTopMost_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            int a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.MoveTopMost(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// MoveToUnderTopmost_s reads three ints and returns nothing. It has no N form here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int MoveToUnderTopmost_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            int a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UIControlWrap.MoveToUnderTopmost(a1, a2, a3);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// MoveToFrontN_s reads an int and a string and returns no values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int MoveToFrontN_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.MoveToFrontN(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// MoveToFront_s is the two-int form of MoveToFrontN_s.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int MoveToFront_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.MoveToFront(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// MoveToBottom_s has no N partner. It chooses between two UIControlWrap.MoveToBottom overloads
	/// at run time by the type of argument 2, as CreateGameObject_s does.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int MoveToBottom_s(System.IntPtr l) {
		try
        {
            int argc = LuaInterface.LuaDLL.lua_gettop(l);

			// The (int, string) signature is tested first, so MoveToBottom(3, "Bar") takes this
			// branch.
			if(SLua.LuaObject.matchType(l,argc,1,typeof(int),typeof(string))){
				int a1;
				SLua.LuaObject.checkType(l,1,out a1);
				string a2;
				SLua.LuaObject.checkType(l,2,out a2);
				UIControlWrap.MoveToBottom(a1, a2);
				return 0;
			}
			else if(SLua.LuaObject.matchType(l,argc,1,typeof(int),typeof(int))){
				int a1;
				SLua.LuaObject.checkType(l,1,out a1);
				int a2;
				SLua.LuaObject.checkType(l,2,out a2);
				UIControlWrap.MoveToBottom(a1, a2);
				return 0;
			}
			// An argument list that fits neither signature gets this fixed error, and no overload
			// is called.
			LuaInterface.LuaDLL.luaL_error(l, "No matched override function to call");
			return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// AutoDepthChild_s forwards two ints and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int AutoDepthChild_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UIControlWrap.AutoDepthChild(a1, a2);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// GetLocalCorners_s pushes the whole Vector3 array as one value, so the result count stays 1
	/// however many corners it holds.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetLocalCorners_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector3[] o = UIControlWrap.GetLocalCorners(a1, a2);
            SLua.LuaObject.pushValue(l,o);
			return 1;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }


	/// <summary>
	/// SetMaterialParameterVector4_s reads a string at position 3 and a Vector4 at position 4, then
	/// forwards all four and returns nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int SetMaterialParameterVector4_s(System.IntPtr l) {
		try
        {
            int a1;
            SLua.LuaObject.checkType(l, 1, out a1);
            int a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            string a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UnityEngine.Vector4 a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            UIControlWrap.SetMaterialParameterVector4(a1, a2, a3, a4);
            return 0;
		}
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(l, e.ToString());
            return 0;
		}
    }

	/// <summary>
	/// reg publishes the wrappers to Lua. It is the only non-callback method here and takes the Lua
	/// state to register into.
	/// </summary>
	public static void reg(System.IntPtr l) {
		// getTypeTable opens the table named "UIControlWrap"; each addMember that follows adds to
		// it, so this call has to come first.
		SLua.LuaObject.getTypeTable(l,"UIControlWrap");
		// Each addMember hands over one wrapper delegate; the additions follow the order the
		// wrappers are defined in.
		SLua.LuaObject.addMember(l,GetRootSize_s);
		SLua.LuaObject.addMember(l,GetRootScale_s);
		SLua.LuaObject.addMember(l,SetGameObjectName_s);
		SLua.LuaObject.addMember(l,SetActiveN_s);
		SLua.LuaObject.addMember(l,SetActive_s);
		SLua.LuaObject.addMember(l,IsActiveN_s);
		SLua.LuaObject.addMember(l,IsActive_s);
		SLua.LuaObject.addMember(l,CreateGameObject_s);
		SLua.LuaObject.addMember(l,DestoryChildren_s);
		SLua.LuaObject.addMember(l,GetParent_s);
		SLua.LuaObject.addMember(l,DestroyGameObject_s);
		SLua.LuaObject.addMember(l,DestroyGameObjectLater_s);
		SLua.LuaObject.addMember(l,CoroutineDestoryGameObjectLater_s);
		SLua.LuaObject.addMember(l,SetParent_s);
		SLua.LuaObject.addMember(l,SetParentFromAnotherWindow_s);
		SLua.LuaObject.addMember(l,GetWorldPosistionN_s);
		SLua.LuaObject.addMember(l,GetWorldPosistion_s);
		SLua.LuaObject.addMember(l,GetPositionN_s);
		SLua.LuaObject.addMember(l,GetPosition_s);
		SLua.LuaObject.addMember(l,TransformBinder_s);
		SLua.LuaObject.addMember(l,SetWorldPositionN_s);
		SLua.LuaObject.addMember(l,SetWorldPosition_s);
		SLua.LuaObject.addMember(l,SetWorldPositionXYN_s);
		SLua.LuaObject.addMember(l,SetWorldPositionXY_s);
		SLua.LuaObject.addMember(l,WorldToLocalVectorN_s);
		SLua.LuaObject.addMember(l,WorldToLocalVector_s);
		SLua.LuaObject.addMember(l,SetPositionN_s);
		SLua.LuaObject.addMember(l,SetPosition_s);
		SLua.LuaObject.addMember(l,SetPositionIndexN_s);
		SLua.LuaObject.addMember(l,SetPositionIndex_s);
		SLua.LuaObject.addMember(l,MovePosition_s);
		SLua.LuaObject.addMember(l,MovePositionIndex_s);
		SLua.LuaObject.addMember(l,SetPositionScalarN_s);
		SLua.LuaObject.addMember(l,SetPositionScalar_s);
		SLua.LuaObject.addMember(l,GetScaleN_s);
		SLua.LuaObject.addMember(l,GetScale_s);
		SLua.LuaObject.addMember(l,SetScaleN_s);
		SLua.LuaObject.addMember(l,SetScale_s);
		SLua.LuaObject.addMember(l,SetScaleScalarN_s);
		SLua.LuaObject.addMember(l,SetScaleScalar_s);
		SLua.LuaObject.addMember(l,GetRotationN_s);
		SLua.LuaObject.addMember(l,GetRotation_s);
		SLua.LuaObject.addMember(l,SetRotationN_s);
		SLua.LuaObject.addMember(l,SetRotation_s);
		SLua.LuaObject.addMember(l,GetRotationEuler_s);
		SLua.LuaObject.addMember(l,SetRotationEuler_s);
		SLua.LuaObject.addMember(l,InverseTransformPoint_s);
		SLua.LuaObject.addMember(l,HasChildWithName_s);
		SLua.LuaObject.addMember(l,GetChildrenNames_s);
		SLua.LuaObject.addMember(l,GetChildrenByName_s);
		SLua.LuaObject.addMember(l,SetDepthN_s);
		SLua.LuaObject.addMember(l,SetDepth_s);
		SLua.LuaObject.addMember(l,SetAlphaN_s);
		SLua.LuaObject.addMember(l,SetAlpha_s);
		SLua.LuaObject.addMember(l,GetAlphaN_s);
		SLua.LuaObject.addMember(l,GetAlpha_s);
		SLua.LuaObject.addMember(l,BindLuaBehavourN_s);
		SLua.LuaObject.addMember(l,BindLuaBehavour_s);
		SLua.LuaObject.addMember(l,BindBehavourN_s);
		SLua.LuaObject.addMember(l,BindBehavour_s);
		SLua.LuaObject.addMember(l,SetComponentEnabledN_s);
		SLua.LuaObject.addMember(l,SetComponentEnabled_s);
		SLua.LuaObject.addMember(l,SetFunction_Update_s);
		SLua.LuaObject.addMember(l,SetFunction_LateUpdate_s);
		SLua.LuaObject.addMember(l,SetFunction_FixedUpdate_s);
		SLua.LuaObject.addMember(l,CreateActionChainN_s);
		SLua.LuaObject.addMember(l,CreateActionChain_s);
		SLua.LuaObject.addMember(l,AddOnHover_s);
		SLua.LuaObject.addMember(l,ClearOnHover_s);
		SLua.LuaObject.addMember(l,AddOnPressN_s);
		SLua.LuaObject.addMember(l,AddOnPress_s);
		SLua.LuaObject.addMember(l,ClearOnPress_s);
		SLua.LuaObject.addMember(l,AddOnPressing_s);
		SLua.LuaObject.addMember(l,ClearOnPressing_s);
		SLua.LuaObject.addMember(l,AddOnClick_s);
		SLua.LuaObject.addMember(l,ClearOnClick_s);
		SLua.LuaObject.addMember(l,AddOnDoubleClick_s);
		SLua.LuaObject.addMember(l,ClearOnDoubleClick_s);
		SLua.LuaObject.addMember(l,AddOnSelect_s);
		SLua.LuaObject.addMember(l,ClearOnSelect_s);
		SLua.LuaObject.addMember(l,AddOnDrag_s);
		SLua.LuaObject.addMember(l,ClearOnDrag_s);
		SLua.LuaObject.addMember(l,AddOnDragHover_s);
		SLua.LuaObject.addMember(l,ClearOnDragHover_s);
		SLua.LuaObject.addMember(l,AddOnSwipe_s);
		SLua.LuaObject.addMember(l,AddOnSwipeVertical_s);
		SLua.LuaObject.addMember(l,MoveTopMostN_s);
		SLua.LuaObject.addMember(l,MoveTopMost_s);
		SLua.LuaObject.addMember(l,MoveToUnderTopmost_s);
		SLua.LuaObject.addMember(l,MoveToFrontN_s);
		SLua.LuaObject.addMember(l,MoveToFront_s);
		SLua.LuaObject.addMember(l,MoveToBottom_s);
		SLua.LuaObject.addMember(l,AutoDepthChild_s);
		SLua.LuaObject.addMember(l,GetLocalCorners_s);
		SLua.LuaObject.addMember(l,SetMaterialParameterVector4_s);
		// createTypeMetatable closes the table with no parent type, tied to UIControlWrap. It
		// comes after every addMember, so all the functions are already in the table when it is
		// finished.
		SLua.LuaObject.createTypeMetatable(l,null, typeof(UIControlWrap));
	}
}
