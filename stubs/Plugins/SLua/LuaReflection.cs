// SLua stand-in (written from the project's calls): registration by reflection, for the binders written
// without a function per member and for the types no binder registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using KeraLua;
using LuaInterface;

namespace SLua
{
    public partial class LuaObject
    {
        // Registers t as a binder would: a class table at the global `name` (default: t's full name, nested
        // types with '.') holding t's public static methods, properties and fields and a constructor
        // (call the table), and instance members on its objects; members marked [DoNotToLua] are left out.
        // An enum becomes a table of its values, and so do t's public nested enums. Overloads are chosen when called, by the arguments.
        // A binder: `public class Lua_X : LuaObject { static public void reg(IntPtr l) { reflectClass(l, typeof(X)); } }`
        public static void reflectClass(IntPtr l, Type t)
        {
            reflectClass(l, t, luaName(t));
        }

        public static void reflectClass(IntPtr l, Type t, string name)
        {
            Lua L = Lua.FromIntPtr(l);
            if (t.IsEnum)
            {
                getEnumTable(l, name);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (exported(f))
                    {
                        pushString(L, f.Name);
                        L.PushInteger(Convert.ToInt64(f.GetValue(null)));
                        L.RawSet(-3);
                    }
                }
                L.Pop(1);
                return;
            }
            LuaState st = LuaState.get(l);
            pushGlobalTable(l, name);
            LuaCSFunction ctor;
            ClassInfo info = reflectMembers(t, true, out ctor);
            info.name = name;
            st.buildClass(l, info, ctor, t, LuaState.baseTypeOf(t));
            L.Pop(1);
            foreach (Type nested in t.GetNestedTypes(BindingFlags.Public))
            {
                if (nested.IsEnum && exported(nested))
                {
                    reflectClass(l, nested, name + "." + nested.Name);
                }
            }
        }

        static string luaName(Type t)
        {
            return (t.FullName ?? t.Name).Replace('+', '.');
        }

        static bool exported(MemberInfo m)
        {
            return !m.IsDefined(typeof(DoNotToLuaAttribute), true);
        }

        static bool usable(MethodBase m)
        {
            if (m.ContainsGenericParameters || !exported(m))
            {
                return false;
            }
            foreach (ParameterInfo p in m.GetParameters())
            {
                Type pt = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
                if (pt.IsPointer || pt.IsByRefLike)
                {
                    return false;
                }
            }
            var mi = m as MethodInfo;
            return mi == null || !(mi.ReturnType.IsPointer || mi.ReturnType.IsByRefLike);
        }

