// SLua stand-in (written from the project's calls): LuaObject, the helpers the binders call, over KeraLua.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using LuaInterface;

namespace SLua
{
    public partial class LuaObject
    {
        static readonly object sync = new object();
        static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
        static readonly Dictionary<LuaCSFunction, int> functionIds = new Dictionary<LuaCSFunction, int>();
        static readonly KeraLua.LuaFunction trampolineFunction = trampoline;
        internal static readonly IntPtr errorMark = new IntPtr(0x51A0E77);
        [ThreadStatic] static string pendingError;
        [ThreadStatic] internal static IntPtr currentL;

        static readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        static int nextObjectId = 1;

        // Conversions of engine value types, filled by LuaObject.Unity.cs.
        internal static readonly Dictionary<Type, Func<IntPtr, int, object>> valueCheckers = new Dictionary<Type, Func<IntPtr, int, object>>();
        internal static readonly Dictionary<Type, Func<IntPtr, int, bool>> valueMatchers = new Dictionary<Type, Func<IntPtr, int, bool>>();
        internal static readonly Dictionary<Type, Action<IntPtr, object>> valuePushers = new Dictionary<Type, Action<IntPtr, object>>();
        internal static Func<object, bool> isDestroyed = o => false;

        internal enum Kind { Method, StaticMethod, Getter, Setter, StaticGetter, StaticSetter }

        internal struct Member
        {
            public string name;
            public Kind kind;
            public LuaCSFunction func;
        }

        internal class ClassInfo
        {
            public string name;
            public List<Member> members = new List<Member>();

            public void add(string name, Kind kind, LuaCSFunction func)
            {
                if (func != null)
                {
                    members.Add(new Member { name = name, kind = kind, func = func });
                }
            }
        }

        // ---- errors and C# functions ----

        internal static void setError(string message)
        {
            pendingError = message ?? "error";
        }

        // Every C# function reaches Lua through this native callback, which never lets an error unwind:
        // it returns (errorMark, message) and the Lua wrapper made by pushFunction raises it.
        static int trampoline(IntPtr l)
        {
            Lua L = Lua.FromIntPtr(l);
            int id = (int)L.ToInteger(Lua.UpValueIndex(1));
            LuaCSFunction f;
            lock (sync)
            {
                f = functions[id];
            }
            string saved = pendingError;
            IntPtr savedL = currentL;
            pendingError = null;
            currentL = l;
            int n;
            try
            {
                n = f(l);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                pendingError = e.InnerException.ToString();
                n = 0;
            }
            catch (Exception e)
            {
                pendingError = e.ToString();
                n = 0;
            }
            string error = pendingError;
            pendingError = saved;
            currentL = savedL;
            if (error == null)
            {
                return n;
            }
            L.SetTop(0);
            L.PushLightUserData(errorMark);
            pushString(L, error);
            return 2;
        }

        public static void pushFunction(IntPtr l, LuaCSFunction f)
        {
            int id;
            lock (sync)
            {
                if (!functionIds.TryGetValue(f, out id))
                {
                    id = functions.Count;
                    functions.Add(f);
                    functionIds[f] = id;
                }
            }
            Lua L = Lua.FromIntPtr(l);
            L.GetField(LuaRegistry.Index, "slua.wrap");
            L.PushInteger(id);
            L.PushCClosure(trampolineFunction, 1);
            L.Call(1, 1);
        }

        // ---- reading arguments ----

        static string typeName(Lua L, int p)
        {
            return L.TypeName(L.Type(p));
        }

        static Exception argError(IntPtr l, int p, string expected)
        {
            return new ArgumentException(string.Format("argument {0}: {1} expected, got {2}", p, expected, typeName(Lua.FromIntPtr(l), p)));
        }

