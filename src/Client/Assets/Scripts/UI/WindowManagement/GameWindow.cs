/*
 * Manages native UI windows loaded from asset bundles and bound to a Lua table, and gives out
 * integer handles so Lua can address windows and their child GameObjects. AsyncShowWindow reserves
 * a handle, registers the window and starts the bundle load; when it completes,
 * DoShowForAssetReference and DoShowOnPrefabReady instantiate the prefab and AttachToGameObject
 * registers the panel under the window's handle. Window and control handles come from one static
 * counter and live in static maps shared by all windows, while each window keeps its own list of
 * handles to release on Close. Show, Hide and Close set showStatus, which pending load callbacks
 * check before acting.
 */
using UnityEngine;
using System.Collections.Generic;

using LuaTable = SLua.LuaTable;

/// <summary>
/// 原生窗口基类。
/// </summary>
public class GameWindow
{
	/// <summary>
	/// A new window starts as Showing, meaning it is loading and should appear once ready.
	/// </summary>
	public enum ShowStatus
	{
		Closed = 0,
		Showing = 1,
		Shown = 2,
		Hidden = 3
	}

	UIPanel panel = null;
	AssetReference assetReference = null;
	AssetCollectionInstance assetCollection = null;
	string windowResPath = null;
	LuaTable luaObject = null;
	ShowStatus showStatus = ShowStatus.Showing;
	int _WindowHandle = -1;
	/// <summary>
	/// Reverse lookup from GameObject to handle, kept in step with _GameObjectMap so AddObject can
	/// reuse an existing handle.
	/// </summary>
	static Dictionary<GameObject, int> _GameObjectHandleMap = new Dictionary<GameObject, int>();
	static Dictionary<int, GameObject> _GameObjectMap = new Dictionary<int, GameObject>();
	/// <summary>
	/// Handles registered through this window, released in Close.
	/// </summary>
	List<int> _ObjectHandlesOfTheWindow = new List<int>();
	/// <summary>
	/// One counter serves both window handles and control handles, so the two kinds never share a
	/// value.
	/// </summary>
	static int _NextGameObjectHandle = 0;
	UITexture _ModalBackgroundTexture;
	
	/// <summary>
	/// Caches the ControllerTable found on a control, keyed by its handle; RemoveObject drops the
	/// entry.
	/// </summary>
	static Dictionary<int, ControllerTable> ChildControllerTableMap = new Dictionary<int, ControllerTable>();
	
	/// <summary>
	/// Used as a set of listeners; the stored value is always 0.
	/// </summary>
	Dictionary<UIRect, int> _DestroyListeners = new Dictionary<UIRect, int>();
	
	static Dictionary<int, GameWindow> gameWindowsIndices = new Dictionary<int, GameWindow>();
	
	/// <summary>
	/// Handle of the retry dialog in CouroutineTipErrorAndReLoad; 0 or below means no dialog is
	/// open.
	/// </summary>
	int _ReloadWindowTipHandle = -1;
	
	ControllerTable ControllerTable;

	/// <summary>
	/// An object already registered keeps its handle; otherwise the counter value is assigned, e.g.
	/// with the counter at 7 this returns 7 and leaves 8 for the next call. A null obj throws from
	/// the Dictionary lookup.
	/// </summary>
	public int AddObject(GameObject obj)
	{
		int existHandle = -1;
		if (_GameObjectHandleMap.TryGetValue(obj, out existHandle))
		{
			return existHandle;
		}
		_GameObjectMap.Add(_NextGameObjectHandle, obj);
		_GameObjectHandleMap.Add(obj, _NextGameObjectHandle);
		_ObjectHandlesOfTheWindow.Add(_NextGameObjectHandle);
		return _NextGameObjectHandle++;
	}

	/// <summary>
	/// Returns null for an unknown or removed handle.
	/// </summary>
	public static GameObject GetObject(int handle)
	{
		GameObject obj;
		_GameObjectMap.TryGetValue(handle, out obj);
		return obj;
	}

	public int GetObjectHandle(GameObject obj)
	{
		int handle;
		return _GameObjectHandleMap.TryGetValue(obj, out handle) ? handle : -1;
	}

	/// <summary>
	/// Unlike RemoveObject, also drops the handle from this window's list so Close does not remove
	/// it again.
	/// </summary>
	public void RemoveGameObjectHandles(int handle)
	{
		RemoveObject(handle);
		if (_ObjectHandlesOfTheWindow.Contains(handle))
		{
			_ObjectHandlesOfTheWindow.Remove(handle);
		}
	}

