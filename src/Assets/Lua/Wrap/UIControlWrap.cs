/*
 * Exposes static operations that let Lua scripts create, destroy, move, query and wire up UI
 * GameObjects, each addressed by an integer window handle plus an integer control handle. The "N"
 * overloads turn a string key into a control handle with GameWindowWrap.GetControlByKey and then
 * delegate to the handle version. Most methods resolve the object with
 * GameWindow.GetWindowControl. When the window or control is not found they return silently or
 * with a fallback value such as -1, a zero vector, false, null or the identity rotation. Creation
 * and lookup methods register objects with the window through AddObject and return the handle, and
 * destroy methods unregister through RemoveObject before deactivating the object. Touch callbacks
 * are appended to TouchEventListener delegates, and the Clear methods drop every handler on a
 * delegate at once.
 */
using UnityEngine;
using System.Collections;
using System;
using SLua;
using LuaInterface;

/// <summary>
/// Every member is static. The class is only a namespace of calls for Lua and holds no per-instance
/// state.
/// </summary>
[CustomLuaClass]
public class UIControlWrap
{
	/// <summary>
	/// The protected constructor stops callers outside a derived class from creating an instance of
	/// a class that has nothing but static members.
	/// </summary>
	protected UIControlWrap()
	{
	}

	/// <summary>
	/// Cached UI root width in root pixels. Zero means "not computed yet", so the first GetRootSize
	/// call computes both cached fields.
	/// </summary>
	static int _RootWidth = 0;
    /// <summary>
    /// Cached UI root height. It is only meaningful once _RootWidth is non-zero, because both are
    /// filled in the same step.
    /// </summary>
    static int _RootHeight;

	/// <summary>
	/// Raw Lua C function: it pushes its results onto the Lua stack itself, and the return value is
	/// the number of results pushed. The size is computed once and then reused, so later screen or
	/// root changes are not picked up. If the computed width is 0, for example because activeHeight
	/// is 0, the sentinel stays 0 and the computation runs again on every call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    public static int GetRootSize(System.IntPtr l)
    {
		if (_RootWidth == 0){
			_RootHeight = AppMain.Instance.UIRoot.activeHeight;
			var screenSize = NGUITools.screenSize;
			// Width is derived from the root's fixed height and the screen's aspect ratio. For
			// example, activeHeight 720 on a 1920x1080 screen gives a ratio of about 1.7778 and a
			// width of 1280.
			float screenRatio = screenSize.x / screenSize.y;
			// The int cast truncates toward zero, so a fractional width such as 1279.9 becomes
			// 1279.
			_RootWidth = (int)(_RootHeight * screenRatio);

		}
		
		// Push order defines the Lua return order: Lua receives width first and height second, as
		// in "local w, h = GetRootSize()".
		LuaDLL.lua_pushinteger(l, _RootWidth);
		LuaDLL.lua_pushinteger(l, _RootHeight);
        // Tells the Lua runtime that exactly two values were pushed.
        return 2;
    }
    /// <summary>
    /// Returns Vector3.zero instead of a scale when AppMain has no UIRoot. A zero result therefore
    /// means "no root" rather than a real scale.
    /// </summary>
    public static Vector3 GetRootScale()
    {
        var root = AppMain.Instance.UIRoot;
        if (root == null){
            return Vector3.zero;
        }
        
        return root.transform.localScale;
    }
	
    /// <summary>
    /// Renames the control's GameObject and ignores unknown handles. The new name is what
    /// HasChildWithName and GetChildrenByName later compare against.
    /// </summary>
    public static void SetGameObjectName( int wndHandle, int ctrlHandle , string name)  
	{
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( result == null )
		{
			return;
		}
		
		result.name = name;
	}

