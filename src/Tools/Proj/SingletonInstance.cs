/*
 * Creates one instance of class T with its parameterless constructor on first SharedInstance
 * access and returns that same object afterwards.
 */
using UnityEngine;


namespace GameKit
{
    public class SingletonInstance<T> where T : class, new()
    {
        public static T SharedInstance
        {
            get
            {
                T  instance = getInstance();

                return instance;
            }
        }

        private static T instance;
        protected static T getInstance()
        {
            if (instance == null)
            {
                instance = new T();
            }

			return instance;
        }

    }
}