	/// <summary>
	/// Clears both map entries and any cached ControllerTable and returns the GameObject, or null,
	/// without destroying it.
	/// </summary>
	public GameObject RemoveObject(int handle)
	{
		GameObject obj = null;
		if (_GameObjectMap.TryGetValue(handle, out obj))
		{
			_GameObjectMap.Remove(handle);
			ChildControllerTableMap.Remove(handle);
		}
		if (obj != null && _GameObjectHandleMap.ContainsKey(obj))
		{
			_GameObjectHandleMap.Remove(obj);
		}
		return obj;
	}

	public int RemoveObject(GameObject obj)
	{
		int handle = 0;
		if (_GameObjectHandleMap.TryGetValue(obj, out handle))
		{
			_GameObjectHandleMap.Remove(obj);
		}
		// The handle's entry is removed only while it still maps to obj, so another object's entry
		// is left in place.
		if (_GameObjectMap.ContainsKey(handle) && _GameObjectMap[handle] == obj)
		{
			_GameObjectMap.Remove(handle);
			ChildControllerTableMap.Remove(handle);
		}
		return handle;
	}

	/// <summary>
	/// Works on the shared maps without a window; children are visited last to first and, with
	/// incursively set, each subtree is cleared before its root. The GameObjects stay in the scene.
	/// </summary>
	public static void RemoveChildObjects(GameObject obj, bool incursively)
	{
		Transform parentTransform = obj.transform;
		int childCount = parentTransform.childCount;
		int objectHandle = 0;
		for (int i = childCount - 1; i >= 0; --i)
		{
			Transform childTransform = parentTransform.GetChild(i);
			GameObject childObj = childTransform.gameObject;
			if (incursively)
			{
				RemoveChildObjects(childObj, incursively);
			}
			if (_GameObjectHandleMap.TryGetValue(childObj, out objectHandle))
			{
				_GameObjectHandleMap.Remove(childObj);
			}
			if (_GameObjectMap.ContainsKey(objectHandle) && _GameObjectMap[objectHandle] == childObj)
			{
				_GameObjectMap.Remove(objectHandle);
			}
		}
	}

	public bool IsShown()
	{
		return showStatus == ShowStatus.Shown;
	}

	public bool IsShowing()
	{
		return showStatus == ShowStatus.Showing;
	}

	public bool IsHidden()
	{
		return showStatus == ShowStatus.Hidden;
	}

	public bool IsClosed()
	{
		return showStatus == ShowStatus.Closed;
	}

	/// <summary>
	/// Virtual defaults a derived window can override: true for the three flags and an empty group
	/// name.
	/// </summary>
	virtual public bool isShowScreenCover
	{
		get { return true; }
	}

	virtual public bool isShowMainMenu
	{
		get { return true; }
	}

	virtual public bool isShowPlayerInfo
	{
		get { return true; }
	}

	virtual public string mutexShowGroup
	{
		get { return string.Empty; }
	}

	public UIPanel Panel
	{
		get { return panel; }
	}

	private void OnShow()
	{
		// Runs after the prefab is attached and before Lua's __OnNativeShow.
		AppMain.Instance.FirstWindowOpen();
	}

	public void Hide()
	{
		// Lua hears of the hide even while loading; a load that finishes later then calls
		// __OnNativeHide instead of instantiating the prefab.
		showStatus = ShowStatus.Hidden;
		if (luaObject != null)
		{
			LuaMethodCallV("__OnNativeHide");
		}
		if (panel != null)
		{
			Panel.gameObject.SetActive(false);
		}
	}

	public void Show()
	{
		if (panel == null)
		{
			showStatus = ShowStatus.Showing; // still loading: DoShowForAssetReference shows it when its prefab is ready
			return;
		}
		// Shown status is set only once a panel exists; Lua receives the window handle so its
		// table can address the window.
		showStatus = ShowStatus.Shown;
		if (luaObject != null)
		{
			Util.LuaMethodCallV1<int>(luaObject, "__OnNativeShow", _WindowHandle);
		}
		Panel.gameObject.SetActive(true);
	}

