/*
 * Instantiates SpriteStudio prefabs so that every clone shares one animation data reference.
 */
using UnityEngine;

public class AssetGameObjectInstantier_SS : AssetGameObjectInstantiater
{
    private Script_SpriteStudio_AnimationReferenced _AnimRef;
    private Script_SpriteStudio_PartsRoot _PartsRoot;

    public override void Destroy()
    {
        _AnimRef = null;
        _PartsRoot = null;
    }

    public override GameObject Instantiate()
    {
        if (null == GoRes)
        {
            return null;
        }

        if (null == _AnimRef)
        {
            _PartsRoot = GoRes.GetComponent<Script_SpriteStudio_PartsRoot>();
            if (null != _PartsRoot)
            {
                _AnimRef = _PartsRoot.SpriteStudioDataReferenced;
            }
        }

        // On the first call the source prefab's reference is cached and then cleared there, so the
        // copy made by Instantiate starts without it. Each clone then gets the cached reference,
        // which is why the cache has to outlive the call.
        if (_PartsRoot != null)
        {
            _PartsRoot.SpriteStudioDataReferenced = null;
        }
        GameObject goSS = GameObject.Instantiate(GoRes);
        Script_SpriteStudio_PartsRoot ssPartsRoot = goSS.GetComponent<Script_SpriteStudio_PartsRoot>();
        if (null != ssPartsRoot)
        {
            ssPartsRoot.SpriteStudioDataReferenced = _AnimRef;
        }
        return goSS;
    }
}
