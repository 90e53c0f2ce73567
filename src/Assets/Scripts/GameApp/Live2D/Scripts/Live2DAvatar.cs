/*
 * Wraps a Live2DModel component on a GameObject that is created on demand, and exposes it to Lua
 * through the CustomLuaClass attribute. Loading runs from AsyncLoadModel, which loads the asset
 * bundle at once or through a coroutine, into BuildModel. BuildModel holds the bundle, fills in
 * the moc data and texture, loads the parts and replays any remembered motion. The counter
 * _LastCoroutineCmd is shared by AsyncLoadModel, BuildModel and Clear so that stale load callbacks
 * are dropped. Motion names requested before a model exists are stored and applied by BuildModel,
 * and the forwarding methods do nothing or return defaults while there is no model.
 */
using UnityEngine;
using System.Collections;
using GameKit;
using SLua;

[CustomLuaClass]
public class Live2DAvatar
{
	private  GameObject     _AvatarGameObject = null;
	private  Live2DModel    _Model = null;
	private  Live2DAnimator _Animator;
	private  AssetReference _AssetRef;
	/// <summary>
	/// Model matrix: m00 and m11 hold the scale, and m03, m13 and m23 hold the translation.
	/// BuildModel copies it into the model, and GetScale and SetScale also use m00 as their base
	/// factor.
	/// </summary>
	private  Matrix4x4      _Xform;
	private  L2DMatrix44    deviceToScreen;
	/// <summary>
	/// Load generation counter. Each async load captures the value it incremented to, and any later
	/// increment makes that load's callback a no-op.
	/// </summary>
	private int             _LastCoroutineCmd = 0;

	/// <summary>
	/// Last main and sub motion names started on the model, or requested while no model existed,
	/// for BuildModel to replay.
	/// </summary>
	private  string         _LastMainMotionName;
	private  string         _LastSubMotionName;

	//--------------------------------------------------------------------------------
	public Live2DAvatar()
	{
		// Default matrix: uniform scale 25.5 and a y offset of -40, kept until
		// SetModelScaleAndPosition is called.
		_Xform = Matrix4x4.identity;
		_Xform.m00 = 25.5f;
		_Xform.m11 = 25.5f;
		_Xform.m13 = -40;
		_Xform.m23 = 0;
	}

	//--------------------------------------------------------------------------------
	public GameObject AvatarGameObject
	{
		get {  return _AvatarGameObject; }
	}

	//--------------------------------------------------------------------------------
	public Live2DModel Model
	{
		get { return _Model; }
	}

	//--------------------------------------------------------------------------------
	public void SetModelScaleAndPosition(float scale, float positionX, float positionY, float positionZ)
	{
		// Matrix4x4 is a struct and BuildModel assigns a copy to the model, so these values only
		// reach the model at the next BuildModel.
		_Xform.m00 = scale;
		_Xform.m11 = scale;
		_Xform.m03 = positionX;
		_Xform.m13 = positionY;
		_Xform.m23 = positionZ;
	}

	//--------------------------------------------------------------------------------
	public void SetDragEnabled(bool enabled)
	{
		if (_Model != null) {
			_Model.SetDragEnabled(enabled);
		}
	}

	//--------------------------------------------------------------------------------
	public void SetDragManager(float x, float y)
	{
		if (_Model != null) {
			_Model.SetDragManager(x, y);
		}
	}

	//--------------------------------------------------------------------------------
	public void UpdateDragManager()
	{
		if (_Model != null) {
			_Model.UpdateDragManager();
		}
	}

	//--------------------------------------------------------------------------------
	public float GetDragManagerX()
	{
		if (_Model != null) {
			return _Model.GetDragManagerX();
		}
		return 0;
	}

	//--------------------------------------------------------------------------------
	public float GetDragManagerY()
	{
		if (_Model != null) {
			return _Model.GetDragManagerY();
		}
		return 0;
	}

	//--------------------------------------------------------------------------------
	public void SetDragValue(float dragX, float dragY)
	{
		if (_Model != null) {
			_Model.SetDragValue(dragX, dragY);
		}
	}

	//--------------------------------------------------------------------------------
	public float GetCanvasWidth()
	{
		if (_Model != null) {
			return _Model.GetCanvasWidth();
		}
		return 0;
	}

	//--------------------------------------------------------------------------------
	public float GetCanvasHeight()
	{
		if (_Model != null) {
			return _Model.GetCanvasHeight();
		}
		return 0;
	}

	//--------------------------------------------------------------------------------
	public Vector3 TransformToCanvasPosition(float worldx, float worldy)
	{
		if (_Model != null) {
			return _Model.TransformToCanvasPosition(worldx, worldy);
		}
		return Vector3.zero;
	}