        // The members t declares, as closures; methods keep the overloads t inherits under the same name.
        internal static ClassInfo reflectMembers(Type t, bool withConstructor, out LuaCSFunction ctor)
        {
            var info = new ClassInfo { name = luaName(t) };
            const BindingFlags declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodInfo[] all = t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            foreach (var group in t.GetMethods(declared).Where(m => !m.IsSpecialName && usable(m)).GroupBy(m => new { m.Name, m.IsStatic }))
            {
                bool instance = !group.Key.IsStatic;
                MethodBase[] overloads = all.Where(m => m.Name == group.Key.Name && m.IsStatic == group.Key.IsStatic && !m.IsSpecialName && usable(m))
                    .OrderBy(m => m.GetParameters().Length).ToArray<MethodBase>();
                info.add(group.Key.Name, instance ? Kind.Method : Kind.StaticMethod, l => invokeMethods(l, overloads, instance));
            }
            foreach (PropertyInfo p in t.GetProperties(declared))
            {
                if (!exported(p) || p.GetIndexParameters().Length > 0 || p.PropertyType.IsByRefLike)
                {
                    continue;
                }
                PropertyInfo prop = p;
                MethodInfo get = p.GetGetMethod();
                MethodInfo set = p.GetSetMethod();
                bool isStatic = (get ?? set).IsStatic;
                if (get != null && exported(get))
                {
                    info.add(p.Name, isStatic ? Kind.StaticGetter : Kind.Getter, l =>
                    {
                        object self = isStatic ? null : checkSelf(l);
                        pushVar(l, get.Invoke(self, null));
                        return 1;
                    });
                }
                if (set != null && exported(set))
                {
                    info.add(p.Name, isStatic ? Kind.StaticSetter : Kind.Setter, l =>
                    {
                        object self = isStatic ? null : checkSelf(l);
                        set.Invoke(self, new[] { checkVar(l, isStatic ? 1 : 2, prop.PropertyType) });
                        return 0;
                    });
                }
            }
            foreach (FieldInfo f in t.GetFields(declared))
            {
                if (!exported(f) || f.FieldType.IsPointer)
                {
                    continue;
                }
                FieldInfo field = f;
                bool isStatic = f.IsStatic;
                info.add(f.Name, isStatic ? Kind.StaticGetter : Kind.Getter, l =>
                {
                    object self = isStatic ? null : checkSelf(l);
                    pushVar(l, field.GetValue(self));
                    return 1;
                });
                if (!f.IsInitOnly && !f.IsLiteral)
                {
                    info.add(f.Name, isStatic ? Kind.StaticSetter : Kind.Setter, l =>
                    {
                        object self = isStatic ? null : checkSelf(l);
                        field.SetValue(self, checkVar(l, isStatic ? 1 : 2, field.FieldType));
                        return 0;
                    });
                }
            }
            ctor = null;
            if (withConstructor && !t.IsAbstract && !t.IsInterface)
            {
                MethodBase[] ctors = t.GetConstructors().Where(usable).OrderBy(c => c.GetParameters().Length).ToArray<MethodBase>();
                if (ctors.Length > 0)
                {
                    ctor = l => invokeMethods(l, ctors, false);
                }
                else if (t.IsValueType)
                {
                    ctor = l =>
                    {
                        pushVar(l, Activator.CreateInstance(t));
                        return 1;
                    };
                }
            }
            return info;
        }

        static bool isOutOnly(ParameterInfo p)
        {
            return p.ParameterType.IsByRef && p.IsOut && !p.IsIn;
        }

        static bool isParams(ParameterInfo p)
        {
            return p.ParameterType.IsArray && p.IsDefined(typeof(ParamArrayAttribute), false);
        }

        static Type valueType(ParameterInfo p)
        {
            return p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
        }

        // Do the argc Lua arguments from `first` fit these parameters (by count; with `strict`, by type too)?
        static bool fits(IntPtr l, ParameterInfo[] ps, int first, int argc, bool strict)
        {
            ParameterInfo[] taken = ps.Where(p => !isOutOnly(p)).ToArray();
            bool hasParams = taken.Length > 0 && isParams(taken[taken.Length - 1]);
            int fixedCount = hasParams ? taken.Length - 1 : taken.Length;
            int required = taken.Take(fixedCount).Count(p => !p.IsOptional);
            if (argc < required || (!hasParams && argc > fixedCount))
            {
                return false;
            }
            if (!strict)
            {
                return true;
            }
            for (int i = 0; i < argc; i++)
            {
                Type pt = i < fixedCount ? valueType(taken[i]) : taken[fixedCount].ParameterType.GetElementType();
                if (!matchType(l, first + i, pt))
                {
                    return false;
                }
            }
            return true;
        }

        static object[] convertArgs(IntPtr l, ParameterInfo[] ps, int first, int argc)
        {
            var args = new object[ps.Length];
            int next = 0;
            for (int i = 0; i < ps.Length; i++)
            {
                ParameterInfo p = ps[i];
                if (isOutOnly(p))
                {
                    continue;
                }
                if (i == ps.Length - 1 && isParams(p))
                {
                    Type element = p.ParameterType.GetElementType();
                    int count = Math.Max(0, argc - next);
                    Array rest = Array.CreateInstance(element, count);
                    for (int k = 0; k < count; k++)
                    {
                        rest.SetValue(checkVar(l, first + next + k, element), k);
                    }
                    args[i] = rest;
                    next = argc;
                }
                else if (next < argc)
                {
                    args[i] = checkVar(l, first + next, valueType(p));
                    next++;
                }
                else if (p.HasDefaultValue)
                {
                    args[i] = p.DefaultValue;
                }
                else
                {
                    Type vt = valueType(p);
                    args[i] = vt.IsValueType ? Activator.CreateInstance(vt) : null;
                }
            }
            return args;
        }

