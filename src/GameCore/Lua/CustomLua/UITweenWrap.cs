/*
 * Lets Lua scripts animate and control UI controls. Each static method takes a window handle and a
 * control handle and resolves them to a GameObject through GameWindow. If that lookup yields null,
 * the method returns without doing anything. Most methods come in pairs: the short form adds a
 * Uween tween toward a target, sets its easing from a UTweenEaseType through UTweenEraseHelper,
 * and hooks the Lua callback to the tween's OnComplete event, while the long form also sets a
 * start delay and an explicit start value. Other methods configure helper components obtained
 * through ComponentUtil, or forward to TweenUtil, which takes an iTween ease type instead. The
 * class keeps no state of its own; each call acts only on the components of the object it
 * resolves.
 */
using GameKit;
using UnityEngine;
using System.Collections.Generic;
using Uween;
using SLua;

/// <summary>
/// The SLua CustomLuaClass attribute marks this class for export, so Lua code can call its static
/// methods directly.
/// </summary>
[CustomLuaClass]
public class UITweenWrap
{
    /// <summary>
    /// Passes the resolved control and the requested animation kind to UIAnimTypeHelper.StopAnim,
    /// which does the actual stopping.
    /// </summary>
    public static void Stop(int wndHandle, int ctrlHandle, UIAnimType animType)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        // A handle pair that resolves to nothing is ignored rather than reported, so Lua gets no
        // error and no sign that the call had no effect; every wrapper below follows the same
        // early-return rule.
        if (obj == null)
        {
            return;
        }
        UIAnimTypeHelper.StopAnim(obj, animType);
    }
	
	/// <summary>
	/// Gets the CallBackPerInterval component on the control and resets it with a delegate that
	/// wraps the Lua function, handing over the interval unchanged. The delegate captures callBack,
	/// so the Lua function stays referenced for as long as the component holds that delegate.
	/// </summary>
	public static void StartCallBackPerInterval(int wndHandle, int ctrlHandle, LuaFunction callBack, float interval)
	{
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
			return;
		}
        var imp = ComponentUtil.GetComponent<GameKit.CallBackPerInterval>(obj);
		// The anonymous delegate adapts the Lua function to the parameterless delegate that Reset
		// takes; Lua receives no arguments when it is invoked.
		imp.Reset(delegate(){ callBack.call(); }, interval);
	}	

	
	/// <summary>
	/// Same flow as StartCallBackPerInterval, but it drives the CallBackOnce component; the
	/// interval is passed to Reset as given.
	/// </summary>
	public static void StartCallBackOnce(int wndHandle, int ctrlHandle, LuaFunction callBack, float interval)
	{
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
			return;
		}
		var imp = ComponentUtil.GetComponent<GameKit.CallBackOnce>(obj);
		imp.Reset(delegate(){ callBack.call(); }, interval);		
	}
    
    /// <summary>
    /// Only the interval field of BlinkSpriteFunction is set; nothing here starts or stops that
    /// component, so any visible change depends on how the component reads the field.
    /// </summary>
    public static void BlinkSprite(int wndHandle, int ctrlHandle, float interval)
	{
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
			return;
		}
        var imp = ComponentUtil.GetComponent<BlinkSpriteFunction>(obj);
        imp.interval = interval;		
	}

    /// <summary>
    /// Sets the label text on BlinkLabelFunction, then starts it with the interval. Because text is
    /// assigned first, anything StartAnimating reads from text already holds the new value.
    /// </summary>
    public static void BlinkLabel(int wndHandle, int ctrlHandle, string text, float interval)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        var imp = ComponentUtil.GetComponent<BlinkLabelFunction>(obj);
        imp.text = text;
        imp.StartAnimating(interval);
    }

	/// <summary>
	/// Copies the three wave parameters onto AlphaLoopFunction without starting anything
	/// explicitly. waveSpeed goes into the speed field, while basePhase and amplitude keep their
	/// names.
	/// </summary>
	public static void AlphaLoop(int wndHandle, int ctrlHandle, float waveSpeed, float basePhase, float amplitude)
	{
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
			return;
		}
        AlphaLoopFunction imp = ComponentUtil.GetComponent<AlphaLoopFunction>(obj);
        imp.speed = waveSpeed;
        imp.basePhase = basePhase;
        imp.amplitude = amplitude;
	}
    
    /// <summary>
    /// Obtaining the ShakeOnceFunction component is the only action and its result is not kept, so
    /// any shake comes from what that lookup does to the control.
    /// </summary>
    public static void ShakeOnce(int wndHandle, int ctrlHandle)
	{
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
			return;
		}
        ComponentUtil.GetComponent<ShakeOnceFunction>(obj);	
	}
    
    /// <summary>
    /// Same as ShakeOnce, but with ShakeUpDownFunction; the component reference is not kept.
    /// </summary>
    public static void ShakeUpDown(int wndHandle, int ctrlHandle)
	{
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
			return;
		}
        ComponentUtil.GetComponent<ShakeUpDownFunction>(obj);
	}


    /// <summary>
    /// Adds a TweenNull of the given duration to the control and calls the Lua function from its
    /// OnComplete event. No target value or easing is supplied.
    /// </summary>
    public static void AddNull(int wndHandle, int ctrlHandle, float duration, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenNull tween = TweenNull.Add(obj, duration);
        tween.OnComplete += delegate() { callback.call(); };
    }



    /// <summary>
    /// Short form of the pattern: adds a TweenValF that ends at to over duration and maps easeType
    /// through UTweenEraseHelper.GetErasings into Easing. The start value is not set here and is
    /// left to TweenValF.
    /// </summary>
    public static void AddValueF(int wndHandle, int ctrlHandle, float duration, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenValF tween = TweenValF.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate() { callback.call(); };
    }
    /// <summary>
    /// Long form: the end value goes into Add, and the start value is applied afterwards through
    /// From, with a delay before the run. For example, from 0, to 100, delay 0.5 and duration 2
    /// gives a tween set to go from 0 to 100 over 2 after waiting 0.5.
    /// </summary>
    public static void AddValueF(int wndHandle, int ctrlHandle, float duration, float delay, float from, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenValF tween = TweenValF.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        // OnComplete is subscribed with +=, so this adds to any handlers already on the returned
        // tween rather than replacing them; each call adds one more handler.
        tween.OnComplete += delegate() { callback.call(); };
    }

    /// <summary>
    /// Same pattern as AddValueF, applied through TweenA with a single float target.
    /// </summary>
    public static void AddA(int wndHandle, int ctrlHandle, float duration, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenA tween = TweenA.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddA: DelayTime and From are set on the tween returned by Add before the method
    /// returns.
    /// </summary>
    public static void AddA(int wndHandle, int ctrlHandle, float duration, float delay, float from, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenA tween = TweenA.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate() { callback.call(); };
    }

    
    /// <summary>
    /// Same pattern as AddValueF, but TweenC takes a Vector3 target.
    /// </summary>
    public static void AddC(int wndHandle, int ctrlHandle, float duration, Vector3 to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenC tween = TweenC.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddC; from and to are both Vector3, and from is applied through From after Add.
    /// </summary>
    public static void AddC(int wndHandle, int ctrlHandle, float duration, float delay, Vector3 from, Vector3 to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenC tween = TweenC.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate() { callback.call(); };
    }

    
    /// <summary>
    /// Same pattern as AddValueF, but TweenCA takes a four-component Vector4 target.
    /// </summary>
    public static void AddCA(int wndHandle, int ctrlHandle, float duration, Vector4 to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenCA tween = TweenCA.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddCA with Vector4 start and end values.
    /// </summary>
    public static void AddCA(int wndHandle, int ctrlHandle, float duration, float delay, Vector4 from, Vector4 to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenCA tween = TweenCA.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate() { callback.call(); };
    }

    /// <summary>
    /// Same pattern as AddValueF, applied through TweenX with a float target.
    /// </summary>
    public static void AddX(int wndHandle, int ctrlHandle, float duration, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenX tween = TweenX.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddX, adding a delay and an explicit start value.
    /// </summary>
    public static void AddX(int wndHandle, int ctrlHandle, float duration, float delay, float from, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenX tween = TweenX.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate() { callback.call(); };
    }

    /// <summary>
    /// Same pattern as AddValueF, applied through TweenY with a float target.
    /// </summary>
    public static void AddY(int wndHandle, int ctrlHandle, float duration, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenY tween = TweenY.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddY, adding a delay and an explicit start value.
    /// </summary>
    public static void AddY(int wndHandle, int ctrlHandle, float duration, float delay, float from, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenY tween = TweenY.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate () { callback.call(); };
    }
    
    /// <summary>
    /// Drives TweenXYZ with a single Vector3 target, unlike AddXYZ, which passes the three
    /// components separately.
    /// </summary>
    public static void AddP3(int wndHandle, int ctrlHandle, float duration, Vector3 to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenXYZ tween = TweenXYZ.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddP3 with Vector3 start and end values.
    /// </summary>
    public static void AddP3(int wndHandle, int ctrlHandle, float duration, float delay, Vector3 from, Vector3 to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenXYZ tween = TweenXYZ.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate() { callback.call(); };
    }

    
    /// <summary>
    /// Feeds three separate floats to TweenXYZ.Add, for Lua callers that hold plain numbers rather
    /// than a Vector3.
    /// </summary>
    public static void AddXYZ(int wndHandle, int ctrlHandle, float duration, float toX, float toY, float toZ, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenXYZ tween = TweenXYZ.Add(obj, duration, toX, toY, toZ);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddXYZ. The end components go into Add one by one, while the start components
    /// are packed into a Vector3 for From; fromX 1, fromY 2, fromZ 3 becomes (1, 2, 3).
    /// </summary>
    public static void AddXYZ(int wndHandle, int ctrlHandle, float duration, float delay, float fromX, float fromY, float fromZ, float toX, float toY, float toZ, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenXYZ tween = TweenXYZ.Add(obj, duration, toX, toY, toZ);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(new Vector3(fromX, fromY, fromZ));
        tween.OnComplete += delegate() { callback.call(); };
    }


    /// <summary>
    /// Uniform form of TweenSXYZ: the single to value is copied into all three components, so to
    /// 1.5 becomes (1.5, 1.5, 1.5).
    /// </summary>
    public static void AddSAll(int wndHandle, int ctrlHandle, float duration, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenSXYZ tween = TweenSXYZ.Add(obj, duration, new Vector3(to, to, to));
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddSAll; from is copied into all three components in the same way before being
    /// passed to From.
    /// </summary>
    public static void AddSAll(int wndHandle, int ctrlHandle, float duration, float delay, float from, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenSXYZ tween = TweenSXYZ.Add(obj, duration, new Vector3(to, to, to));
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(new Vector3(from, from, from));
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Per-component form of TweenSXYZ: the Vector3 target is passed as given, so each axis can end
    /// at a different value.
    /// </summary>
    public static void AddS3(int wndHandle, int ctrlHandle, float duration, Vector3 to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenSXYZ tween = TweenSXYZ.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddS3 with Vector3 start and end values.
    /// </summary>
    public static void AddS3(int wndHandle, int ctrlHandle, float duration, float delay, Vector3 from, Vector3 to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenSXYZ tween = TweenSXYZ.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate () { callback.call(); };
    }
    
    /// <summary>
    /// Uses TweenSXY with one float, whereas AddSAll builds a Vector3 for TweenSXYZ.
    /// </summary>
    public static void AddSAll2(int wndHandle, int ctrlHandle, float duration, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenSXY tween = TweenSXY.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    public static void AddSAll2(int wndHandle, int ctrlHandle, float duration, float delay, float from, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenSXY tween = TweenSXY.Add(obj, duration, to);
        tween.DelayTime = delay;
        // In this long form, From is called before Easing is set, the reverse of the other long
        // forms; both are set before the method returns.
        tween.From(from);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }

    /// <summary>
    /// Same pattern as AddValueF, applied through TweenSX with a float target.
    /// </summary>
    public static void AddSX(int wndHandle, int ctrlHandle, float duration, float toX, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenSX tween = TweenSX.Add(obj, duration, toX);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddSX, adding a delay and an explicit start value.
    /// </summary>
    public static void AddSX(int wndHandle, int ctrlHandle, float duration, float delay, float fromX, float toX, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenSX tween = TweenSX.Add(obj, duration, toX);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(fromX);
        tween.OnComplete += delegate () { callback.call(); };
    }

    /// <summary>
    /// Same pattern as AddValueF, applied through TweenSY with a float target.
    /// </summary>
    public static void AddSY(int wndHandle, int ctrlHandle, float duration, float toY, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenSY tween = TweenSY.Add(obj, duration, toY);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddSY, adding a delay and an explicit start value.
    /// </summary>
    public static void AddSY(int wndHandle, int ctrlHandle, float duration, float delay, float fromY, float toY, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenSY tween = TweenSY.Add(obj, duration, toY);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(fromY);
        tween.OnComplete += delegate () { callback.call(); };
    }

    /// <summary>
    /// Same pattern as AddValueF, applied through TweenRZ with a float target.
    /// </summary>
    public static void AddRZ(int wndHandle, int ctrlHandle, float duration, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenRZ tween = TweenRZ.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddRZ, adding a delay and an explicit start value.
    /// </summary>
    public static void AddRZ(int wndHandle, int ctrlHandle, float duration, float delay, float from, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenRZ tween = TweenRZ.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate () { callback.call(); };
    }

    /// <summary>
    /// Same pattern as AddValueF, applied through TweenRX with a float target.
    /// </summary>
    public static void AddRX(int wndHandle, int ctrlHandle, float duration, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenRX tween = TweenRX.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddRX, adding a delay and an explicit start value.
    /// </summary>
    public static void AddRX(int wndHandle, int ctrlHandle, float duration, float delay, float from, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenRX tween = TweenRX.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate () { callback.call(); };
    }

    /// <summary>
    /// Same pattern as AddValueF, applied through TweenRY with a float target.
    /// </summary>
    public static void AddRY(int wndHandle, int ctrlHandle, float duration, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenRY tween = TweenRY.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddRY, adding a delay and an explicit start value.
    /// </summary>
    public static void AddRY(int wndHandle, int ctrlHandle, float duration, float delay, float from, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenRY tween = TweenRY.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate () { callback.call(); };
    }

    
    /// <summary>
    /// Drives TweenRXYZ with a Vector3 target, so all three components are given in one call.
    /// </summary>
    public static void AddR3(int wndHandle, int ctrlHandle, float duration, Vector3 to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenRXYZ tween = TweenRXYZ.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddR3 with Vector3 start and end values.
    /// </summary>
    public static void AddR3(int wndHandle, int ctrlHandle, float duration, float delay, Vector3 from, Vector3 to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenRXYZ tween = TweenRXYZ.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate () { callback.call(); };
    }


    /// <summary>
    /// Same pattern as AddValueF, but TweenW takes an int target, unlike the float-based wrappers.
    /// </summary>
    public static void AddW(int wndHandle, int ctrlHandle, float duration, int to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenW tween = TweenW.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddW; both from and to are ints, while duration and delay stay floats.
    /// </summary>
    public static void AddW(int wndHandle, int ctrlHandle, float duration, float delay, int from, int to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenW tween = TweenW.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate () { callback.call(); };
    }

    /// <summary>
    /// Same pattern as AddW, applied through TweenH with an int target.
    /// </summary>
    public static void AddH(int wndHandle, int ctrlHandle, float duration, int to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenH tween = TweenH.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddH with int start and end values.
    /// </summary>
    public static void AddH(int wndHandle, int ctrlHandle, float duration, float delay, int from, int to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenH tween = TweenH.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate () { callback.call(); };
    }

    /// <summary>
    /// Drives TweenWH with a Vector2 target, so both components are given in one call.
    /// </summary>
    public static void AddWH(int wndHandle, int ctrlHandle, float duration, Vector2 to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenWH tween = TweenWH.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddWH with Vector2 start and end values.
    /// </summary>
    public static void AddWH(int wndHandle, int ctrlHandle, float duration, float delay, Vector2 from, Vector2 to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenWH tween = TweenWH.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate () { callback.call(); };
    }
    
    /// <summary>
    /// Uses Unity's own GetComponent, which returns null when no TransformBinder is present, so a
    /// control without a binder is left unchanged.
    /// </summary>
    public static void ClearTransformBinder(int wndHandle, int ctrlHandle)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        var imp = obj.GetComponent<TransformBinder>();
        // The test relies on UnityEngine.Object's bool conversion, which is false for null and for
        // already destroyed components. Destroy removes the component later in the frame, not
        // immediately.
        if (imp)
        {
            GameObject.Destroy(imp);            
        }
	}
	
    /// <summary>
    /// Resolves the control and the target through GetObject, using only their control handles; if
    /// either is missing, nothing is bound.
    /// </summary>
    public static void AddTransformBinder(int wndHandle, int ctrlHandle, int targetCtrlHandle, Vector3 posDiff)
    {
        var obj = GameWindow.GetObject(ctrlHandle);
        var target = GameWindow.GetObject(targetCtrlHandle);
        if (obj == null || target == null)
        {
            return;
        }
        var imp = ComponentUtil.GetComponent<TransformBinder>(obj);
        // Only x and y of posDiff reach Bind; an offset of (10, 20, 5) becomes (10, 20).
        imp.Bind(target, new Vector2(posDiff.x, posDiff.y));
	}
	
    /// <summary>
    /// Scalar variant for callers passing separate numbers. As with the vector form, only posDiffX
    /// and posDiffY go into the Vector2 passed to Bind.
    /// </summary>
    public static void AddTransformBinderScalar(int wndHandle, int ctrlHandle, int targetCtrlHandle, float posDiffX, float posDiffY, float posDiffZ)
    {
        var obj = GameWindow.GetObject(ctrlHandle);
        var target = GameWindow.GetObject(targetCtrlHandle);
        if (obj == null || target == null)
        {
            return;
        }
        var imp = ComponentUtil.GetComponent<TransformBinder>(obj);
        imp.Bind(target, new Vector2(posDiffX, posDiffY));
	}

    /// <summary>
    /// Same pattern as AddValueF, applied through TweenFillAmount with a float target.
    /// </summary>
    public static void AddFillAmount(int wndHandle, int ctrlHandle, float duration, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenFillAmount tween = TweenFillAmount.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate() { callback.call(); };
    }
    
    /// <summary>
    /// Long form of AddFillAmount, adding a delay and an explicit start value.
    /// </summary>
    public static void AddFillAmount(int wndHandle, int ctrlHandle, float duration, float delay, float from, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenFillAmount tween = TweenFillAmount.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate() { callback.call(); };
    }

	
	/// <summary>
	/// Returns TweenUtil.OffScreenPosition() to Lua unchanged; no handle is involved.
	/// </summary>
	public static Vector2 OffScreenPosition()
	{
		return TweenUtil.OffScreenPosition ();
	}
	
    /// <summary>
    /// Forwards the resolved control to TweenUtil.MoveToOffScreenPortraitLeft, which does the
    /// moving.
    /// </summary>
    public static void MoveToOffScreenPortraitLeft(int wndHandle, int ctrlHandle)
	{
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
			return;
		}
        TweenUtil.MoveToOffScreenPortraitLeft(obj);
	}
	
    /// <summary>
    /// Forwards the resolved control to TweenUtil.MoveToOffScreenPortraitRight, which does the
    /// moving.
    /// </summary>
    public static void MoveToOffScreenPortraitRight(int wndHandle, int ctrlHandle)
	{
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
			return;
		}
		TweenUtil.MoveToOffScreenPortraitRight (obj);
	}
	
	/// <summary>
	/// Moves the control through TweenUtil using an iTween ease type rather than the UTweenEaseType
	/// that the Add wrappers use. interval is passed as the timing argument.
	/// </summary>
	public static void MoveTo(int wndHandle, int ctrlHandle, Vector3 to, float interval, iTween.EaseType iTweenEaseType, LuaFunction completion)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
		// completion is checked inside the delegate, so a nil Lua completion still lets the move
		// run and simply skips the callback.
		TweenUtil.MoveTo (obj, to, interval, iTweenEaseType, delegate() {  if (completion != null)
			{
				completion.call();
			}
		} );
	}
	
	/// <summary>
	/// Collects the controls named by numbers in targetHandles and moves them with one
	/// TweenUtil.MoveTo call and one completion wrapper. Table keys are ignored; only the values
	/// are read.
	/// </summary>
	public static void MoveAllTo(int wndHandle, LuaTable targetHandles, Vector3 to, float interval, iTween.EaseType iTweenEaseType, LuaFunction completion)
	{
		var gameObjList = new List<GameObject>();
		foreach (LuaTable.TablePair kv in targetHandles)
		{
			// Only values that arrive as double are used; values of any other type, such as
			// strings or nested tables, are skipped.
			if (kv.value.GetType() == typeof(double))
			{
                // Convert.ToInt32 rounds to the nearest integer, sending halves to the even
                // neighbour, so 3.5 becomes 4 and 2.5 becomes 2. A value outside the int range
                // throws OverflowException. Handles that GetObject cannot resolve are dropped.
                var obj = GameWindow.GetObject(System.Convert.ToInt32((double)kv.value));
                if (obj != null)
                {
					gameObjList.Add(obj);
				}
			}
		}

		// If no value resolved, the list is empty, but it is still passed to TweenUtil.MoveTo
		// together with the completion wrapper.
		TweenUtil.MoveTo(gameObjList, to, interval, iTweenEaseType, delegate() {
			if (completion != null)
			{
				completion.call();
			}
		});
		
	}
	
    /// <summary>
    /// Reads every component on the control that is a Tween or derives from it, in one pass.
    /// </summary>
    public static void SkipAll(int wndHandle, int ctrlHandle)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
		
		var components = obj.GetComponents<Tween>();
		foreach(Tween tw in components){
			// Only enabled tweens are skipped; disabled ones are left as they are.
			if(tw.enabled){
				tw.Skip();
			}
		}
    }
	
	
    /// <summary>
    /// Same pattern as AddValueF, applied through TweenPanelOffsetX with a float target.
    /// </summary>
    public static void AddPanelOffsetX(int wndHandle, int ctrlHandle, float duration, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenPanelOffsetX tween = TweenPanelOffsetX.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate() { callback.call(); };
    }
    /// <summary>
    /// Long form of AddPanelOffsetX, adding a delay and an explicit start value.
    /// </summary>
    public static void AddPanelOffsetX(int wndHandle, int ctrlHandle, float duration, float delay,float from, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenPanelOffsetX tween = TweenPanelOffsetX.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate () { callback.call(); };
    }


    /// <summary>
    /// Same pattern as AddValueF, applied through TweenPanelOffsetY with a float target.
    /// </summary>
    public static void AddPanelOffsetY(int wndHandle, int ctrlHandle, float duration, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenPanelOffsetY tween = TweenPanelOffsetY.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate () { callback.call(); };
    }
    /// <summary>
    /// Long form of AddPanelOffsetY, adding a delay and an explicit start value.
    /// </summary>
    public static void AddPanelOffsetY(int wndHandle, int ctrlHandle, float duration, float delay, float from, float to, UTweenEaseType easeType, LuaFunction callback)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenPanelOffsetY tween = TweenPanelOffsetY.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate () { callback.call(); };
    }

    /// <summary>
    /// Like AddValueF, but it takes two Lua functions: update receives each float value that
    /// TweenUpdate reports through UpdateCallback, and complete is called from OnComplete.
    /// </summary>
    public static void UpdateValue(int wndHandle, int ctrlHandle, float duration, float to, UTweenEaseType easeType, LuaFunction update, LuaFunction complete)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenUpdate tween = TweenUpdate.Add(obj, duration, to);
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.OnComplete += delegate() { complete.call(); };
        // UpdateCallback is assigned with =, so it replaces any earlier update delegate on the
        // returned tween, while OnComplete gains one more handler with +=.
        tween.UpdateCallback = delegate(float value) { update.call(value); };
    }


    /// <summary>
    /// Long form of UpdateValue. The delay and start value are set before both callbacks are
    /// attached, so the values update receives run from from to to.
    /// </summary>
    public static void UpdateValue(int wndHandle, int ctrlHandle, float duration, float delay, float from, float to, UTweenEaseType easeType, LuaFunction update, LuaFunction complete)
    {
        var obj = GameWindow.GetWindowControl(wndHandle, ctrlHandle);
        if (obj == null)
        {
            return;
        }
        TweenUpdate tween = TweenUpdate.Add(obj, duration, to);
        tween.DelayTime = delay;
        tween.Easing = UTweenEraseHelper.GetErasings(easeType);
        tween.From(from);
        tween.OnComplete += delegate() { complete.call(); };
        tween.UpdateCallback = delegate(float value) { update.call(value); };
    }
}