	/// <summary>
	/// Same pattern as every N overload: the string key is resolved within the same window, and the
	/// result goes straight to the handle overload, which handles the not-found case.
	/// </summary>
	public static void SetActiveN(int wndHandle, string ctrlName, bool active ) 
    {
        SetActive(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), active);
    }
	/// <summary>
	/// Works on activeSelf, the object's own flag. A control under an inactive parent can therefore
	/// be switched "on" here and still stay invisible.
	/// </summary>
	public static void SetActive( int wndHandle, int ctrlHandle, bool active ) 
	{
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( result == null )
		{
			return;
		}
        // The early return skips calling GameObject.SetActive when the state already matches, so
        // an object already in the requested state is left alone.
        if (result.activeSelf == active){
            return;
        }
		if( result.activeSelf != active )
		{
			result.SetActive( active );
		}
	}
	public static bool IsActiveN(int wndHandle, string ctrlName) 
	{
		return IsActive(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName));
	}
	/// <summary>
	/// Returns false both for an unknown handle and for an inactive control, so callers cannot tell
	/// the two apart. The value is activeSelf, so an inactive parent does not make this false.
	/// </summary>
	public static bool IsActive(int wndHandle , int ctrlHandle )
	{
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( result == null )
		{
			return false;
		}
		
		return result.activeSelf;
	}
    

    /// <summary>
    /// String-key overload: the parent is looked up by key, and the object is created under it
    /// through the handle overload.
    /// </summary>
    public static int CreateGameObject(int wndHandle, string parent, string goName = null)
    {
        var parentHandle = GameWindowWrap.GetControlByKey(wndHandle, parent);
        return CreateGameObject(wndHandle, parentHandle, goName);
    }
    /// <summary>
    /// Creates an empty GameObject under the given control and returns the new handle from the
    /// window, or -1 when the parent cannot be resolved.
    /// </summary>
    public static int CreateGameObject( int wndHandle, int parentHandle , string goName = null)
    {
        GameObject parent = GameWindow.GetWindowControl(wndHandle, parentHandle);
        if (parent == null)
        {
            return -1;
        }

        // With no name given, a time-based name is generated. For example, a call 12.5 seconds
        // after start produces "GO_12.5".
        goName = goName??("GO_" + Time.realtimeSinceStartup);
		
		GameObject result = new GameObject(goName);
		Transform trans = result.transform;
        // Assigning transform.parent keeps the world transform. The two lines after it reset local
        // scale and position so the object sits at the parent's origin at unit scale. Local
        // rotation is not reset here, unlike SetParent.
        trans.parent = parent.transform;
		trans.localScale = Vector3.one;
        trans.localPosition = Vector3.zero;
		
        GameWindow window = GameWindow.GetGameWindow(wndHandle);
        // Registering with the window is what makes the object addressable by the returned handle
        // from Lua.
        return window.AddObject(result);
	}

    /// <summary>
    /// Removes every direct child of the control. Each child is unregistered from the window first,
    /// so its handle stops resolving, then hidden, then destroyed.
    /// </summary>
    public static void DestoryChildren(int wndHandle, int ctrlHandle)
    {
        GameWindow window = GameWindow.GetGameWindow(wndHandle);
        if (window == null){
            return;
        }
		
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		if( result == null )
		{
			return;
		}

        Transform trans = result.transform;
        int numChildren = trans.childCount;

        // Iterates from the last child down to index 0. If a destroy call detaches a child at
        // once, the indexes of the children not yet visited stay valid.
        for (int i = numChildren - 1; i >= 0; i--)
        {
            GameObject child = trans.GetChild(i).gameObject;
            window.RemoveObject(child);
            // Deactivating first hides the child immediately, whenever Util.DestroyGameObject
            // actually releases it.
            child.SetActive(false);
            Util.DestroyGameObject( child );
        }
    }
	
	
	/// <summary>
	/// Returns the handle of the control's transform parent, or -1 if the control is unknown or has
	/// no parent. The handle comes from the window's GetObjectHandle for the parent GameObject.
	/// </summary>
	public static int GetParent( int wndHandle , int ctrlHandle )
	{
		GameObject go = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		if( go == null )
		{
			return -1;
		}
		
		Transform parent = go.transform.parent;
		if( parent == null )
		{
			return -1;
		}
		
		GameWindow window = GameWindow.GetGameWindow(wndHandle);
		return window.GetObjectHandle( parent.gameObject );
	}
	

	
	/// <summary>
	/// Hidden from Lua because the component type is a generic argument. C# callers use it to
	/// create a child that already carries a component of type ComopnentT. It returns -1 when the
	/// window is missing, 0 when the parent handle does not resolve, and otherwise the new handle.
	/// </summary>
	[DoNotToLua]
    public static int CreateAsChild<ComopnentT>( int wndHandle , int parentHandle, string ctrlName )
	{
		GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
		if (wnd == null){
			return -1;
		}
		// A parent handle of 0 means the window's own root object, so the window handle itself is
		// used.
		if (parentHandle == 0) {
			parentHandle = wndHandle;
		}
		// GameWindow.GetObject is used here instead of GetWindowControl, so the parent is looked
		// up by handle alone.
		GameObject parentGo = GameWindow.GetObject(parentHandle);
		if (parentGo != null){
			GameObject result = new GameObject(ctrlName);
			result.transform.parent = parentGo.transform;
			
			Transform trans = result.transform;
			trans.localScale = Vector3.one;
			trans.localPosition = Vector3.zero;
			
			result.AddComponent( typeof(ComopnentT));
			// Copying the parent's layer keeps the child on the same layer as the parent.
			result.layer = parentGo.layer;

            // Marks the window panel's render IDs dirty after adding a component, before the
            // object is registered.
            wnd.Panel.OnRenderIDDirty(0);

			return wnd.AddObject( result );
		}
	
		return 0;
	}

    /// <summary>
    /// Unregisters by handle and destroys the returned object. An unknown window or handle does
    /// nothing, so calling this twice with the same handle is harmless.
    /// </summary>
    public static void DestroyGameObject(int wndHandle, int goHandle)
    {
        GameWindow wnd = GameWindow.GetGameWindow(wndHandle);
        if (wnd == null)
        {
            return;
        }
        GameObject go = wnd.RemoveObject(goHandle);
        if (go != null)
        {
            go.SetActive(false);
            Util.DestroyGameObject(go);
        }
    }
    /// <summary>
    /// The coroutine runs on AppMain.Instance rather than on the target object, so the wait does
    /// not depend on the target staying active.
    /// </summary>
    public static void DestroyGameObjectLater(int wndHandle, int goHandle, float delay, LuaFunction completionFunc)
    {
        AppMain.Instance.StartCoroutine(CoroutineDestoryGameObjectLater(wndHandle, goHandle, delay, completionFunc)); 
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so the delay stretches with Time.timeScale, and at a time
    /// scale of 0 the destroy does not happen. The completion callback runs after DestroyGameObject
    /// even if the handle had already been removed.
    /// </summary>
    public static IEnumerator CoroutineDestoryGameObjectLater(int wndHandle, int goHandle, float delay, LuaFunction  completionFunc)
    {
        yield return new WaitForSeconds(delay);
        DestroyGameObject(wndHandle, goHandle);
        if (completionFunc != null){
            completionFunc.call();
        }
    }
	
	
	/// <summary>
	/// Reparents a control and returns its handle, or -1 when either object cannot be resolved. A 0
	/// for either handle stands for the window root, so passing ctrlHandle 0 returns wndHandle.
	/// </summary>
	public static int SetParent( int wndHandle, int ctrlHandle , int newParentCtrlHandle  )
	{
        if (ctrlHandle == 0) {
            ctrlHandle = wndHandle;
        }
        if (newParentCtrlHandle == 0) {
            newParentCtrlHandle = wndHandle;
        }
		GameObject ctrl = GameWindow.GetObject( ctrlHandle );
		if( ctrl == null )
        {
            return -1;
        }
		GameObject parent = GameWindow.GetObject( newParentCtrlHandle );
		if( parent == null )
			return -1;

		// After reparenting, local position, scale and rotation are reset so the control sits at
		// the new parent's origin, unscaled and unrotated.
		ctrl.transform.parent =  parent.transform;
		ctrl.transform.localPosition = Vector3.zero;
		ctrl.transform.localScale = Vector3.one;
		ctrl.transform.localRotation = Quaternion.identity;
		
		// A UIRect is told its parent changed so it can refresh any state that depends on the
		// parent. Controls without a UIRect skip this step.
		UIRect rect = ctrl.GetComponent<UIRect>();
		if( rect != null )
		{
			rect.ParentHasChanged();
		}

        return ctrlHandle;
	}
	
	/// <summary>
	/// Reparents across windows using global handles only, with no window handle and no
	/// 0-means-root substitution. If either handle fails to resolve, nothing happens and no result
	/// is returned.
	/// </summary>
	public static void SetParentFromAnotherWindow( int ctrlHandle, int newParentCtrlHandle  )
	{
		GameObject ctrl = GameWindow.GetObject( ctrlHandle );
		GameObject parent = GameWindow.GetObject( newParentCtrlHandle );
		if( ctrl != null )
		if( parent != null )
		{
			ctrl.transform.parent =  parent.transform;
			ctrl.transform.localPosition = Vector3.zero;
			ctrl.transform.localScale = Vector3.one;
			ctrl.transform.localRotation = Quaternion.identity;
		
			// Uses the Util helper on the transform rather than a single UIRect lookup.
			Util.SetUIRectParentHasChanged( ctrl.transform );
		}
	}
	
	
	
	public static Vector3 GetWorldPosistionN( int wndHandle , string ctrlName )
	{
		return GetWorldPosistion( wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName) );
	}	
	/// <summary>
	/// Returns the world-space position. Vector3.zero is returned for an unknown control, which
	/// cannot be told apart from a control actually at the world origin.
	/// </summary>
	public static Vector3 GetWorldPosistion( int wndHandle , int ctrlHandle  )
	{
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( result == null )
		{
			return Vector3.zero;
		}
		return result.transform.position;
	}	
	public static Vector3 GetPositionN( int wndHandle , string ctrlName )
	{
		return GetPosition(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName));
	}	
	/// <summary>
	/// Local-space position relative to the parent, with the same zero fallback as the world-space
	/// getter.
	/// </summary>
	public static Vector3 GetPosition( int wndHandle , int ctrlHandle  )
	{
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( result == null )
		{
			return Vector3.zero;
		}
		return result.transform.localPosition;
	}
	
	/// <summary>
	/// Binds a source control's existing TransformBinder to a target control, which may belong to a
	/// different window. Nothing happens unless both controls resolve and the source already has a
	/// TransformBinder, because no component is added here.
	/// </summary>
	public static void TransformBinder(int srcWndHandle, int srcCtrl, int targetWndHandle, int targetCtrl)
	{
		GameObject srcGo = GameWindow.GetWindowControl(srcWndHandle, srcCtrl);
		GameObject targetGo = GameWindow.GetWindowControl(targetWndHandle, targetCtrl);
		if( srcGo == null || targetGo == null || srcGo.GetComponent<TransformBinder>() == null )
		{
			return;
		}
		srcGo.GetComponent<TransformBinder>().Bind(targetGo);
	}
	
	public static void SetWorldPositionN(int wndHandle, string ctrlName, Vector3 pos)
	{
		SetWorldPosition(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), pos);
	}
	/// <summary>
	/// Sets the world-space position. Unity converts it into the local position from the current
	/// parent chain.
	/// </summary>
	public static void SetWorldPosition( int wndHandle , int ctrlHandle , Vector3 pos )
	{
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( result == null )
		{
			return;
		}
		
		result.transform.position = pos ;
	}

    public static void SetWorldPositionXYN(int wndHandle, string ctrlName, float x, float y)
    {
        SetWorldPositionXY(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), x, y);
    }
    /// <summary>
    /// Replaces only world x and y and keeps the current world z. For example, an object at (1, 2,
    /// 5) set to (3, 4) ends up at (3, 4, 5).
    /// </summary>
    public static void SetWorldPositionXY(int wndHandle, int ctrlHandle, float x, float y)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        var pos = result.transform.position;
        pos.x = x;
        pos.y = y;
        result.transform.position = pos;
    }

	public static Vector3 WorldToLocalVectorN(int wndHandle, string ctrlName, Vector3 pos)
	{
		return WorldToLocalVector(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), pos);
	}
	/// <summary>
	/// Converts a world-space direction or offset into the control's local space. MultiplyVector
	/// applies rotation and scale but ignores translation, so the control's world scale of 2 turns
	/// (10, 0, 0) into (5, 0, 0) wherever the control is. Use InverseTransformPoint to convert
	/// positions.
	/// </summary>
	public static Vector3 WorldToLocalVector(int wndHandle, int ctrlHandle, Vector3 pos)
	{
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		if (result == null)
		{
			return Vector3.zero;
		}
		return result.transform.worldToLocalMatrix.MultiplyVector(pos);
	}

    public static void SetPositionN(int wndHandle, string ctrlName, Vector3 pos)
    {
        SetPosition(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), pos);
    }
	public static void SetPosition( int wndHandle, int ctrlHandle, Vector3 pos )
	{
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( result == null )
		{
			return;
		}
		
        result.transform.localPosition = pos ;
	}

	public static void SetPositionIndexN(int wndHandle, string ctrlName, int index, float value)
	{
		SetPositionIndex(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), index, value);
	}
	/// <summary>
	/// Sets one local-position component, with index 0 for x, 1 for y and 2 for z. Any other index
	/// makes the Vector3 indexer throw.
	/// </summary>
	public static void SetPositionIndex(int wndHandle, int ctrlHandle, int index, float value)
	{
		GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

		if (result == null)
		{
			return;
		}
		// Transform.localPosition returns a copy, so the component is changed on the copy and the
		// whole vector is written back.
		var pos = result.transform.localPosition;
		pos[index] = value;
		result.transform.localPosition = pos;
	}

	/// <summary>
	/// Adds an offset in local space. For example, (10, 0, 0) moves the control 10 units along the
	/// parent's x axis.
	/// </summary>
	public static void MovePosition( int wndHandle, int ctrlHandle, Vector3 distance )
	{
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( result == null )
		{
			return;
		}
        var org = result.transform.localPosition;
		result.transform.localPosition = org + distance;
	}

    /// <summary>
    /// Adds to one local-position component using the same 0 to 2 index rule. For example, y = 10
    /// with index 1 and value -3 gives y = 7.
    /// </summary>
    public static void MovePositionIndex(int wndHandle, int ctrlHandle, int index, float value)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }
        var pos = result.transform.localPosition;
        pos[index] += value;
        result.transform.localPosition = pos;
    }

    public static void SetPositionScalarN(int wndHandle, string ctrlName, float x, float y, float z)
    {
        SetPositionScalar(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), x, y, z);
    }
    /// <summary>
    /// Replaces the whole local position from three separate floats, for callers that do not build
    /// a Vector3.
    /// </summary>
    public static void SetPositionScalar( int wndHandle , int ctrlHandle , float x, float y, float z )
    {
        GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( result == null )
		{
			return;
		}
		
        result.transform.localPosition = new Vector3(x, y , z);
    }
    public static Vector3 GetScaleN(int wndHandle, string ctrlName)
    {
        return GetScale(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName));
    }
    /// <summary>
    /// Local scale, or Vector3.zero for an unknown control, which cannot be told apart from a
    /// control really scaled to zero.
    /// </summary>
    public static Vector3 GetScale(int wndHandle, int ctrlHandle)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (result == null)
        {
            return Vector3.zero;
        }
        return result.transform.localScale;
    }
    public static void SetScaleN( int wndHandle , string ctrlName, Vector3 scale)
    {
        SetScale(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), scale);
    }
    /// <summary>
    /// Sets local scale only. World size still depends on the parents' scales.
    /// </summary>
    public static void SetScale( int wndHandle, int ctrlHandle, Vector3 scale )
    {
        GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
        if( result == null )
        {
            return;
        }
        result.transform.localScale = scale ;
    }

	
	public static void SetScaleScalarN(int wndHandle, string ctrlName, float x, float y, float z)
	{
		SetScaleScalar(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), x, y, z);
	}
    /// <summary>
    /// Same as SetScale, but built from three floats.
    /// </summary>
    public static void SetScaleScalar(int wndHandle, int ctrlHandle, float x, float y, float z)
    {
        GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( result == null )
		{
			return;
		}
		
        result.transform.localScale = new Vector3(x, y, z);
    }


    public static Quaternion GetRotationN(int wndHandle, string ctrlName)
    {
        return GetRotation(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName));
    }
    /// <summary>
    /// Local rotation, or the identity rotation for an unknown control, which looks the same as an
    /// unrotated control.
    /// </summary>
    public static Quaternion GetRotation(int wndHandle, int ctrlHandle)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (result == null)
        {
            return Quaternion.identity;
        }
        return result.transform.localRotation;
    }

    public static void SetRotationN(int wndHandle, string ctrlName, Quaternion rotation)
    {
        SetRotation(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), rotation);
    }
    public static void SetRotation( int wndHandle, int ctrlHandle, Quaternion rotation )
    {
        GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
        if( result == null )
        {
            return;
        }
        result.transform.localRotation = rotation ;
    }

	/// <summary>
	/// Unity normalizes eulerAngles to 0 to 360 degrees, so an angle set as -30 reads back as 330.
	/// Vector3.zero is returned for an unknown control.
	/// </summary>
	public static Vector3 GetRotationEuler(int wndHandle, int ctrlHandle)
	{
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		if( result == null )
		{
			return Vector3.zero;
		}
		return result.transform.localRotation.eulerAngles ;
	}

	/// <summary>
	/// Angles are in degrees and are converted with Quaternion.Euler into the local rotation.
	/// </summary>
	public static void SetRotationEuler(int wndHandle, int ctrlHandle, Vector3 euler)
	{
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		if( result == null )
		{
			return;
		}
		result.transform.localRotation = Quaternion.Euler(euler) ;
	}

	/// <summary>
	/// Converts a world point into the control's local space, with translation included. An unknown
	/// control returns the point unchanged, not zero, so the result always has a usable value.
	/// </summary>
	public static Vector3 InverseTransformPoint(int wndHandle, int ctrlHandle, Vector3 point)
	{
		GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
		if (result == null)
		{
			return point;
		}
		return result.transform.InverseTransformPoint(point);
	}

	/// <summary>
	/// Searches the control itself and all active descendants at any depth, because
	/// GetComponentsInChildren includes the root object. A child name equal to the control's own
	/// name therefore also returns true. Inactive descendants are skipped.
	/// </summary>
	public static bool HasChildWithName( int wndHandle , int ctrlHandle , string childName )
	{
		GameObject prefab = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
        
		if( prefab == null )
		{
			return false;
		}
		
		Transform[] children = prefab.GetComponentsInChildren<Transform>( false );
		
		foreach( Transform child in children )
		{
			if( child.name == childName )
			{
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Returns the names of direct children only, in sibling order, including inactive children. It
	/// returns null, never an empty array, both for an unknown control and for a control with no
	/// children.
	/// </summary>
	public static string[] GetChildrenNames( int wndHandle , int ctrlHandle  )
	{
		GameObject obj = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( obj == null )
			return null;
		Transform trans = obj.transform;
		
		int count = trans.childCount ;
		
		if( count == 0 )
		{
			return null;
		}
		
		string[] result = new string[ count ];
		
		for( int i = 0 ; i < count ; ++ i )
		{
			result[i] = trans.GetChild(i).name;
		}
					
		return result ;
	}

	/// <summary>
	/// Finds the first active object named exactly like the argument, searching the control itself
	/// and then its descendants. It registers that object with the window through AddObject and
	/// returns the resulting handle. It returns -1 when the window or control is missing or nothing
	/// matches.
	/// </summary>
	public static int GetChildrenByName( int wndHandle , int ctrlHandle , string name )
	{
		GameWindow window = GameWindow.GetGameWindow(wndHandle);
		GameObject obj = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( window == null || obj == null )
		{
			return -1;
		}
		
		Transform[] children = obj.GetComponentsInChildren<Transform>( false );
		
		
		foreach( Transform child in children )
		{
			if( child.name.Equals( name ) )
			{
				return window.AddObject( child.gameObject );
			}
		}
		return -1;
	}
	public static void SetDepthN(int wndHandle ,string ctrlName, int depth )
	{
		SetDepth(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), depth);
	}
	/// <summary>
	/// Needs a UIRect on the control, since the typed lookup returns null otherwise, and then the
	/// call does nothing.
	/// </summary>
	public static void SetDepth(int wndHandle , int ctrlHandle, int depth )
	{
		UIRect result = GameWindow.GetWindowControl<UIRect>( wndHandle, ctrlHandle );
		
		if( result == null )
		{
			return;
		}
		
		result.depth = depth ;
	}
    public static void SetAlphaN(int wndHandle, string ctrlName, float alpha)
    {
        SetAlpha(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), alpha);
    }
    /// <summary>
    /// Only writes alpha when it differs, so repeated calls with the same value skip the UIRect
    /// alpha setter.
    /// </summary>
    public static void SetAlpha(int wndHandle, int ctrlHandle, float alpha)
    {
        UIRect result = GameWindow.GetWindowControl<UIRect>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }
        if (result.alpha != alpha)
        {
            result.alpha = alpha;
        }
    }

    public static float GetAlphaN(int wndHandle, string ctrlName)
    {
        return GetAlpha(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName));
    }
    /// <summary>
    /// Returns 0 for an unknown control or one without a UIRect, which cannot be told apart from a
    /// fully transparent control.
    /// </summary>
    public static float GetAlpha(int wndHandle, int ctrlHandle)
    {
        UIRect result = GameWindow.GetWindowControl<UIRect>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return 0.0f;
        }

        return result.alpha;
    }


	public static void BindLuaBehavourN(int wndHandle, string ctrlName, LuaTable table, string clzName)
	{
		BindLuaBehavour(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), table, clzName);
	}
	/// <summary>
	/// Adds a new LuaBehaviour on every call and binds it to the given table and class name.
	/// Calling twice on the same control leaves two LuaBehaviour components.
	/// </summary>
	public static void BindLuaBehavour( int wndHandle, int ctrlHandle , LuaTable table, string clzName)
	{
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( result == null )
		{
			return;
		}
		
		LuaBehaviour lb =  result.AddComponent<LuaBehaviour>();
		lb.BindLuaClass(table, clzName);
	}

	public static void BindBehavourN(int wndHandle, string ctrlName, string componentTypee)
	{
		BindBehavour(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), componentTypee);
	}
    /// <summary>
    /// Adds a component by type name. System.Type.GetType finds plain names only in the calling
    /// assembly and mscorlib, so other types need an assembly-qualified name. An unresolved name
    /// adds nothing.
    /// </summary>
    public static void BindBehavour(int wndHandle, int ctrlHandle, string componentType)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        Type type = System.Type.GetType(componentType);
        if (type != null)
        {
            result.AddComponent(type);
        }
    }

    public static void SetComponentEnabledN(int wndHandle, string ctrlName, string componentType, bool value)
    {
        SetComponentEnabled(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), componentType, value);
    } 
    /// <summary>
    /// Finds the component by type name on the control and toggles its enabled flag.
    /// </summary>
    public static void SetComponentEnabled(int wndHandle, int ctrlHandle, string componentType, bool value)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }
        var component = result.GetComponent(componentType);
        if (component != null){
            // Behaviour, Collider and Collider2D each declare their own enabled property, so each
            // is cast separately. A component of any other kind is left unchanged.
            if (component is Behaviour){
                (component as Behaviour).enabled = value;
            } else if (component is Collider){
                (component as Collider).enabled = value;
            } else if (component is Collider2D){
                (component as Collider2D).enabled = value;
            }
        }
    
    }
	
    /// <summary>
    /// Assigns the Lua function, replacing any previous one rather than adding to it, unlike the
    /// touch Add methods. Update and LateUpdate share the same FrameUpdateFunction component on the
    /// object.
    /// </summary>
    public static void SetFunction_Update(int wndHandle, int ctrlHandle, LuaFunction callback)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (result == null)
        {
            return;
        }
        var component = ComponentUtil.GetComponent<FrameUpdateFunction>(result);
        component.UpdateFunc = callback;
    }
    /// <summary>
    /// Uses the same FrameUpdateFunction component as SetFunction_Update but sets its LateUpdate
    /// slot, so the two callbacks are independent of each other.
    /// </summary>
    public static void SetFunction_LateUpdate(int wndHandle, int ctrlHandle, LuaFunction callback)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (result == null)
        {
            return;
        }
        var component = ComponentUtil.GetComponent<FrameUpdateFunction>(result);
        component.LateUpdateFunc = callback;
    }
    /// <summary>
    /// Fixed-step callbacks use a separate FixedFrameUpdateFunction component, so they do not
    /// affect the Update or LateUpdate slots.
    /// </summary>
    public static void SetFunction_FixedUpdate(int wndHandle, int ctrlHandle, LuaFunction callback)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (result == null)
        {
            return;
        }
        var component = ComponentUtil.GetComponent<FixedFrameUpdateFunction>(result);
        component.UpdateFunc = callback;
    }
    public static ActionChain CreateActionChainN(int wndHandle, string ctrlName)
    {
        return CreateActionChain(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName));
    }
    /// <summary>
    /// Returns null for an unknown control. Otherwise it returns a new ActionChain built on the
    /// control's GameObject.
    /// </summary>
    public static ActionChain CreateActionChain(int wndHandle, int ctrlHandle)
    {
        GameObject go = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (go == null)
        {
            return null;
        }
        return ActionChain.Create(go);
    }
    /// <summary>
    /// Appends with +=, so each call adds one more handler and repeated calls run the Lua function
    /// once per registration. Lua receives (x, y, hover) without the GameObject.
    /// </summary>
    public static void AddOnHover(int wndHandle, int ctrlHandle, LuaFunction func)
	{
		GameObject result = GameWindow.GetWindowControl( wndHandle, ctrlHandle );
		
		if( result == null )
		{
			return; 
		}
		
        TouchEventListener.Get(result).onHover += (GameObject go, Vector2 pos, bool hover) => 
        {
            func.call(pos.x, pos.y, hover);
        };
	}
    /// <summary>
    /// Setting the delegate to null removes every hover handler on the listener, not just one. A
    /// control that never got a TouchEventListener is ignored.
    /// </summary>
    public static void ClearOnHover(int wndHandle, int ctrlHandle)
    {
        TouchEventListener result = GameWindow.GetWindowControl<TouchEventListener>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        result.onHover = null;
    }
	public static void AddOnPressN( int wndHandle, string ctrlName, LuaFunction func)
	{
		AddOnPress(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), func);
	}
    /// <summary>
    /// Appends a press handler. Lua receives (x, y, pressed), where pressed is the flag passed by
    /// the listener.
    /// </summary>
    public static void AddOnPress(int wndHandle, int ctrlHandle, LuaFunction func)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        TouchEventListener.Get(result).onPress += (GameObject go, Vector2 pos, bool pressed) => 
        {
            func.call(pos.x, pos.y, pressed);
        };
    }
	/// <summary>
	/// Drops every press handler at once, including ones added by other callers.
	/// </summary>
	public static void ClearOnPress(int wndHandle, int ctrlHandle)
    {
        TouchEventListener result = GameWindow.GetWindowControl<TouchEventListener>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        result.onPress = null;
    }
    /// <summary>
    /// The pressing handler passes no arguments to Lua.
    /// </summary>
    public static void AddOnPressing(int wndHandle, int ctrlHandle, LuaFunction func)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        TouchEventListener.Get(result).onPressing += (GameObject go) => 
        {
            func.call();
        };
    }
	
	/// <summary>
	/// Drops every pressing handler at once.
	/// </summary>
	public static void ClearOnPressing(int wndHandle, int ctrlHandle)
    {
        TouchEventListener result = GameWindow.GetWindowControl<TouchEventListener>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        result.onPressing = null;
    }
    /// <summary>
    /// Appends a click handler that receives (x, y).
    /// </summary>
    public static void AddOnClick(int wndHandle, int ctrlHandle, LuaFunction func)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        TouchEventListener.Get(result).onClick += (GameObject go, Vector2 pos) => 
        {
            func.call(pos.x, pos.y);
        };
    }
	
	/// <summary>
	/// Drops every click handler at once.
	/// </summary>
	public static void ClearOnClick(int wndHandle, int ctrlHandle)
    {
        TouchEventListener result = GameWindow.GetWindowControl<TouchEventListener>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        result.onClick = null;
    }
    
    /// <summary>
    /// Appends a double-click handler that receives (x, y).
    /// </summary>
    public static void AddOnDoubleClick(int wndHandle, int ctrlHandle, LuaFunction func)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        TouchEventListener.Get(result).onDoubleClick += (GameObject go, Vector2 pos) =>
        {
            func.call(pos.x, pos.y);
        };
    }
	
    /// <summary>
    /// Drops every double-click handler at once.
    /// </summary>
    public static void ClearOnDoubleClick(int wndHandle, int ctrlHandle)
    {
        TouchEventListener result = GameWindow.GetWindowControl<TouchEventListener>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        result.onDoubleClick = null;
    }
    /// <summary>
    /// Appends a select handler that receives (x, y, selected).
    /// </summary>
    public static void AddOnSelect(int wndHandle, int ctrlHandle, LuaFunction func)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        TouchEventListener.Get(result).onSelect += (GameObject go, Vector2 pos, bool selected) => 
        {
            func.call(pos.x, pos.y, selected);
        };
    }
	
	/// <summary>
	/// Drops every select handler at once.
	/// </summary>
	public static void ClearOnSelect(int wndHandle, int ctrlHandle)
    {
        TouchEventListener result = GameWindow.GetWindowControl<TouchEventListener>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        result.onSelect = null;
    }
    /// <summary>
    /// Lua receives four numbers: the position first, then the delta, as (x, y, dx, dy).
    /// </summary>
    public static void AddOnDrag(int wndHandle, int ctrlHandle, LuaFunction func)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        TouchEventListener.Get(result).onDrag += (GameObject go, Vector2 pos, Vector2 delta) => 
        {
            func.call(pos.x, pos.y, delta.x, delta.y);
        };
    }
	
	/// <summary>
	/// Drops every drag handler at once.
	/// </summary>
	public static void ClearOnDrag(int wndHandle, int ctrlHandle)
    {
        TouchEventListener result = GameWindow.GetWindowControl<TouchEventListener>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        result.onDrag = null;
    }
    
    /// <summary>
    /// Appends a drag-hover handler that receives (x, y).
    /// </summary>
    public static void AddOnDragHover(int wndHandle, int ctrlHandle, LuaFunction func)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        TouchEventListener.Get(result).onDragHover += (GameObject go, Vector2 pos) => 
        {
            func.call(pos.x, pos.y);
        };
    }
	
	/// <summary>
	/// Drops every drag-hover handler at once.
	/// </summary>
	public static void ClearOnDragHover(int wndHandle, int ctrlHandle)
    {
        TouchEventListener result = GameWindow.GetWindowControl<TouchEventListener>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        result.onDragHover = null;
    }
    /// <summary>
    /// Registers left and right swipe callbacks through a SwipeEventListener. Either Lua function
    /// may be null, because each wrapper checks before calling.
    /// </summary>
    public static void AddOnSwipe(int wndHandle, int ctrlHandle, LuaFunction onLeftFunc, LuaFunction onRightFunc)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        SwipeEventListener swipeListener = ComponentUtil.GetComponent<SwipeEventListener>(result);
        swipeListener.AddHorizontalEvent(() => 
        {
            if (onLeftFunc != null){
                onLeftFunc.call();
            }
        }, () => 
        {
            if (onRightFunc != null){
                onRightFunc.call();
            }
        });

    }
    /// <summary>
    /// Registers the vertical counterpart of AddOnSwipe, with null-tolerant top and down callbacks.
    /// </summary>
    public static void AddOnSwipeVertical(int wndHandle, int ctrlHandle, LuaFunction onTopFunc, LuaFunction onDownFunc)
    {
        GameObject result = GameWindow.GetWindowControl(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        SwipeEventListener swipeListener = ComponentUtil.GetComponent<SwipeEventListener>(result);
        swipeListener.AddVerticalEvent(() =>
        {
            if (onTopFunc != null)
            {
                onTopFunc.call();
            }
        }, () =>
        {
            if (onDownFunc != null)
            {
                onDownFunc.call();
            }
        });

    }


    /// <summary>
    /// UI相关操作
    /// </summary>
    /// 
    public static void MoveTopMostN(int wndHandle, string ctrlName, int depthInTopMostGroup)
    {
        MoveTopMost(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName), depthInTopMostGroup);
    }
    /// <summary>
    /// Moves the control into the top-most depth group at the given depth. It does nothing without
    /// a UIRect.
    /// </summary>
    public static void MoveTopMost(int wndHandle, int ctrlHandle, int depthInTopMostGroup)
    {
        UIRect result = GameWindow.GetWindowControl<UIRect>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        result.MoveTopMost(depthInTopMostGroup);
    }



    /// <summary>
    /// Delegates to UIRect.MoveToUnderTopmost with the given depth. It does nothing without a
    /// UIRect.
    /// </summary>
    public static void MoveToUnderTopmost(int wndHandle, int ctrlHandle, int depthUnderTopmost)
    {
        UIRect result = GameWindow.GetWindowControl<UIRect>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }
        result.MoveToUnderTopmost(depthUnderTopmost);
    }

    public static void MoveToFrontN(int wndHandle, string ctrlName)
    {
        MoveToFront(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName));
    }
    /// <summary>
    /// Delegates to UIRect.MoveToFront. It does nothing without a UIRect.
    /// </summary>
    public static void MoveToFront(int wndHandle, int ctrlHandle)
    {
        UIRect result = GameWindow.GetWindowControl<UIRect>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        result.MoveToFront();
    }
    /// <summary>
    /// String-key overload, which has no N suffix. The call is told apart from the handle overload
    /// only by the argument type, string or int.
    /// </summary>
    public static void MoveToBottom(int wndHandle, string ctrlName)
    {
        MoveToBottom(wndHandle, GameWindowWrap.GetControlByKey(wndHandle, ctrlName));
    }
    /// <summary>
    /// Delegates to UIRect.MoveToBottom. It does nothing without a UIRect.
    /// </summary>
    public static void MoveToBottom(int wndHandle, int ctrlHandle)
    {
        UIRect result = GameWindow.GetWindowControl<UIRect>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        result.MoveToBottom();
    }



    /// <summary>
    /// Delegates to UIRect.AutoDepthChild on the control. It does nothing without a UIRect.
    /// </summary>
    public static void AutoDepthChild(int wndHandle, int ctrlHandle)
    {
        UIRect result = GameWindow.GetWindowControl<UIRect>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return;
        }

        result.AutoDepthChild();
    }

    /// <summary>
    /// UIRect 4个角本地坐标
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <returns></returns>
    public static Vector3[] GetLocalCorners(int wndHandle, int ctrlHandle)
    {
        // Returns null when the control is unknown or has no UIRect.
        UIRect result = GameWindow.GetWindowControl<UIRect>(wndHandle, ctrlHandle);

        if (result == null)
        {
            return null;
        }

        return result.localCorners;
    }
    /// <summary>
    /// 设置UITexture material参数
    /// </summary>
    /// <param name="wndHandle"></param>
    /// <param name="ctrlHandle"></param>
    /// <param name="paramName"></param>
    /// <param name="vec"></param>
    public static void SetMaterialParameterVector4(int wndHandle, int ctrlHandle, string paramName, Vector4 vec)
    {
        // Only a UITexture control is accepted. Any other control logs a warning and changes
        // nothing.
        UITexture result = GameWindow.GetWindowControl<UITexture>(wndHandle, ctrlHandle);
        if (result == null)
        {
            Debug.LogWarning("UIControlWrap:SetMaterialParameterVector Control Must be UI Texture");
            return ;
        }
        // The vector is written to the texture's runtime material first. If there is no runtime
        // material, the draw call is not touched either.
        Material mat = result.runtimeMaterial;

        if (mat == null)
        {
            return ;
        }
        mat.SetVector(paramName, vec);

        // The same vector is also written to the draw call's dynamic material, the material
        // instance the draw call renders with. Writing the runtime material alone would not reach
        // that instance. The draw-call step is skipped if the texture has no draw call yet or the
        // draw call has no dynamic material.
        UIDrawCall dc = result.drawCall;
        if (dc == null)
        {
            return ;
        }
        if (dc.dynamicMaterial == null)
        {
            return ;
        }

        dc.dynamicMaterial.SetVector(paramName, vec);
    }

}