	//--------------------------------------------------------------------------------
	public void SetLipSyncAudioKey(string audioKey, bool smoothingLipSync, float volumeScale)
	{
		if (_Model != null) {
			_Model.SetLipSyncAudioKey(audioKey, smoothingLipSync, volumeScale);
		}
	}

	//--------------------------------------------------------------------------------
	public void AsyncLoadModel(string modelResName)
	{
		// The host object and component are created once and reused by later loads, until Clear
		// destroys them.
		if (_AvatarGameObject == null) {
			_AvatarGameObject = new GameObject("__Live2D_");
			_Model = _AvatarGameObject.AddComponent<Live2DModel>();
		}

		AssetReference assetRef = AssetManager.LoadAssetBundle(modelResName, AssetResourceType.Unknown);
		if (assetRef.isReady == true)
		{
			BuildModel(assetRef);
		}
        else
        {
			// Example: a load of A captures cmd 1, then a load of B captures cmd 2 before A
			// finishes. A's callback sees 1 != 2 and is ignored, so only B is built. A direct
			// BuildModel or a Clear in between also invalidates both loads.
			AppMain.Instance.StartCoroutine(AssetReference.CoroutineLoadAssetBundle(assetRef, BasicTipWindowType.Retry_Ignore, new AssetLoadContext(++_LastCoroutineCmd), (AssetReference _assetRef, AssetLoadContext context) => {
				if (context.cmd == _LastCoroutineCmd) {
					BuildModel(_assetRef);
				}
			}));
        }
	}

	//--------------------------------------------------------------------------------
	public void Clear()
	{
		// Bumped before teardown so a load still in flight cannot rebuild the model after Clear.
		++_LastCoroutineCmd;
		if (_AvatarGameObject != null) {
			_Model.Clear();
			Util.DestroyGameObject(_AvatarGameObject);
			_AvatarGameObject = null;
			_Model = null;
		}
		if (_AssetRef != null) {
			// Releases the hold that BuildModel took with ManualGrab.
			_AssetRef.UnGrab();
			_AssetRef = null;
		}
	}

	//--------------------------------------------------------------------------------
	public void SetAnimator(Live2DAnimator animator)
	{
		_Animator = animator;
		if (_Model != null) {
			_Model.Animator = animator;
		}
	}

	//--------------------------------------------------------------------------------
	public void BuildModel(AssetReference modelResRef)
	{
		// Invalidates any pending async load, so a pending callback cannot replace the model built
		// here.
		++_LastCoroutineCmd;
		// The new reference is grabbed before the old one is released. Passing the reference that
		// is already held therefore never drops its count to zero in between.
		modelResRef.ManualGrab();
		if (_AssetRef != null) {
			_AssetRef.UnGrab();
		}
		_AssetRef = modelResRef;
        
		if (_AvatarGameObject == null) {
			_AvatarGameObject = new GameObject("__Live2D_");
			_Model = _AvatarGameObject.AddComponent<Live2DModel>();
		}
		
		// Assigns a copy of the matrix, so later changes to _Xform need another BuildModel to take
		// effect.
		_Model.xForm = _Xform;
		modelResRef.UnloadRawData();
		_Model.MainMocData = modelResRef.LoadFromAssetBundle(@"model.moc", AssetResourceType.TextAsset) as TextAsset;
		_Model.MainTexture = modelResRef.LoadFromAssetBundle(@"model.2048/texture_00", AssetResourceType.Texture) as Texture2D;
		_Model.LoadMainParts();
		
		// reset motion
		string mainMotion = _LastMainMotionName;
		string subMotion = _LastSubMotionName;
		// Clearing the stored names makes Motion treat both as changed and start them on the new
		// model. Because the last main name is now null, they start without an exit motion.
		_LastMainMotionName = null;
		_LastSubMotionName = null;
		
		Motion(mainMotion, subMotion);
	}

	//--------------------------------------------------------------------------------
	public void PlayRandomMotion(bool withSubMotion = false)
	{
		if (_Animator != null && _Model != null) {
			string subMotionName = null;
			// Random.Range with int arguments excludes the upper bound, so the index is in [0,
			// Count). The sub motion is drawn on its own from the same keys and can equal the main
			// one.
			int mainMotionIndex = Random.Range(0, _Animator.Motions.Keys.Count);
			if (withSubMotion == true) {
				int subMotionIndex = Random.Range(0, _Animator.Motions.Keys.Count);
				subMotionName = _Animator.Motions.GetKeyByIndex(subMotionIndex);
			}
			Motion(_Animator.Motions.GetKeyByIndex(mainMotionIndex), subMotionName);
		}
	}

