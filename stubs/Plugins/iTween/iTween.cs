// iTween stand-in: iTween, moves, value tweens and shakes set up by a hashtable, run as a component of their object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    // In the order of "easings" below.
    public enum EaseType
    {
        /// <summary>
        /// Unlike the enum in iTween itself, this list has no spring or punch entries, so passing
        /// such a name as "easetype" makes Enum.Parse throw here.
        /// </summary>
        easeInQuad, easeOutQuad, easeInOutQuad,
        easeInCubic, easeOutCubic, easeInOutCubic,
        easeInQuart, easeOutQuart, easeInOutQuart,
        easeInQuint, easeOutQuint, easeInOutQuint,
        easeInSine, easeOutSine, easeInOutSine,
        easeInExpo, easeOutExpo, easeInOutExpo,
        easeInCirc, easeOutCirc, easeInOutCirc,
        linear,
        easeInBounce, easeOutBounce, easeInOutBounce,
        easeInBack, easeOutBack, easeInOutBack,
        easeInElastic, easeOutElastic, easeInOutElastic,
    }

    public enum LoopType
    {
        none,
        loop,
        pingPong,
    }

    static readonly Easings[] easings =
    {
        Quadratic.EaseIn, Quadratic.EaseOut, Quadratic.EaseInOut,
        Cubic.EaseIn, Cubic.EaseOut, Cubic.EaseInOut,
        Quartic.EaseIn, Quartic.EaseOut, Quartic.EaseInOut,
        Quintic.EaseIn, Quintic.EaseOut, Quintic.EaseInOut,
        Sine.EaseIn, Sine.EaseOut, Sine.EaseInOut,
        Exponential.EaseIn, Exponential.EaseOut, Exponential.EaseInOut,
        Circular.EaseIn, Circular.EaseOut, Circular.EaseInOut,
        Linear.EaseNone,
        Bounce.EaseIn, Bounce.EaseOut, Bounce.EaseInOut,
        Back.EaseIn, Back.EaseOut, Back.EaseInOut,
        Elastic.EaseIn, Elastic.EaseOut, Elastic.EaseInOut,
    };

    string type;
    Hashtable args;
    float time;
    float delay;
    float elapsed;
    Easings easing;
    LoopType loopType;
    bool isLocal;
    bool running;
    bool done;
    Vector3 start;
    Vector3 end;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        // An odd count drops the last argument here without a word, whereas iTween logs an error
        // and returns null.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    // Moves to "position" or to "x"/"y"/"z" (local with "islocal").
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, "move", args);
    }

    // Counts a float "from" to "to", sending each value to "onupdate".
    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, "value", args);
    }

    // Shakes by up to "amount" about the start, less and less, then puts the object back.
    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Launch(target, "shake", args);
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.Finish();
        }
    }

    static void Launch(GameObject target, string type, Hashtable args)
    {
        foreach (iTween old in target.GetComponents<iTween>())
        {
            if (old.type == type)
            {
                old.Finish();
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.type = type;
        // Only the keys read here and in Begin and Send take effect; keys iTween also reads, such
        // as "speed", "onstart" or "ignoretimescale", do nothing in this stub.
        tween.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
        tween.time = tween.Float("time", 1f);
        tween.delay = tween.Float("delay", 0f);
        tween.isLocal = tween.args["islocal"] is bool && (bool)tween.args["islocal"];
        object ease = tween.args["easetype"];
        if (ease is string)
        {
            ease = Enum.Parse(typeof(EaseType), (string)ease, true);
        }
        // With no "easetype" this stub eases out quadratically, while iTween's default is
        // easeOutExpo.
        tween.easing = ease is EaseType ? easings[(int)ease] : Quadratic.EaseOut;
        object loop = tween.args["looptype"];
        if (loop is string)
        {
            loop = Enum.Parse(typeof(LoopType), (string)loop, true);
        }
        tween.loopType = loop is LoopType ? (LoopType)loop : LoopType.none;
    }

    float Float(string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    Vector3 Position
    {
        get { return isLocal ? transform.localPosition : transform.position; }
        set
        {
            if (isLocal)
            {
                transform.localPosition = value;
            }
            else
            {
                transform.position = value;
            }
        }
    }

    void Begin()
    {
        switch (type)
        {
            case "move":
                start = Position;
                end = args["position"] is Transform ? ((Transform)args["position"]).position : args["position"] is Vector3 ? (Vector3)args["position"] : start;
                end = new Vector3(Float("x", end.x), Float("y", end.y), Float("z", end.z));
                break;
            case "value":
                start = new Vector3(Float("from", 0f), 0f, 0f);
                end = new Vector3(Float("to", 0f), 0f, 0f);
                break;
            case "shake":
                start = Position;
                end = args["amount"] is Vector3 ? (Vector3)args["amount"] : new Vector3(Float("x", 0f), Float("y", 0f), Float("z", 0f));
                break;
        }
    }

    void Apply(float p)
    {
        float e = easing.Ease(p);
        switch (type)
        {
            case "move":
                Position = start + (end - start) * e;
                break;
            case "value":
                Send("onupdate", start.x + (end.x - start.x) * e);
                break;
            case "shake":
                float left = 1f - p;
                Position = start + new Vector3(UnityEngine.Random.Range(-end.x, end.x), UnityEngine.Random.Range(-end.y, end.y), UnityEngine.Random.Range(-end.z, end.z)) * left;
                break;
        }
    }

    void Update()
    {
        if (done)
        {
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed < delay)
        {
            return;
        }
        if (!running)
        {
            running = true;
            Begin();
        }
        float p = time > 0f ? Mathf.Min((elapsed - delay) / time, 1f) : 1f;
        Apply(p);
        if (p < 1f)
        {
            return;
        }
        if (loopType == LoopType.none)
        {
            Finish();
            Send("oncomplete", args["oncompleteparams"]);
            return;
        }
        elapsed = delay;
        if (loopType == LoopType.pingPong && type != "shake")
        {
            Vector3 v = start;
            start = end;
            end = v;
        }
    }

    void Finish()
    {
        done = true;
        Destroy(this);
    }

    // Sends the message named by the key to its "...target" object, or to this one.
    void Send(string key, object value)
    {
        string method = args[key] as string;
        if (method == null)
        {
            return;
        }
        GameObject receiver = args[key + "target"] as GameObject;
        (receiver ?? gameObject).SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
    }
}
