// SLua stand-in (written from the project's calls): LuaTable and LuaFunction, references to Lua values.
using System;
using System.Collections;
using System.Collections.Generic;
using KeraLua;

namespace SLua
{
    /// <summary>
    /// LuaVar keeps a Lua value alive as a reference in its state's registry and pushes it back by
    /// that reference. It pushes nil once the reference is gone or the state is closed, and hands
    /// values to a different state through pushCopy. Dispose drops the reference directly, while
    /// the finalizer only queues it on the state's releasedRefs. LuaTable reads and writes through
    /// the get and set functions stored under slua.m in the registry, and enumerates a snapshot of
    /// its raw pairs. LuaFunction pushes itself and its arguments and returns what LuaState.pcall
    /// gives.
    /// </summary>
    public abstract class LuaVar : IDisposable
    {
        const int noRef = -2;

        protected LuaState state;
        protected int valueref = noRef;

        // A reference to the value at index p of l.
        protected LuaVar(IntPtr l, int p)
        {
            state = LuaState.get(l);
            Lua L = Lua.FromIntPtr(l);
            L.PushCopy(p);
            valueref = L.Ref(LuaRegistry.Index);
        }

        // A reference to the value on top of l, popped.
        protected LuaVar(LuaState state, IntPtr l)
        {
            this.state = state;
            valueref = Lua.FromIntPtr(l).Ref(LuaRegistry.Index);
        }

        internal bool alive
        {
            get { return valueref != noRef && !state.closed; }
        }

        internal void push(IntPtr l)
        {
            Lua L = Lua.FromIntPtr(l);
            if (!alive)
            {
                L.PushNil();
                return;
            }
            if (LuaState.find(l) != state)
            {
                pushCopy(l);
                return;
            }
            L.RawGetInteger(LuaRegistry.Index, valueref);
        }

        // Into another state only plain data can go: tables are copied, functions become nil.
        protected virtual void pushCopy(IntPtr l)
        {
            Lua.FromIntPtr(l).PushNil();
        }

        public virtual void Dispose()
        {
            if (alive)
            {
                Lua.FromIntPtr(state.L).Unref(LuaRegistry.Index, valueref);
            }
            valueref = noRef;
            GC.SuppressFinalize(this);
        }

        // The finalizer runs on the GC's thread: the reference is dropped later, on the Lua side's thread.
        ~LuaVar()
        {
            if (valueref != noRef && state != null)
            {
                state.releasedRefs.Enqueue(valueref);
            }
        }
    }

    public class LuaTable : LuaVar, IEnumerable<LuaTable.TablePair>
    {
        public struct TablePair
        {
            public object key;
            public object value;
        }

        public LuaTable(LuaState state) : base(state, newTable(state))
        {
        }

        public LuaTable(IntPtr l, int p) : base(l, p)
        {
        }

        static IntPtr newTable(LuaState state)
        {
            Lua.FromIntPtr(state.L).NewTable();
            return state.L;
        }

        object get(object key)
        {
            if (!alive)
            {
                return null;
            }
            IntPtr l = state.activeL;
            Lua L = Lua.FromIntPtr(l);
            L.CheckStack(4);
            L.GetField(LuaRegistry.Index, "slua.m");
            L.GetField(-1, "get");
            L.Remove(-2);
            push(l);
            LuaObject.pushVar(l, key);
            return LuaState.pcall(l, 2);
        }

        void set(object key, object value)
        {
            if (!alive)
            {
                return;
            }
            IntPtr l = state.activeL;
            Lua L = Lua.FromIntPtr(l);
            L.CheckStack(5);
            L.GetField(LuaRegistry.Index, "slua.m");
            L.GetField(-1, "set");
            L.Remove(-2);
            push(l);
            LuaObject.pushVar(l, key);
            LuaObject.pushVar(l, value);
            LuaState.pcall(l, 3);
        }

        public object this[string key]
        {
            get { return get(key); }
            set { set(key, value); }
        }

        public object this[int index]
        {
            get { return get(index); }
            set { set(index, value); }
        }

        public int length()
        {
            if (!alive)
            {
                return 0;
            }
            IntPtr l = state.activeL;
            Lua L = Lua.FromIntPtr(l);
            push(l);
            int n = L.RawLen(-1);
            L.Pop(1);
            return n;
        }

        // The pairs of the table (raw), read when enumeration starts.
        public IEnumerator<TablePair> GetEnumerator()
        {
            var pairs = new List<TablePair>();
            if (alive)
            {
                IntPtr l = state.activeL;
                Lua L = Lua.FromIntPtr(l);
                L.CheckStack(4);
                push(l);
                int t = L.GetTop();
                L.PushNil();
                while (L.Next(t))
                {
                    pairs.Add(new TablePair { key = LuaObject.checkVar(l, -2), value = LuaObject.checkVar(l, -1) });
                    L.Pop(1);
                }
                L.Pop(1);
            }
            return pairs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected override void pushCopy(IntPtr l)
        {
            Lua L = Lua.FromIntPtr(l);
            L.NewTable();
            foreach (TablePair pair in this)
            {
                LuaObject.pushVar(l, pair.key);
                LuaObject.pushVar(l, pair.value);
                L.RawSet(-3);
            }
        }
    }

    public class LuaFunction : LuaVar
    {
        public LuaFunction(IntPtr l, int p) : base(l, p)
        {
        }

        // Calls the function; a Lua error becomes a LuaException. Returns nothing: null, one value: it,
        // more: object[].
        public object call(params object[] args)
        {
            if (!alive)
            {
                return null;
            }
            IntPtr l = state.activeL;
            Lua L = Lua.FromIntPtr(l);
            if (args == null)
            {
                args = new object[] { null };
            }
            int n = args.Length;
            L.CheckStack(n + 4);
            push(l);
            for (int i = 0; i < n; i++)
            {
                LuaObject.pushVar(l, args[i]);
            }
            return LuaState.pcall(l, n);
        }

        public object call()
        {
            return call(new object[0]);
        }

        public object call(object a)
        {
            return call(new object[] { a });
        }

        public object call(object a, object b)
        {
            return call(new object[] { a, b });
        }
    }
}
