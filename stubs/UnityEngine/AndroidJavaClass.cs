// UnityEngine stand-in: AndroidJavaClass; this device has no Java VM, so a static field's value is the setting (environment variable) "ANDROID_<field>".
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : IDisposable
    {
        readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            string value = Environment.GetEnvironmentVariable("ANDROID_" + fieldName);
            if (value == null)
            {
                throw new Exception("AndroidJavaClass: no field " + fieldName + " of " + className + " on this device");
            }
            return (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// Empty here; Unity releases its Java reference.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