	public void Close()
	{
		// A second call returns at once; setting Closed first makes load callbacks still in flight
		// find IsClosed and do nothing.
		if (showStatus == ShowStatus.Closed)
		{
			return;
		}
		showStatus = ShowStatus.Closed;
		if (luaObject != null)
		{
			// Lua gets its close callback before its table is disposed and the reference cleared.
			LuaMethodCallV("__OnNativeClose");
			luaObject.Dispose();
			luaObject = null;
		}
		// Listeners are told while the panel still exists.
		NotifyDestroyListeners();
		if (panel != null)
		{
			// The modal background was moved under the panel in AttachToGameObject, so destroying
			// the panel takes it too; only a window closed before attaching still holds a separate
			// background.
			Util.DestroyGameObject(panel.gameObject);
			panel = null;
			_ModalBackgroundTexture = null;
		}
		else if (_ModalBackgroundTexture != null)
		{
			Util.DestroyGameObject(_ModalBackgroundTexture.gameObject);
			_ModalBackgroundTexture = null;
		}
		// Releases every handle this window registered, including the window handle once the panel
		// was attached.
		foreach (int objHandle in _ObjectHandlesOfTheWindow)
		{
			RemoveObject(objHandle);
		}

		AssetManager.UnGrabAsset(ref assetReference);
		if (assetCollection != null)
		{
			assetCollection.Clear();
		}
		// From here the handle no longer resolves through GetGameWindow.
		gameWindowsIndices.Remove(_WindowHandle);
		_WindowHandle = -1;
	}

	public static GameWindow GetGameWindow(int gameWindowHandle)
	{
		GameWindow gameWindow = null;
		gameWindowsIndices.TryGetValue(gameWindowHandle, out gameWindow);
		return gameWindow;
	}

	public static GameObject GetWindowControl(int gameWindowHandle, int ctrlHandle)
	{
		// A control handle of 0 means the window itself, whose panel is registered under the
		// window handle.
		if (ctrlHandle == 0)
		{
			ctrlHandle = gameWindowHandle;
		}
		return GetObject(ctrlHandle);
	}

	/// <summary>
	/// Returns null when the handle is unknown or the object has no T, which is what lets the Lua
	/// wrappers ignore bad handles.
	/// </summary>
	public static T GetWindowControl<T>(int gameWindowHandle, int ctrlHandle) where T : UnityEngine.Component
	{
		if (ctrlHandle == 0)
		{
			ctrlHandle = gameWindowHandle;
		}
		GameObject obj = GetObject(ctrlHandle);
		if (obj != null)
		{
			return obj.GetComponent<T>();
		}
		return default(T);
	}

	/// <summary>
	/// Lookup order: the panel's ControllerTable, then a child found by name or path through
	/// FindChild, then the panel itself for an empty key; -1 if nothing matches. Found objects are
	/// registered, so repeated lookups give the same handle.
	/// </summary>
	public int GetControlByKey(string key)
	{
		if (this.ControllerTable != null)
		{
			GameObject controlObj = this.ControllerTable.GetValue(key);
			if (controlObj != null)
			{
				return AddObject(controlObj);
			}
		}
		Transform childTransform = panel.transform.FindChild(key);
		if(childTransform != null)
		{
			return AddObject(childTransform.gameObject);
		}
		if (string.IsNullOrEmpty(key))
		{
			return AddObject(panel.gameObject);
		}
		return -1;
	}

	/// <summary>
	/// Scoped to one control: its ControllerTable is fetched once and cached, and a name search
	/// under the control's transform is the fallback. Controls without a table are searched again
	/// on every call.
	/// </summary>
	public int GetControlChildByKey(int ctrlHandle, string key)
	{
		ControllerTable ctrlTable = null;
		if (!ChildControllerTableMap.TryGetValue(ctrlHandle, out ctrlTable))
		{
			GameObject theObj = GetObject(ctrlHandle);
			if (theObj != null)
			{
				ctrlTable = theObj.GetComponent<ControllerTable>();
				if (ctrlTable != null)
				{
					ChildControllerTableMap.Add(ctrlHandle, ctrlTable);
				}
			}
		}
		if (ctrlTable != null)
		{
			GameObject controlObj = ctrlTable.GetValue(key);
			if (controlObj != null)
			{
				return AddObject(controlObj);
			}
		}

		GameObject uiObj = GetObject(ctrlHandle);
		if (uiObj != null)
		{
			Transform childTransform = uiObj.transform.FindChild(key);
			if (childTransform != null)
			{
				return AddObject(childTransform.gameObject);
			}
		}
		return -1;
	}

