/*
 * LoadMainParts must run first: it builds the runtime model from MainMocData and MainTexture, the
 * canvas-to-model matrix, the hit areas whose drawables exist in the model, and a BoxCollider over
 * the canvas. Each Update with a model loaded starts any group waiting behind an exit motion,
 * applies both motion layers, then drag and mouth parameters. Taps come in through OnClick, are
 * mapped back through xForm and the canvas matrix, and wait for LastInputTap to read them once.
 * Clear drops the model and playback state, so Update and OnClick do nothing until LoadMainParts
 * runs again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SLua;
using live2d;

// A Live2D character on its GameObject: the model built from its .moc and texture, motions on a main and a sub layer,
// lip sync, the look-at drag, hit areas for taps, and moves.
public class Live2DModel : MonoBehaviour
{
	/// <summary>
	/// Values index _Layers (MainMotionType 0, SubMotionType 1), so the order must match the array.
	/// </summary>
	public enum MotionType
	{
		MainMotionType,
		SubMotionType,
	}

	// A motion starts over a playing one of no higher priority.
	public enum MotionPriorityType
	{
		/// <summary>
		/// StartMotionByGroup compares these with &lt;, so declaration order is the priority order
		/// and None is the lowest.
		/// </summary>
		None,
		Idle,
		Normal,
		Force,
	}

	// One motion layer: the group playing, its priority, and the group that starts when the exit motion ends.
	private class MotionLayer
	{
		public MotionQueueManager Queue = new MotionQueueManager();
		/// <summary>
		/// Null before any start and while an exit motion plays; StartMotionByGroup reads it to
		/// find the exit motion of what is playing.
		/// </summary>
		public string Group;
		public MotionPriorityType Priority;
		/// <summary>
		/// Set only while an exit motion plays; Update starts it once the queue has finished.
		/// </summary>
		public string NextGroup;
	}

	// A group's exit motion is the animator's motion named after the group with this suffix.
	private const string ExitMotionSuffix = "_exit";
	private const string ParamMouthOpenY = "PARAM_MOUTH_OPEN_Y";
	/// <summary>
	/// Fraction of the gap to the new level closed each frame; rising from 0 toward 1 the mouth
	/// reads 0.5, 0.75, 0.875.
	/// </summary>
	private const float LipSyncSmoothing = 0.5f;
	/// <summary>
	/// Multiplies Time.time inside sin; |sin(10t)| repeats every π/10 ≈ 0.31 s.
	/// </summary>
	private const float AutoSpeakSpeed = 10f;

	/// <summary>
	/// Carries model units into the object's local space; set it before LoadMainParts, since the
	/// collider is sized through it there.
	/// </summary>
	public Matrix4x4 xForm = Matrix4x4.identity;
	/// <summary>
	/// Read only by LoadMainParts; Clear sets it and MainTexture to null.
	/// </summary>
	public TextAsset MainMocData;
	public Texture2D MainTexture;
	/// <summary>
	/// When null, LoadMotion finds nothing, so every group start stops its layer and returns false.
	/// </summary>
	public Live2DAnimator Animator;

	/// <summary>
	/// Null before LoadMainParts and after Clear; Update, OnClick and SetDragValue then return
	/// early and the canvas getters give zero.
	/// </summary>
	private Live2DModelUnity _Live2DModel;
	private L2DMatrix44 _CanvasMatrix;
	/// <summary>
	/// Indexed by MotionType; Update applies them in array order, main before sub.
	/// </summary>
	private MotionLayer[] _Layers = { new MotionLayer(), new MotionLayer() };
	private L2DTargetPoint _DragManager = new L2DTargetPoint();
	private bool _DragEnabled;
	private bool _AutoSpeak;
	private string _LipSyncAudioKey;
	private bool _SmoothingLipSync;
	/// <summary>
	/// Multiplies the voice volume before clamping to 0..1; volume 0.3 with scale 2 opens the mouth
	/// 0.6, while 0.7 with scale 2 stops at 1.
	/// </summary>
	private float _LipSyncVolumeScale;
	/// <summary>
	/// Last mouth level written, kept between frames as the starting point of the smoothing.
	/// </summary>
	private float _MouthOpen;
	private List<L2DHitArea> _HitAreas = new List<L2DHitArea>();
	/// <summary>
	/// Gates OnClick and the collider; it survives LoadMainParts, which applies it to the collider
	/// it sizes.
	/// </summary>
	private bool _EnableHitArea;
	/// <summary>
	/// None means no unread tap; a new tap overwrites one not yet read.
	/// </summary>
	private L2DHitArea.HitAreaType _LastInputTap = L2DHitArea.HitAreaType.None;
	private bool _IsRunningMove;

	//--------------------------------------------------------------------------------
	public Live2DModelUnity RuntimeModel
	{
		get { return _Live2DModel; }
	}

	//--------------------------------------------------------------------------------
	// The canvas (pixels, y down) is mapped to model units (its width from -1 to 1, y up), which xForm places in the object.
	public void LoadMainParts()
	{
		// Replaces any earlier model; MainMocData and MainTexture must be set before this call.
		_Live2DModel = Live2DModelUnity.loadModel(MainMocData.bytes);
		_Live2DModel.setTexture(0, MainTexture);
		float w = _Live2DModel.getCanvasWidth();
		float h = _Live2DModel.getCanvasHeight();
		_CanvasMatrix = new L2DMatrix44();
		_CanvasMatrix.multTranslate(-w / 2, -h / 2);
		// Both factors use w, so the aspect ratio is kept, and the negative y factor turns pixel y
		// (down) into model y (up).
		_CanvasMatrix.multScale(2 / w, -2 / w);

		_HitAreas.Clear();
		// The list follows enum order, so Head is tested before Body; a model drawing D_REF.HEAD
		// but not D_REF.BODY gets only a Head area.
		foreach (L2DHitArea.HitAreaType type in Enum.GetValues(typeof(L2DHitArea.HitAreaType))) {
			L2DHitArea area = new L2DHitArea(type);
			if (type != L2DHitArea.HitAreaType.None && _Live2DModel.getDrawDataIndex(area.DrawID) >= 0) {
				_HitAreas.Add(area);
			}
		}

		// taps reach the model through a collider over its canvas
		BoxCollider box = GetComponent<BoxCollider>();
		// Reuses an existing collider so repeated loads don't stack them.
		if (box == null) {
			box = gameObject.AddComponent<BoxCollider>();
		}
		// Canvas corners carried into local space; the box spans them, with zero depth.
		Vector3 a = CanvasToLocal(0, 0);
		Vector3 b = CanvasToLocal(w, h);
		box.center = (a + b) * 0.5f;
		// Abs keeps the size positive whichever axis the canvas matrix or xForm flips.
		box.size = new Vector3(Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y), 0);
		// EnableHitArea only reaches a collider that already exists, so the stored flag is applied
		// here.
		box.enabled = _EnableHitArea;
	}

	//--------------------------------------------------------------------------------
	private Vector3 CanvasToLocal(float x, float y)
	{
		// Canvas pixels to model units through _CanvasMatrix, then to local space through xForm;
		// TransformToCanvasPosition undoes both.
		return xForm.MultiplyPoint(new Vector3(_CanvasMatrix.transformX(x), _CanvasMatrix.transformY(y), 0));
	}

	//--------------------------------------------------------------------------------
	public float GetCanvasWidth()
	{
		// Zero before loading or after Clear.
		return _Live2DModel != null ? _Live2DModel.getCanvasWidth() : 0;
	}

	//--------------------------------------------------------------------------------
	public float GetCanvasHeight()
	{
		return _Live2DModel != null ? _Live2DModel.getCanvasHeight() : 0;
	}

	//--------------------------------------------------------------------------------
	public Vector3 TransformToCanvasPosition(float worldX, float worldY)
	{
		if (_Live2DModel == null) {
			return Vector3.zero;
		}
		// World to local space, keeping the object's own z so the point lies in its plane.
		Vector3 local = transform.InverseTransformPoint(new Vector3(worldX, worldY, transform.position.z));
		// Undoes xForm; only x and y are used, so the z passed (xForm's z translation, m23)
		// matters only when xForm mixes z into x or y.
		Vector3 model = xForm.inverse.MultiplyPoint(new Vector3(local.x, local.y, xForm.m23));
		// Undoes the canvas matrix, giving the pixel coordinates HitTest compares against.
		return new Vector3(_CanvasMatrix.invertTransformX(model.x), _CanvasMatrix.invertTransformY(model.y), 0);
	}

	//--------------------------------------------------------------------------------
	public bool StartMotionByGroup(MotionType type, string group, MotionPriorityType priority, bool playWithExitMotion)
	{
		// The enum cast indexes _Layers, so only the two defined MotionType values are valid.
		MotionLayer layer = _Layers[(int)type];
		// Refused only while the layer plays something of higher priority: Idle over a playing
		// Normal returns false, Normal over Normal restarts, and a finished layer takes any
		// priority.
		if (!layer.Queue.isFinished() && priority < layer.Priority) {
			return false;
		}
		// Set before the exit check, so an exit motion also plays at the new priority and guards
		// the waiting group.
		layer.Priority = priority;
		// Looked up from the group now playing; group "greet" needs a motion named "greet_exit",
		// and without one the new group starts at once.
		Live2DMotion exitMotion = playWithExitMotion && layer.Group != null ? LoadMotion(layer.Group + ExitMotionSuffix) : null;
		if (exitMotion != null) {
			// With Group cleared, a request during the exit motion finds no exit motion and starts
			// its group directly, replacing NextGroup.
			layer.Group = null;
			layer.NextGroup = group;
			layer.Queue.startMotion(exitMotion);
			return true;
		}
		return StartGroup(layer, group);
	}

	//--------------------------------------------------------------------------------
	private bool StartGroup(MotionLayer layer, string group)
	{
		// Dropping the waiting group first means a direct start cancels one queued behind an exit
		// motion.
		layer.NextGroup = null;
		// Recorded even when the motion is missing, so a later exit lookup still uses this name.
		layer.Group = group;
		Live2DMotion motion = LoadMotion(group);
		if (motion == null) {
			// A missing motion stops the layer instead of leaving the previous motion playing.
			layer.Queue.stopAllMotions();
			return false;
		}
		layer.Queue.startMotion(motion);
		return true;
	}

	//--------------------------------------------------------------------------------
	private Live2DMotion LoadMotion(string name)
	{
		TextAsset data;
		// A null Animator, a null name or an unknown name all give null.
		if (Animator == null || name == null || !Animator.Motions.TryGetValue(name, out data)) {
			return null;
		}
		// Parses the bytes on every call; nothing is cached.
		return Live2DMotion.loadMotion(data.bytes);
	}

	//--------------------------------------------------------------------------------
	public bool IsPlayingMotion()
	{
		// True while either layer plays, an exit motion included.
		foreach (MotionLayer layer in _Layers) {
			if (!layer.Queue.isFinished()) {
				return true;
			}
		}
		return false;
	}

	//--------------------------------------------------------------------------------
	public void SetAutoSpeak(bool value)
	{
		_AutoSpeak = value;
	}

	//--------------------------------------------------------------------------------
	// The mouth follows the level of the voice playing under the AudioManager key.
	public void SetLipSyncAudioKey(string audioKey, bool smoothingLipSync, float volumeScale)
	{
		// A non-empty key wins over auto speak in UpdateMouth; null or empty turns lip sync off.
		_LipSyncAudioKey = audioKey;
		_SmoothingLipSync = smoothingLipSync;
		_LipSyncVolumeScale = volumeScale;
	}

	//--------------------------------------------------------------------------------
	public void SetDragEnabled(bool enabled)
	{
		_DragEnabled = enabled;
	}

	//--------------------------------------------------------------------------------
	public void SetDragManager(float x, float y)
	{
		// Sets the target that update() moves the read-back point toward; Update drives it only
		// while drag is enabled.
		_DragManager.Set(x, y);
	}

	//--------------------------------------------------------------------------------
	public void UpdateDragManager()
	{
		_DragManager.update();
	}

	//--------------------------------------------------------------------------------
	public float GetDragManagerX()
	{
		return _DragManager.getX();
	}

	//--------------------------------------------------------------------------------
	public float GetDragManagerY()
	{
		return _DragManager.getY();
	}

	//--------------------------------------------------------------------------------
	// Face, body and eyes turn toward the drag point (-1 to 1 on each axis).
	public void SetDragValue(float dragX, float dragY)
	{
		if (_Live2DModel == null) {
			return;
		}
		// ±1 becomes ±30 for the head, ±10 for the body and ±1 for the eyes; dragX 0.5 gives head
		// 15, body 5, eyes 0.5.
		_Live2DModel.setParamFloat("PARAM_ANGLE_X", dragX * 30);
		_Live2DModel.setParamFloat("PARAM_ANGLE_Y", dragY * 30);
		_Live2DModel.setParamFloat("PARAM_BODY_ANGLE_X", dragX * 10);
		_Live2DModel.setParamFloat("PARAM_EYE_BALL_X", dragX);
		_Live2DModel.setParamFloat("PARAM_EYE_BALL_Y", dragY);
	}

	//--------------------------------------------------------------------------------
	public bool EnableHitArea
	{
		set {
			_EnableHitArea = value;
			// Before LoadMainParts there may be no collider; the stored flag is applied when one
			// is made.
			BoxCollider box = GetComponent<BoxCollider>();
			if (box != null) {
				box.enabled = value;
			}
		}
	}

	//--------------------------------------------------------------------------------
	// The hit area of the last tap, reported once.
	public L2DHitArea.HitAreaType LastInputTap()
	{
		L2DHitArea.HitAreaType tap = _LastInputTap;
		// Reset on read, so a second call with no new tap returns None.
		_LastInputTap = L2DHitArea.HitAreaType.None;
		return tap;
	}

	//--------------------------------------------------------------------------------
	private void OnClick()
	{
		if (!_EnableHitArea || _Live2DModel == null) {
			return;
		}
		// The last touch is turned into a world point with the camera that handled it.
		Vector3 world = UICamera.currentCamera.ScreenToWorldPoint(UICamera.lastTouchPosition);
		Vector3 p = TransformToCanvasPosition(world.x, world.y);
		// The first hit in list order wins; a tap outside every area leaves any unread value in
		// place.
		foreach (L2DHitArea area in _HitAreas) {
			if (area.HitTest(_Live2DModel, p.x, p.y)) {
				_LastInputTap = area.Type;
				return;
			}
		}
	}

	//--------------------------------------------------------------------------------
	// iTween moves the object and sends OnTweenComplete with the completion at the end.
	public void Move(Hashtable iTweenArgs, LuaFunction completion)
	{
		// Stops a running tween first, so only one move runs at a time.
		StopMove();
		_IsRunningMove = true;
		iTween.MoveTo(gameObject, iTweenArgs);
	}

	//--------------------------------------------------------------------------------
	private void OnTweenComplete(object completion)
	{
		// Cleared before calling Lua so the callback can start another Move.
		_IsRunningMove = false;
		// Anything that is not a LuaFunction, null included, is ignored.
		LuaFunction func = completion as LuaFunction;
		if (func != null) {
			func.call();
		}
	}

	//--------------------------------------------------------------------------------
	public void StopMove()
	{
		// When a move runs, iTween.Stop ends every tween on the object, not only the move.
		if (_IsRunningMove) {
			_IsRunningMove = false;
			iTween.Stop(gameObject);
		}
	}

	//--------------------------------------------------------------------------------
	public bool IsRunningMove()
	{
		return _IsRunningMove;
	}

	//--------------------------------------------------------------------------------
	private void Update()
	{
		// Nothing runs before LoadMainParts or after Clear.
		if (_Live2DModel == null) {
			return;
		}
		foreach (MotionLayer layer in _Layers) {
			// A group waiting behind an exit motion starts on the first frame the exit has
			// finished, before parameters are applied.
			if (layer.NextGroup != null && layer.Queue.isFinished()) {
				StartGroup(layer, layer.NextGroup);
			}
			layer.Queue.updateParam(_Live2DModel);
		}
		// Drag values are written after the motions, so for those parameters they are the last set
		// this frame.
		if (_DragEnabled) {
			UpdateDragManager();
			SetDragValue(GetDragManagerX(), GetDragManagerY());
		}
		UpdateMouth();
	}

	//--------------------------------------------------------------------------------
	// Lip sync from the voice under the key; else, speaking on its own, the mouth opens and closes by itself.
	private void UpdateMouth()
	{
		float level;
		// A key with no playing voice gives level 0, closing the mouth.
		if (!string.IsNullOrEmpty(_LipSyncAudioKey)) {
			AudioSource voice = AudioManager.Instance.GetAudioSourceByKey(_LipSyncAudioKey, AudioLayerType.Voice);
			// Volume 0.4 with scale 1.5 gives 0.6.
			level = voice != null && voice.isPlaying ? Mathf.Clamp01(AudioManager.GetCurrentAudioVolume(voice) * _LipSyncVolumeScale) : 0;
		}
		else if (_AutoSpeak) {
			// |sin| swings between 0 and 1 about three times a second.
			level = Mathf.Abs(Mathf.Sin(Time.time * AutoSpeakSpeed));
		}
		else {
			// With neither source, the mouth parameter is left as the motions set it.
			return;
		}
		// From 0.2 toward 0.8, smoothing gives 0.5 this frame; without it the mouth jumps to 0.8.
		_MouthOpen = _SmoothingLipSync ? Mathf.Lerp(_MouthOpen, level, LipSyncSmoothing) : level;
		_Live2DModel.setParamFloat(ParamMouthOpenY, _MouthOpen);
	}

	//--------------------------------------------------------------------------------
	public void Clear()
	{
		// Runs while _IsRunningMove can still report a running tween.
		StopMove();
		foreach (MotionLayer layer in _Layers) {
			layer.Queue.stopAllMotions();
			layer.Group = null;
			layer.NextGroup = null;
		}
		_HitAreas.Clear();
		_LipSyncAudioKey = null;
		_AutoSpeak = false;
		// With the model null, Update and OnClick return early; Animator, xForm and the drag and
		// hit-area flags are kept for the next load.
		_Live2DModel = null;
		MainMocData = null;
		MainTexture = null;
	}
}
