// UnityEngine stand-in: the player loop that runs scripts frame by frame, coroutines and Time.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();

        public static bool quitRequested;

        const float FixedDeltaTime = 0.02f;
        static float fixedTime;

        // Runs one frame: Start, Update, coroutines, LateUpdate, then the destroys that are due.
        public static void Step(float deltaTime = 1f / 60f)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += deltaTime;

            bool startedAny = true;
            while (startedAny)
            {
                startedAny = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                {
                    if (!mb.started && mb.isActiveAndEnabled)
                    {
                        mb.started = true;
                        startedAny = true;
                        mb.Message("Start", null);
                    }
                }
            }
            // FixedUpdate at the default physics rate, as many times as the frame's time holds.
            for (fixedTime += Time.deltaTime; fixedTime >= FixedDeltaTime; fixedTime -= FixedDeltaTime)
            {
                // During these calls Time.deltaTime still holds the frame's delta, while Unity
                // reports Time.fixedDeltaTime inside FixedUpdate. The number of steps per frame is
                // also not capped by a maximum delta time.
                Send("FixedUpdate", true);
            }
            Send("Update", true);
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                foreach (Coroutine c in mb.coroutines.ToArray())
                {
                    if (c.Ready(false))
                    {
                        c.Step();
                    }
                }
            }
            Send("LateUpdate", true);
            foreach (KeyValuePair<Object, float> pending in pendingDestroys.ToArray())
            {
                if (pending.Value <= Time.time)
                {
                    pendingDestroys.Remove(pending);
                    pending.Key.DestroyNow();
                }
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                foreach (Coroutine c in mb.coroutines.ToArray())
                {
                    if (c.Ready(true))
                    {
                        c.Step();
                    }
                }
            }
            Input.EndFrame();
        }

        // Sends a message to every active script; with startedOnly, to those whose Start has run.
        public static void Send(string message, object value, bool startedOnly = false)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.isActiveAndEnabled && (mb.started || !startedOnly))
                {
                    mb.Message(message, value);
                }
            }
        }

        static void Send(string message, bool startedOnly)
        {
            Send(message, null, startedOnly);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float realtimeSinceStartup;
        public static float timeScale = 1f;
        public static int frameCount;

        public static float unscaledTime
        {
            get { return realtimeSinceStartup; }
        }
    }

    public class YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// This operation is always finished at once. A real Unity AsyncOperation can report isDone
        /// false and progress below 1 until its work completes.
        /// </summary>
        public bool isDone = true;
        public float progress = 1f;
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly IEnumerator routine;
        object waitFor;
        float resumeTime;
        int yieldFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        internal bool Ready(bool endOfFrame)
        {
            if (done || (waitFor is WaitForEndOfFrame) != endOfFrame)
            {
                return false;
            }
            if (waitFor is WaitForSeconds)
            {
                return Time.time >= resumeTime;
            }
            if (waitFor is Coroutine)
            {
                return ((Coroutine)waitFor).done;
            }
            if (waitFor is AsyncOperation)
            {
                return ((AsyncOperation)waitFor).isDone;
            }
            return Time.frameCount > yieldFrame;
        }

        // Runs the routine to its next yield; a yielded IEnumerator runs nested until it ends.
        internal void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        Stop();
                    }
                    continue;
                }
                waitFor = top.Current;
                yieldFrame = Time.frameCount;
                if (waitFor is IEnumerator)
                {
                    stack.Push((IEnumerator)waitFor);
                    continue;
                }
                if (waitFor is WaitForSeconds)
                {
                    resumeTime = Time.time + ((WaitForSeconds)waitFor).seconds;
                }
                return;
            }
        }

        internal void Stop()
        {
            done = true;
            owner.coroutines.Remove(this);
        }
    }
}