	/// <summary>
	/// Instantiates the template under the parent, lets NGUI recompute the widget after reparenting
	/// and returns the new handle; -1 when either handle is unknown.
	/// </summary>
	public int CloneWidget(int templatHandle, int parentHandle, bool active = true)
	{
		GameObject templat = GetObject(templatHandle);
		GameObject parent = GetObject(parentHandle);
		if (templat == null || parent == null)
			return -1;

		GameObject go = GameObject.Instantiate(templat);
		go.SetActive(active);
		// Assigning parent keeps the world transform, so local position, rotation and scale are
		// reset afterwards.
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localEulerAngles = Vector3.zero;
		go.transform.localScale = Vector3.one;

		UIRect uiRect = go.GetComponent<UIRect>();
		if(uiRect != null)
		{
			uiRect.ParentHasChanged();
		}

		return AddObject(go);
	}

	/// <summary>
	/// * 通过资源个数克隆   【打开优化】
	/// </summary>
	/// <param name="parentHandle">Parent handle.</param>
	/// <param name="assetRef">Asset reference.</param>
	/// <param name="prefabName">Prefab name.</param>
	/// <param name="active">If set to <c>true</c> active.</param>
	public int CloneWidget(int parentHandle, AssetReference assetRef, string prefabName, bool active = true)
	{
		// Loads the template by name from the given bundle instead of a registered handle;
		// otherwise matches the handle-based overload, -1 on any missing piece.
		GameObject templat;
		if (assetRef != null)
		{
			templat = assetRef.LoadFromAssetBundle(prefabName, AssetResourceType.GameObject) as GameObject;
		}
		else
		{
			return -1;
		}

		GameObject parent = GetObject(parentHandle);
		if (templat == null || parent == null)
			return -1;

		GameObject go = GameObject.Instantiate(templat);
		go.SetActive(active);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localEulerAngles = Vector3.zero;
		go.transform.localScale = Vector3.one;

		UIRect uiRect = go.GetComponent<UIRect>();
		if (uiRect != null)
		{
			uiRect.ParentHasChanged();
		}

		return AddObject(go);
	}

	/// <summary>
	/// An empty key gives the window's own bundle reference; other keys come from the prefab's
	/// asset collection, or null if it had none.
	/// </summary>
	public AssetReference GetAssetReference(string keyName)
	{
		if (string.IsNullOrEmpty(keyName))
		{
			return assetReference;
		}
		if (assetCollection != null)
		{
			return assetCollection.GetAssetReference(keyName);
		}
		return null;
	}

	public void SetModalBackgroundTexture(AssetReference resRef, string resName)
	{
		// Only modal windows have a background texture; for others this does nothing.
		if (_ModalBackgroundTexture != null)
		{
			_ModalBackgroundTexture.SetTexture(resRef, resName, AssetResourceType.Texture);
		}
	}

	/// <summary>
	/// The handle is reserved and indexed before loading starts, so Lua can Hide or Close the
	/// window meanwhile; the panel is later registered under this same handle.
	/// </summary>
	public static int AsyncShowWindow(string uiPathName, string prefabName, LuaTable luaTable, bool isModal)
	{
		GameWindow gameWindow = new GameWindow();
		gameWindow._WindowHandle = _NextGameObjectHandle++;
		gameWindowsIndices.Add(gameWindow._WindowHandle, gameWindow);
		gameWindow.AsyncShow(uiPathName, prefabName, luaTable, isModal);

		return gameWindow._WindowHandle;
	}

	private void AsyncShow(string uiResPath, string prefabName, LuaTable luaTable, bool isModal)
	{
		windowResPath = uiResPath;
		luaObject = luaTable;
		// The modal root goes under UIRoot at once so it covers the screen during loading;
		// AttachToGameObject later moves it under the panel.
		if (isModal)
		{
			// create background modality
			GameObject goNewRoot = new GameObject("__ModalRoot");
			goNewRoot.layer = (int)SceneLayerID.UI;
			_ModalBackgroundTexture = goNewRoot.AddComponent<UITexture>();
			_ModalBackgroundTexture.MoveToUnderTopmost(20000);
			// 1.5 times the design size overfills the screen, e.g. 1280×720 gives a 1920×1080
			// texture and collider, so touches around the window reach the collider.
			Vector3 screenSize = new Vector3(AppMain.Instance.UIRoot.manualWidth * 1.5f, AppMain.Instance.UIRoot.manualHeight * 1.5f, 0.0f);
			_ModalBackgroundTexture.useCustomDrawingDimensions = true;
			_ModalBackgroundTexture.SetDimensions((int)screenSize.x, (int)screenSize.y);
			BoxCollider boxCollider = goNewRoot.AddComponent<BoxCollider>();
			boxCollider.size = screenSize;
			_ModalBackgroundTexture.transform.parent = AppMain.Instance.UIRoot.transform;
		}

		// Each increment here is matched by CoroutineDelayedDecRaycastDepressCount in the load
		// callback.
		UICamera.IncRaycastDepressCount();
		AssetReference resReferencer = AssetManager.LoadAssetBundle(uiResPath, AssetResourceType.UIGameObject);
		AppMain.Instance.StartCoroutine(AssetReference.CoroutineLoadAssetBundle(resReferencer, 
		            BasicTipWindowType.Retry_QuitApp,
		            new AssetLoadContext(0, null), 
		            (_assetRef, context) => {
			AppMain.Instance.StartCoroutine(CoroutineDelayedDecRaycastDepressCount());
			DoShowForAssetReference(uiResPath, prefabName, resReferencer);
		}, null));
	}

