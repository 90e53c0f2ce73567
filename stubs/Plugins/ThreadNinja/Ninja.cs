// Thread Ninja stand-in: a coroutine whose steps run on a worker thread, and on the main thread between Ninja.JumpToUnity and Ninja.JumpBack.
using System;
using System.Collections;
using UnityEngine;

namespace CielaSpike
{
    public static class Ninja
    {
        public static readonly object JumpToUnity = new object();
        public static readonly object JumpBack = new object();
    }

    public class Task : IEnumerator
    {
        readonly IEnumerator routine;
        bool onWorker = true;
        System.Threading.Tasks.Task<bool> worker;
        object current;

        public Task(IEnumerator routine)
        {
            this.routine = routine;
        }

        public TaskState State { get; private set; }

        public object Current
        {
            get { return current; }
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }

        // One frame of the task for the engine's coroutine: on the worker thread it waits frames until the step ends;
        // on the main thread its yields are the engine's to wait on.
        public bool MoveNext()
        {
            State = TaskState.Running;
            current = null;
            while (true)
            {
                bool more;
                if (onWorker)
                {
                    if (worker == null)
                    {
                        worker = System.Threading.Tasks.Task.Run(() => routine.MoveNext());
                    }
                    if (!worker.IsCompleted)
                    {
                        return true;
                    }
                    if (worker.IsFaulted)
                    {
                        State = TaskState.Error;
                        Debug.LogException(worker.Exception.InnerException);
                        return false;
                    }
                    more = worker.Result;
                    worker = null;
                }
                else
                {
                    more = routine.MoveNext();
                }
                if (!more)
                {
                    State = TaskState.Done;
                    return false;
                }
                object y = routine.Current;
                if (y == Ninja.JumpToUnity || y == Ninja.JumpBack)
                {
                    onWorker = y == Ninja.JumpBack;
                }
                else if (!onWorker)
                {
                    current = y;
                    return true;
                }
            }
        }
    }

    public static class ThreadNinjaMonoBehaviourExtensions
    {
        public static Coroutine StartCoroutineAsync(this MonoBehaviour behaviour, IEnumerator routine, out Task task)
        {
            task = new Task(routine);
            return behaviour.StartCoroutine(task);
        }
    }
}