	//--------------------------------------------------------------------------------
	public void Motion(string mainMotionName, string subMotionName = null)
	{
		// With no model yet, the names are only remembered, and BuildModel plays them once the
		// model is loaded.
		if (_Model == null) {
			_LastMainMotionName = mainMotionName;
			_LastSubMotionName = subMotionName;
			return;
		}

		// An exit motion is requested only if a main motion was already playing.
		bool play_with_exit_motion = !string.IsNullOrEmpty(_LastMainMotionName);

		// Asking again for the current main motion does not restart it.
		if (_LastMainMotionName != mainMotionName) {
			_LastMainMotionName = mainMotionName;
			_Model.StartMotionByGroup(Live2DModel.MotionType.MainMotionType, mainMotionName, Live2DModel.MotionPriorityType.Force, play_with_exit_motion);
		}

		// A null or empty sub name leaves the current sub motion as it is, and only a different
		// name restarts it.
		if (string.IsNullOrEmpty(subMotionName) == false && _LastSubMotionName != subMotionName) {
			_LastSubMotionName = subMotionName;
			_Model.StartMotionByGroup(Live2DModel.MotionType.SubMotionType, subMotionName, Live2DModel.MotionPriorityType.Force, play_with_exit_motion);
		}
	}

	//--------------------------------------------------------------------------------
	public bool IsPlayingMotion()
	{
		return _Model != null ? _Model.IsPlayingMotion() : false;
	}

	//--------------------------------------------------------------------------------
	public void AutoSpeak(bool value)
	{
		if (_Model != null) {
			_Model.SetAutoSpeak(value);
		}
	}

	//--------------------------------------------------------------------------------
	public void Move(float x_position, LuaFunction completion)
	{
		// The completion is still called, so a Lua caller waiting on it goes on even when there is
		// nothing to move.
		if (_AvatarGameObject == null) {
			if (completion != null) {
				completion.call();
			}
			return;
		}
        
		// iTween arguments: a local x target with ease-out-quint easing. On completion,
		// OnTweenComplete is sent with the Lua completion as its parameter.
		Hashtable hashTable = new Hashtable();
		hashTable.Add("x", x_position);
		hashTable.Add("islocal", true);
		hashTable.Add("easeType", iTween.EaseType.easeOutQuint);
		hashTable.Add("oncomplete", "OnTweenComplete");
		hashTable.Add("oncompleteparams", completion);
		
		// The object is activated first, since a move on an inactive object would not be shown.
		SetActive(true);
		_Model.Move(hashTable, completion);
	}

	//--------------------------------------------------------------------------------
	public void StopMove()
	{
		if (_Model != null) {
			_Model.StopMove();
		}
	}

	//--------------------------------------------------------------------------------
	public bool IsRunningMove()
	{
		return _Model != null ? _Model.IsRunningMove() : false;
	}

	//--------------------------------------------------------------------------------
	public void SetActive(bool value)
	{
		if (_AvatarGameObject != null) {
			_AvatarGameObject.SetActive(value);
		}
	}

	//--------------------------------------------------------------------------------
	public void SetHitAreaEnabled(bool value)
	{
		if (_Model != null) {
			_Model.EnableHitArea = value;
		}
	}

	//--------------------------------------------------------------------------------
	public L2DHitArea.HitAreaType LastInputTap()
	{
		return _Model != null ? _Model.LastInputTap() : L2DHitArea.HitAreaType.None;
	}

	//--------------------------------------------------------------------------------
	public void SetPosition(Vector3 pos)
	{
		if (_AvatarGameObject == null) {
			return;
		}

		_AvatarGameObject.transform.localPosition = pos;
	}

	//--------------------------------------------------------------------------------
	public Vector3 GetPosition()
	{
		return _AvatarGameObject != null ? _AvatarGameObject.transform.localPosition : Vector3.zero;
	}

	//--------------------------------------------------------------------------------
	public float GetPositionX()
	{
		return _AvatarGameObject != null ? _AvatarGameObject.transform.localPosition.x : 0;
	}

	//--------------------------------------------------------------------------------
	public void SetPositionScalar(float x, float y, float z)
	{
		if (_AvatarGameObject != null) {
			_AvatarGameObject.transform.localPosition = new Vector3(x, y, z);
		}
	}

	//--------------------------------------------------------------------------------
	public float GetScale()
	{
		// Inverse of SetScale. Example: with m00 = 25.5, SetScale(2) gives a localScale.x of 51,
		// and GetScale returns 51 / 25.5 = 2. It returns 1 when no object exists.
		return _AvatarGameObject != null ? _AvatarGameObject.transform.localScale.x / _Xform.m00 : 1.0f;
	}

	//--------------------------------------------------------------------------------
	public void SetScale(float scale)
	{
		if (_AvatarGameObject == null) {
			return;
		}

		// The scale is relative to the matrix scale, so SetScale(1) gives a localScale of m00 on
		// each axis.
		_AvatarGameObject.transform.localScale = Vector3.one * scale * _Xform.m00;
	}
}
