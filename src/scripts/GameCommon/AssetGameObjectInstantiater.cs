/*
 * Abstract base for creating and destroying a GameObject from a prefab resource, with subclasses
 * choosing how.
 */
using UnityEngine;

public abstract class AssetGameObjectInstantiater {

    public GameObject GoRes {
        get;
        set;
    }

    public string PrefabName {
        get;
        set;
    }

    public abstract GameObject Instantiate();
    public abstract void Destroy();
}
