/*
 * Makes each Service<T> singleton a child of the shared Services GameObject, which is itself found
 * or created on demand.
 */
using UnityEngine;

namespace GameKit
{
    abstract public class Service<T> : SingletonGameObject<T> where T : MonoBehaviour
    {
        public static T SharedInstance
        {
            get
            {
                T  instance = SingletonGameObject<T>.getInstance();

                // Reparented on every access, so the instance stays under Services.
                instance.transform.parent = SingletonGameObject<Services>.SharedInstance.gameObject.transform;
                return instance;
            }
        }
    }
    
}
//patch部分逻辑离不开service，service在C#很难抽象出来，所以单列拿出来

public class Services : SingletonGameObject<Services>
{
}
