// UnityEngine stand-in: the attributes the project's scripts carry.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type[] types;

        public RequireComponent(Type type)
        {
            types = new Type[] { type };
        }

        /// <summary>
        /// Unity also offers a three-type constructor, which this stub lacks.
        /// </summary>
        public RequireComponent(Type type, Type type2)
        {
            types = new Type[] { type, type2 };
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }
}