        internal static double checkNumber(IntPtr l, int p)
        {
            Lua L = Lua.FromIntPtr(l);
            if (L.Type(p) == LuaType.Number)
            {
                return L.ToNumber(p);
            }
            if (L.Type(p) == LuaType.String)
            {
                double d;
                if (double.TryParse(toStringValue(l, p), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                {
                    return d;
                }
            }
            throw argError(l, p, "number");
        }

        public static string toStringValue(IntPtr l, int p)
        {
            Lua L = Lua.FromIntPtr(l);
            switch (L.Type(p))
            {
                case LuaType.String:
                    return Encoding.UTF8.GetString(L.ToBuffer(p, false));
                case LuaType.Number:
                    if (L.IsInteger(p))
                    {
                        return L.ToInteger(p).ToString(CultureInfo.InvariantCulture);
                    }
                    return formatNumber(L.ToNumber(p));
                default:
                    return null;
            }
        }

        static string formatNumber(double d)
        {
            if (Math.Floor(d) == d && Math.Abs(d) < 1e15)
            {
                return ((long)d).ToString(CultureInfo.InvariantCulture);
            }
            return d.ToString("R", CultureInfo.InvariantCulture);
        }

        public static bool checkType(IntPtr l, int p, out int v)
        {
            v = (int)checkNumber(l, p);
            return true;
        }

        public static bool checkType(IntPtr l, int p, out long v)
        {
            Lua L = Lua.FromIntPtr(l);
            v = L.IsInteger(p) ? L.ToInteger(p) : (long)checkNumber(l, p);
            return true;
        }

        public static bool checkType(IntPtr l, int p, out float v)
        {
            v = (float)checkNumber(l, p);
            return true;
        }

        public static bool checkType(IntPtr l, int p, out double v)
        {
            v = checkNumber(l, p);
            return true;
        }

        public static bool checkType(IntPtr l, int p, out bool v)
        {
            v = Lua.FromIntPtr(l).ToBoolean(p);
            return true;
        }

        public static bool checkType(IntPtr l, int p, out string v)
        {
            Lua L = Lua.FromIntPtr(l);
            LuaType t = L.Type(p);
            if (t == LuaType.Nil || t == LuaType.None)
            {
                v = null;
                return true;
            }
            if (t == LuaType.String || t == LuaType.Number)
            {
                v = toStringValue(l, p);
                return true;
            }
            throw argError(l, p, "string");
        }

        public static bool checkType(IntPtr l, int p, out LuaFunction v)
        {
            Lua L = Lua.FromIntPtr(l);
            LuaType t = L.Type(p);
            if (t == LuaType.Nil || t == LuaType.None)
            {
                v = null;
                return true;
            }
            if (t == LuaType.Function)
            {
                v = new LuaFunction(l, p);
                return true;
            }
            throw argError(l, p, "function");
        }

        public static bool checkType(IntPtr l, int p, out LuaTable v)
        {
            Lua L = Lua.FromIntPtr(l);
            LuaType t = L.Type(p);
            if (t == LuaType.Nil || t == LuaType.None)
            {
                v = null;
                return true;
            }
            if (t == LuaType.Table)
            {
                v = new LuaTable(l, p);
                return true;
            }
            throw argError(l, p, "table");
        }

        // Any other type: objects, enums, lists, delegates, engine value types.
        public static bool checkType<T>(IntPtr l, int p, out T v)
        {
            v = (T)checkVar(l, p, typeof(T));
            return true;
        }

        /// <summary>
        /// This stub converts through checkVar, so an enum argument may also be given as the name
        /// of a value in a Lua string (parsed with Enum.Parse) or as nil, which gives the zero
        /// value. SLua reads the argument only as a Lua integer, so a name or nil there raises an
        /// error.
        /// </summary>
        public static bool checkEnum<T>(IntPtr l, int p, out T v) where T : struct
        {
            v = (T)checkVar(l, p, typeof(T));
            return true;
        }

        public static object checkSelf(IntPtr l)
        {
            object o = toUserObject(l, 1);
            if (o == null)
            {
                throw argError(l, 1, "self (a C# object)");
            }
            return o;
        }

        internal static object toUserObject(IntPtr l, int p)
        {
            Lua L = Lua.FromIntPtr(l);
            if (L.Type(p) != LuaType.UserData)
            {
                return null;
            }
            IntPtr ud = L.ToUserData(p);
            if (ud == IntPtr.Zero)
            {
                return null;
            }
            int id = Marshal.ReadInt32(ud);
            lock (sync)
            {
                object o;
                return objects.TryGetValue(id, out o) ? o : null;
            }
        }

        // The Lua value at p as C#: nil null, boolean bool, number double, string, table LuaTable,
        // function LuaFunction, userdata its object.
        public static object checkVar(IntPtr l, int p)
        {
            Lua L = Lua.FromIntPtr(l);
            switch (L.Type(p))
            {
                case LuaType.Boolean:
                    return L.ToBoolean(p);
                case LuaType.Number:
                    return L.ToNumber(p);
                case LuaType.String:
                    return toStringValue(l, p);
                case LuaType.Table:
                    return new LuaTable(l, p);
                case LuaType.Function:
                    return new LuaFunction(l, p);
                case LuaType.UserData:
                    return toUserObject(l, p);
                case LuaType.LightUserData:
                    return L.ToUserData(p);
                default:
                    return null;
            }
        }

        // The Lua value at p converted to type t, or an ArgumentException.
        public static object checkVar(IntPtr l, int p, Type t)
        {
            Lua L = Lua.FromIntPtr(l);
            LuaType lt = L.Type(p);
            if (t == typeof(object))
            {
                return checkVar(l, p);
            }
            Type u = Nullable.GetUnderlyingType(t);
            if (u != null)
            {
                if (lt == LuaType.Nil || lt == LuaType.None)
                {
                    return null;
                }
                t = u;
            }
            Func<IntPtr, int, object> checker;
            if (valueCheckers.TryGetValue(t, out checker))
            {
                return checker(l, p);
            }
            switch (lt)
            {
                case LuaType.Nil:
                case LuaType.None:
                    return t.IsValueType ? Activator.CreateInstance(t) : null;
                case LuaType.Boolean:
                    if (t == typeof(bool))
                    {
                        return L.ToBoolean(p);
                    }
                    break;
                case LuaType.Number:
                    if (t.IsEnum)
                    {
                        return Enum.ToObject(t, (long)L.ToNumber(p));
                    }
                    if (t == typeof(string))
                    {
                        return toStringValue(l, p);
                    }
                    if (t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr))
                    {
                        double d = L.ToNumber(p);
                        if (t == typeof(float) || t == typeof(double))
                        {
                            return Convert.ChangeType(d, t, CultureInfo.InvariantCulture);
                        }
                        long n = L.IsInteger(p) ? L.ToInteger(p) : (long)d;
                        return Convert.ChangeType(n, t, CultureInfo.InvariantCulture);
                    }
                    if (t == typeof(decimal))
                    {
                        return (decimal)L.ToNumber(p);
                    }
                    break;
                case LuaType.String:
                    if (t == typeof(string))
                    {
                        return toStringValue(l, p);
                    }
                    if (t.IsEnum)
                    {
                        return Enum.Parse(t, toStringValue(l, p));
                    }
                    if (t.IsPrimitive && t != typeof(bool))
                    {
                        return Convert.ChangeType(checkNumber(l, p), t, CultureInfo.InvariantCulture);
                    }
                    break;
                case LuaType.Table:
                    if (t.IsAssignableFrom(typeof(LuaTable)))
                    {
                        return new LuaTable(l, p);
                    }
                    object list = tableToList(l, p, t);
                    if (list != null)
                    {
                        return list;
                    }
                    break;
                case LuaType.Function:
                    if (t.IsAssignableFrom(typeof(LuaFunction)))
                    {
                        return new LuaFunction(l, p);
                    }
                    if (typeof(Delegate).IsAssignableFrom(t))
                    {
                        return makeDelegate(t, new LuaFunction(l, p));
                    }
                    break;
                case LuaType.UserData:
                    object o = toUserObject(l, p);
                    if (o == null || t.IsInstanceOfType(o))
                    {
                        return o;
                    }
                    if (o is IConvertible && typeof(IConvertible).IsAssignableFrom(t))
                    {
                        return Convert.ChangeType(o, t, CultureInfo.InvariantCulture);
                    }
                    break;
                case LuaType.LightUserData:
                    if (t == typeof(IntPtr))
                    {
                        return L.ToUserData(p);
                    }
                    break;
            }
            throw argError(l, p, t.FullName);
        }

        // A Lua sequence as T[] or List<T> (or another IList with a default constructor).
        static object tableToList(IntPtr l, int p, Type t)
        {
            Type element;
            if (t.IsArray)
            {
                element = t.GetElementType();
            }
            else if (t.IsGenericType && typeof(IList).IsAssignableFrom(t) && t.GetGenericArguments().Length == 1)
            {
                element = t.GetGenericArguments()[0];
            }
            else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IList<>) || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>))
            {
                element = t.GetGenericArguments()[0];
                t = typeof(List<>).MakeGenericType(element);
            }
            else
            {
                return null;
            }
            Lua L = Lua.FromIntPtr(l);
            p = L.AbsIndex(p);
            int n = (int)L.RawLen(p);
            var items = new List<object>();
            L.CheckStack(2);
            for (int i = 1; i <= n; i++)
            {
                L.RawGetInteger(p, i);
                try
                {
                    items.Add(checkVar(l, -1, element));
                }
                finally
                {
                    L.Pop(1);
                }
            }
            if (t.IsArray)
            {
                Array a = Array.CreateInstance(element, n);
                for (int i = 0; i < n; i++)
                {
                    a.SetValue(items[i], i);
                }
                return a;
            }
            var list = (IList)Activator.CreateInstance(t);
            foreach (object item in items)
            {
                list.Add(item);
            }
            return list;
        }

        // Does the Lua value at p fit type t (used to choose among overloads)?
        public static bool matchType(IntPtr l, int p, Type t)
        {
            Lua L = Lua.FromIntPtr(l);
            LuaType lt = L.Type(p);
            if (t == typeof(object))
            {
                return true;
            }
            Type u = Nullable.GetUnderlyingType(t);
            if (u != null)
            {
                if (lt == LuaType.Nil)
                {
                    return true;
                }
                t = u;
            }
            Func<IntPtr, int, bool> matcher;
            if (valueMatchers.TryGetValue(t, out matcher))
            {
                return matcher(l, p);
            }
            switch (lt)
            {
                case LuaType.Nil:
                case LuaType.None:
                    return !t.IsValueType;
                case LuaType.Boolean:
                    return t == typeof(bool);
                case LuaType.Number:
                    return (t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr)) || t.IsEnum || t == typeof(decimal);
                case LuaType.String:
                    return t == typeof(string);
                case LuaType.Table:
                    return t.IsAssignableFrom(typeof(LuaTable)) || t.IsArray || (t.IsGenericType && typeof(IEnumerable).IsAssignableFrom(t));
                case LuaType.Function:
                    return t.IsAssignableFrom(typeof(LuaFunction)) || typeof(Delegate).IsAssignableFrom(t);
                case LuaType.UserData:
                    object o = toUserObject(l, p);
                    return o != null && t.IsInstanceOfType(o);
                default:
                    return false;
            }
        }

        // The arguments from `from` to `total` match the types, one each.
        public static bool matchType(IntPtr l, int total, int from, params Type[] types)
        {
            if (total - from + 1 != types.Length)
            {
                return false;
            }
            for (int i = 0; i < types.Length; i++)
            {
                if (!matchType(l, from + i, types[i]))
                {
                    return false;
                }
            }
            return true;
        }

        // ---- pushing values ----

        internal static void pushString(Lua L, string s)
        {
            if (s == null)
            {
                L.PushNil();
            }
            else
            {
                L.PushBuffer(Encoding.UTF8.GetBytes(s));
            }
        }

        // A whole double goes to Lua as an integer, so it prints as SLua's Lua 5.1 printed it ("5", not "5.0").
        internal static void pushNumber(Lua L, double d)
        {
            if (Math.Floor(d) == d && Math.Abs(d) < 9007199254740992.0 && !(d == 0 && double.IsNegative(d)))
            {
                L.PushInteger((long)d);
            }
            else
            {
                L.PushNumber(d);
            }
        }

        public static void pushValue(IntPtr l, int v)
        {
            Lua.FromIntPtr(l).PushInteger(v);
        }

        public static void pushValue(IntPtr l, long v)
        {
            Lua.FromIntPtr(l).PushInteger(v);
        }

        public static void pushValue(IntPtr l, float v)
        {
            pushNumber(Lua.FromIntPtr(l), v);
        }

        public static void pushValue(IntPtr l, double v)
        {
            pushNumber(Lua.FromIntPtr(l), v);
        }

        public static void pushValue(IntPtr l, bool v)
        {
            Lua.FromIntPtr(l).PushBoolean(v);
        }

        public static void pushValue(IntPtr l, string v)
        {
            pushString(Lua.FromIntPtr(l), v);
        }

        public static void pushValue(IntPtr l, LuaVar v)
        {
            if (v == null)
            {
                Lua.FromIntPtr(l).PushNil();
            }
            else
            {
                v.push(l);
            }
        }

        public static void pushValue(IntPtr l, LuaCSFunction f)
        {
            if (f == null)
            {
                Lua.FromIntPtr(l).PushNil();
            }
            else
            {
                pushFunction(l, f);
            }
        }

        public static void pushValue(IntPtr l, object o)
        {
            pushVar(l, o);
        }

        public static void pushEnum(IntPtr l, int e)
        {
            Lua.FromIntPtr(l).PushInteger(e);
        }

        public static void pushVar(IntPtr l, object o)
        {
            Lua L = Lua.FromIntPtr(l);
            if (o == null)
            {
                L.PushNil();
                return;
            }
            switch (o)
            {
                case string s:
                    pushString(L, s);
                    return;
                case bool b:
                    L.PushBoolean(b);
                    return;
                case int _:
                case long _:
                case short _:
                case sbyte _:
                case byte _:
                case ushort _:
                case uint _:
                    L.PushInteger(Convert.ToInt64(o));
                    return;
                case ulong u:
                    L.PushInteger((long)u);
                    return;
                case float f:
                    pushNumber(L, f);
                    return;
                case double d:
                    pushNumber(L, d);
                    return;
                case decimal m:
                    pushNumber(L, (double)m);
                    return;
                case LuaVar v:
                    v.push(l);
                    return;
                case LuaCSFunction f:
                    pushFunction(l, f);
                    return;
                case Enum _:
                    L.PushInteger(Convert.ToInt64(o, CultureInfo.InvariantCulture));
                    return;
            }
            Action<IntPtr, object> pusher;
            if (valuePushers.TryGetValue(o.GetType(), out pusher))
            {
                pusher(l, o);
                return;
            }
            if (isDestroyed(o))
            {
                L.PushNil();
                return;
            }
            pushObject(l, o);
        }

        // A C# object as a userdata holding its id in the object cache, with the metatable of its type.
        // The same object gives the same userdata while Lua holds it.
        public static void pushObject(IntPtr l, object o)
        {
            Lua L = Lua.FromIntPtr(l);
            if (o == null)
            {
                L.PushNil();
                return;
            }
            LuaState st = LuaState.get(l);
            bool byReference = !o.GetType().IsValueType;
            int id;
            L.CheckStack(4);
            if (byReference && st.userdataIds.TryGetValue(o, out id))
            {
                L.GetField(LuaRegistry.Index, "slua.ud");
                if (L.RawGetInteger(-1, id) == LuaType.UserData)
                {
                    L.Remove(-2);
                    return;
                }
                L.Pop(2);
            }
            lock (sync)
            {
                id = nextObjectId++;
                objects[id] = o;
            }
            IntPtr ud = L.NewUserData(4);
            Marshal.WriteInt32(ud, id);
            st.pushMetatable(l, o.GetType());
            L.SetMetaTable(-2);
            if (byReference)
            {
                st.userdataIds[o] = id;
                L.GetField(LuaRegistry.Index, "slua.ud");
                L.PushCopy(-2);
                L.RawSetInteger(-2, id);
                L.Pop(1);
            }
        }

        // __gc of object userdata: forget the object.
        internal static int gcObject(IntPtr l)
        {
            Lua L = Lua.FromIntPtr(l);
            IntPtr ud = L.ToUserData(1);
            if (ud == IntPtr.Zero)
            {
                return 0;
            }
            int id = Marshal.ReadInt32(ud);
            object o;
            lock (sync)
            {
                if (!objects.TryGetValue(id, out o))
                {
                    return 0;
                }
                objects.Remove(id);
            }
            LuaState st = LuaState.find(l);
            int current;
            if (st != null && !o.GetType().IsValueType && st.userdataIds.TryGetValue(o, out current) && current == id)
            {
                st.userdataIds.Remove(o);
            }
            return 0;
        }

        internal static int eqObject(IntPtr l)
        {
            object a = toUserObject(l, 1);
            object b = toUserObject(l, 2);
            Lua.FromIntPtr(l).PushBoolean(a == null ? b == null : a.Equals(b));
            return 1;
        }

        internal static int tostringObject(IntPtr l)
        {
            object o = toUserObject(l, 1);
            pushString(Lua.FromIntPtr(l), o == null ? "null" : o.ToString());
            return 1;
        }

        // ---- registration, as the binders call it ----

        // Pushes the class table `name` (a global, dotted names nested) and starts collecting its members.
        public static void getTypeTable(IntPtr l, string name)
        {
            LuaState st = LuaState.get(l);
            pushGlobalTable(l, name);
            st.pending = new ClassInfo { name = name };
        }

        // Pushes the enum table `name`; addMember(l, value, name) fills it and the binder pops it.
        public static void getEnumTable(IntPtr l, string name)
        {
            pushGlobalTable(l, name);
        }

        internal static void pushGlobalTable(IntPtr l, string name)
        {
            Lua L = Lua.FromIntPtr(l);
            L.CheckStack(4);
            L.PushGlobalTable();
            foreach (string part in name.Split('.'))
            {
                pushString(L, part);
                if (L.RawGet(-2) != LuaType.Table)
                {
                    L.Pop(1);
                    L.NewTable();
                    pushString(L, part);
                    L.PushCopy(-2);
                    L.RawSet(-4);
                }
                L.Remove(-2);
            }
        }

        public static void addMember(IntPtr l, int value, string name)
        {
            Lua L = Lua.FromIntPtr(l);
            pushString(L, name);
            L.PushInteger(value);
            L.RawSet(-3);
        }

        // A function named X_s is static and registered as X; others are instance methods.
        public static void addMember(IntPtr l, LuaCSFunction func)
        {
            string name = func.Method.Name;
            if (name.EndsWith("_s", StringComparison.Ordinal))
            {
                addMember(l, func, false);
            }
            else
            {
                addMember(l, func, true);
            }
        }

        public static void addMember(IntPtr l, LuaCSFunction func, bool instance)
        {
            string name = func.Method.Name;
            if (name.EndsWith("_s", StringComparison.Ordinal))
            {
                name = name.Substring(0, name.Length - 2);
            }
            addMember(l, name, func, instance);
        }

        public static void addMember(IntPtr l, string name, LuaCSFunction func, bool instance)
        {
            pendingOf(l).add(name, instance ? Kind.Method : Kind.StaticMethod, func);
        }

        // A property: the getter is called with (self), the setter with (self, value); static ones without self.
        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
        {
            ClassInfo info = pendingOf(l);
            info.add(name, instance ? Kind.Getter : Kind.StaticGetter, get);
            info.add(name, instance ? Kind.Setter : Kind.StaticSetter, set);
        }

        static ClassInfo pendingOf(IntPtr l)
        {
            ClassInfo info = LuaState.get(l).pending;
            if (info == null)
            {
                throw new InvalidOperationException("addMember called outside getTypeTable/createTypeMetatable");
            }
            return info;
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self)
        {
            createTypeMetatable(l, con, self, null);
        }

        // Ends the class begun by getTypeTable: builds the metatable of `self` objects (members, then the
        // parent's), makes the class table callable with `con`, and pops the class table.
        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
        {
            LuaState st = LuaState.get(l);
            ClassInfo info = st.pending;
            st.pending = null;
            st.buildClass(l, info ?? new ClassInfo { name = self.FullName }, con, self, parent);
            Lua.FromIntPtr(l).Pop(1);
        }
    }
}