	/// <summary>
	/// Runs when the prefab is missing from the bundle: waits 2 seconds, tries to show a retry
	/// dialog and, if another dialog blocks it, waits for that one to close and tries again. Only
	/// OK leaves the loop; cancel hides the dialog and keeps looping. After OK the bundle is loaded
	/// again the same way as in AsyncShow.
	/// </summary>
	System.Collections.IEnumerator CouroutineTipErrorAndReLoad(string uiResPath, string prefabName)
	{
		_ReloadWindowTipHandle = -1;
		while (true)
		{
			if (_ReloadWindowTipHandle <= 0)
			{
				yield return new WaitForSeconds(2);
				_ReloadWindowTipHandle = BasicTipWindow.TryShowCoroutineDialog(BasicTipWindowType.Retry_QuitApp, 
					string.Format(BootStringTable.Get("ResourceError"), uiResPath), null, null, null);
				if (_ReloadWindowTipHandle <= 0)
				{
					while (BasicTipWindow.hasAnyOpenDialog)
					{
						yield return null;
					}
				}
			}
			if (BasicTipWindow.IsOkClicked(_ReloadWindowTipHandle))
			{
				BasicTipWindow.HideDialog(ref _ReloadWindowTipHandle);
				break;
			}
			else if (BasicTipWindow.IsCancelClicked(_ReloadWindowTipHandle))
			{
				BasicTipWindow.HideDialog(ref _ReloadWindowTipHandle);
				yield return null;
			}
			else
			{
				yield return null;
			}
		}
		UICamera.IncRaycastDepressCount();
		AssetReference resReferencer = AssetManager.LoadAssetBundle(uiResPath, AssetResourceType.UIGameObject);
		AppMain.Instance.StartCoroutine(AssetReference.CoroutineLoadAssetBundle(resReferencer,
		             BasicTipWindowType.Retry_QuitApp,
		             new AssetLoadContext(0, null),
		             (_assetRef, context) =>
		{
			AppMain.Instance.StartCoroutine(CoroutineDelayedDecRaycastDepressCount());
			DoShowForAssetReference(uiResPath, prefabName, resReferencer);
		}, null));
	}

	/// <summary>
	/// Waits at least 0.6 seconds of real time, unaffected by Time.timeScale, e.g. from startTime
	/// 10.0 it resumes on the first frame at or after 10.6.
	/// </summary>
	System.Collections.IEnumerator CoroutineDelayedDecRaycastDepressCount()
	{
		float startTime = Time.realtimeSinceStartup;
		do
		{
			yield return null;
		} while (Time.realtimeSinceStartup - startTime < 0.6f);
		UICamera.DecRaycastDepressCount();
	}