        // Calls the overload the Lua arguments fit; pushes its result, then its out and ref parameters.
        static int invokeMethods(IntPtr l, MethodBase[] overloads, bool instance)
        {
            Lua L = Lua.FromIntPtr(l);
            int first = instance ? 2 : 1;
            int argc = Math.Max(0, L.GetTop() - first + 1);
            object self = instance ? checkSelf(l) : null;
            MethodBase chosen = overloads.FirstOrDefault(m => fits(l, m.GetParameters(), first, argc, true))
                ?? overloads.FirstOrDefault(m => fits(l, m.GetParameters(), first, argc, false));
            if (chosen == null)
            {
                throw new ArgumentException(string.Format("no overload of {0}.{1} takes {2} arguments",
                    overloads[0].DeclaringType.Name, overloads[0].Name, argc));
            }
            ParameterInfo[] ps = chosen.GetParameters();
            object[] args = convertArgs(l, ps, first, argc);
            object ret;
            var ci = chosen as ConstructorInfo;
            ret = ci != null ? ci.Invoke(args) : chosen.Invoke(self, args);
            int n = 0;
            L.CheckStack(ps.Length + 2);
            if (ci != null || ((MethodInfo)chosen).ReturnType != typeof(void))
            {
                pushVar(l, ret);
                n++;
            }
            for (int i = 0; i < ps.Length; i++)
            {
                if (ps[i].ParameterType.IsByRef)
                {
                    pushVar(l, args[i]);
                    n++;
                }
            }
            return n;
        }

        // ---- lists and arrays: obj[i] (0-based, as in C#) and #obj ----

        static Type elementType(IList list)
        {
            Type t = list.GetType();
            if (t.IsArray)
            {
                return t.GetElementType();
            }
            Type generic = t.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>));
            return generic != null ? generic.GetGenericArguments()[0] : typeof(object);
        }

        internal static int listIndex(IntPtr l)
        {
            var list = (IList)checkSelf(l);
            int i = (int)checkNumber(l, 2);
            if (i < 0 || i >= list.Count)
            {
                Lua.FromIntPtr(l).PushNil();
            }
            else
            {
                pushVar(l, list[i]);
            }
            return 1;
        }

        internal static int listNewIndex(IntPtr l)
        {
            var list = (IList)checkSelf(l);
            int i = (int)checkNumber(l, 2);
            object v = checkVar(l, 3, elementType(list));
            if (i == list.Count && !list.IsFixedSize)
            {
                list.Add(v);
            }
            else
            {
                list[i] = v;
            }
            return 0;
        }

        internal static int listLength(IntPtr l)
        {
            Lua.FromIntPtr(l).PushInteger(((IList)checkSelf(l)).Count);
            return 1;
        }

        // ---- Lua functions where C# wants a delegate ----

        class DelegateTarget
        {
            public LuaFunction function;
            public Type returnType;

            public object invoke(object[] args)
            {
                object ret = function.call(args);
                if (ret is object[] several)
                {
                    ret = several[0];
                }
                return convertTo(ret, returnType);
            }
        }

        internal static object convertTo(object value, Type t)
        {
            if (t == typeof(void))
            {
                return null;
            }
            if (value == null)
            {
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            }
            if (t.IsInstanceOfType(value))
            {
                return value;
            }
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (u.IsEnum)
            {
                return Enum.ToObject(u, Convert.ToInt64(value));
            }
            return Convert.ChangeType(value, u, System.Globalization.CultureInfo.InvariantCulture);
        }

        static readonly MethodInfo invokeTarget = typeof(DelegateTarget).GetMethod("invoke");

        public static Delegate makeDelegate(Type delegateType, LuaFunction function)
        {
            MethodInfo invoke = delegateType.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            var target = new DelegateTarget { function = function, returnType = invoke.ReturnType };
            Expression call = Expression.Call(Expression.Constant(target), invokeTarget,
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
            Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
            return Expression.Lambda(delegateType, body, ps).Compile();
        }
    }
}
