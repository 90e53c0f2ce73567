/*
 * Gives each MonoBehaviour type T one shared instance: the cached one, else the first found in the
 * scene, else a new GameObject named after T.
 */
using UnityEngine;

public class SingletonGameObject<T> : MonoBehaviour where T: MonoBehaviour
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
        // Unity's == treats a destroyed object as null, so a destroyed instance is found or
        // created again.
        if (instance == null)
        {
            instance = FindObjectOfType<T>();
        }

        if (instance == null)
        {   
            GameObject go = new GameObject(typeof(T).Name);
            instance = go.AddComponent<T>();
        }
        return instance;
    }

}