	private void DoShowForAssetReference(string uiResPath, string prefabName, AssetReference assetRef)
	{
		// Acts only while Showing: a closed window ignores the load and a hidden one only tells
		// Lua __OnNativeHide.
		if (IsClosed())
		{
			return;
		}
		if (IsShowing())
		{
			GameObject prefab = assetRef.LoadFromAssetBundle(prefabName, AssetResourceType.GameObject) as GameObject;
			if (prefab == null)
			{
				AppMain.Instance.StartCoroutine(CouroutineTipErrorAndReLoad(uiResPath, prefabName));
				return;
			}
			// The derived name only names the instance and fills error text; the prefab was
			// already loaded with the name as given.
			if (string.IsNullOrEmpty(prefabName))
			{
				prefabName = Util.GetGameObjectNameFromPathName(uiResPath);
			}
			// The new reference is held before the previous one is released and stays held until
			// Close.
			assetRef.ManualGrab();
			AssetManager.UnGrabAsset(ref assetReference);
			assetReference = assetRef;
			AssetCollection collection = prefab.GetComponent<AssetCollection>();
			if (collection != null)
			{
				this.assetCollection = collection.CreateInstance();
				// Assets in the prefab's collection load first; the status is checked again in the
				// callback because the window may have been hidden meanwhile.
				assetCollection.AsyncLoad(delegate()
				{
				if (IsShowing())
				{
					DoShowOnPrefabReady(prefab, prefabName);
				}
				else
				{
					LuaMethodCallV("__OnNativeHide");
				}	
				});
			}
			else
			{
				DoShowOnPrefabReady(prefab, prefabName);
			}
		}
		else
		{
			LuaMethodCallV("__OnNativeHide");
		}
	}

	private void DoShowOnPrefabReady(GameObject prefab, string prefabName)
	{
		// A null prefab, or one without a UIPanel, gives a WrongBundle dialog whose OK quits the
		// application, and the window is closed.
		if (prefab == null)
		{
			string content = string.Format(BootStringTable.Get("WrongBundle"), prefabName);
			Close();
			
			BasicTipWindow.ShowDialog(BasicTipWindowType.Ok,
				content,
				null, null, null,
				()=>{ Application.Quit(); },
				null);
			return;
		}
		GameObject go = UnityEngine.Object.Instantiate(prefab);
		go.name = prefabName; // 把同名加括号删去
		// On success OnShow runs and Lua's __OnNativeShow receives the window handle; on failure
		// the instance is destroyed as well.
		bool ret = AttachToGameObject(go);
		if (ret)
		{
			OnShow();
			Util.LuaMethodCallV1<int>(luaObject, "__OnNativeShow", _WindowHandle);
		}
		else
		{
			string content = string.Format(BootStringTable.Get("WrongBundle"), prefabName);
			BasicTipWindow.ShowDialog(BasicTipWindowType.Ok,
				content,
				null, null, null,
				()=>{ Application.Quit(); },
				null);
			Util.DestroyGameObject(go);
			Close();
		}
	}

	void LuaMethodCallV(string funcName)
	{
		Util.LuaMethodCallV(luaObject, funcName);
	}

	/// <summary>
	/// Returns false, attaching nothing, if the root has no UIPanel; otherwise registers the panel,
	/// parents it to UIRoot with local position and scale reset, and puts it on the UI layer.
	/// </summary>
	private bool AttachToGameObject(GameObject goSelf)
	{
		goSelf.SetActive(true);
		panel = goSelf.GetComponent<UIPanel>();
		if (panel == null)
		{
			return false;
		}
		//Registery the object 
		panel.GameWindow = this;
		// Dictionary.Add throws if the handle or the panel is already registered.
		_GameObjectMap.Add(_WindowHandle, panel.gameObject);
		_GameObjectHandleMap.Add(panel.gameObject, _WindowHandle);
		_ObjectHandlesOfTheWindow.Add(_WindowHandle);

		//设置显示层
		goSelf.transform.parent = AppMain.Instance.UIRoot.transform;
		if (_ModalBackgroundTexture != null)
		{
			_ModalBackgroundTexture.transform.parent = goSelf.transform;
			// Depth -1 inside the panel draws the modal background behind the window's widgets.
			_ModalBackgroundTexture.depth = -1;
			_ModalBackgroundTexture.ParentHasChanged();
		}
		panel.transform.localPosition = Vector3.zero;
		panel.transform.localScale = Vector3.one;
		panel.ParentHasChanged();

		ControllerTable = panel.transform.GetComponent<ControllerTable>();

		Util.SetSceneLayer(panel.gameObject, SceneLayerID.UI);
		goSelf.SetActive(true);
		// A panel authored at depth 0 is moved to the front; other depths are kept.
		if (panel.depth == 0)
		{
			panel.MoveToFront();
		}
		return true;
	}
	
	public void RegisterDestroyListener(UIRect uiCtrl)
	{
		// Each UIRect can be registered once; a second Add throws ArgumentException.
		_DestroyListeners.Add(uiCtrl, 0);
	}
	
	private void NotifyDestroyListeners()
	{
		// Called from Close before the panel is destroyed.
		foreach(KeyValuePair<UIRect, int> pair in _DestroyListeners)
		{
			pair.Key.OnGameWindowDestroy();
		}
	}
}
