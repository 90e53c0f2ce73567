/*
 * Keeps a name-to-animation map for one parts root, built from the root's referenced SpriteStudio
 * data with one SSAnimation per animation index. Clear destroys each entry, releasing its count on
 * the shared data, and empties the map. Destory also drops the map, after which lookups return
 * null or false until ResetAnimationMap builds it again.
 */
using UnityEngine;
using System.Collections.Generic;

public class SSBaseAnimations
{
    Dictionary<string, SSAnimation> _AnimationMap;

    bool HasAnimation(string strAnimName)
    {
        if (_AnimationMap == null)
        {
            return false;
        }

        return _AnimationMap.ContainsKey(strAnimName);
    }

    public SSAnimation GetAnimation(string strAnimName)
    {
        SSAnimation anim = null;
        if (null != _AnimationMap)
        {
            _AnimationMap.TryGetValue(strAnimName, out anim);
        }
        return anim;
    }
	
    public Dictionary<string, SSAnimation> ResetAnimationMap(Script_SpriteStudio_PartsRoot partsRoot)
    {
        if (_AnimationMap == null)
        {
            _AnimationMap = new Dictionary<string, SSAnimation>();
        }
        else
        {
            // Old entries are destroyed before rebuilding so that their reference counts are
            // released.
            Clear();
        }

        if (partsRoot != null && partsRoot.SpriteStudioDataReferenced != null)
        {
            Library_SpriteStudio.AnimationData animData = partsRoot.SpriteStudioDataReferenced.DataGetNode(partsRoot.ID);
            int size = partsRoot.SpriteStudioDataReferenced.ListInformationAnimation.Length;
            for (int i = 0; i < size; i++)
            {
                var animInfo = partsRoot.SpriteStudioDataReferenced.ListInformationAnimation[i];
                SSAnimation anim = new SSAnimation();
                anim.Initialize(partsRoot.SpriteStudioDataReferenced, animData, i);
                // Dictionary.Add throws if two animations share a name.
                _AnimationMap.Add(animInfo.Name, anim);
            }
        }

        return _AnimationMap;
    }

    public void Clear()
    {
        if (_AnimationMap != null)
        {
            foreach (var pair in _AnimationMap)
            {
                pair.Value.Destroy();
            }
            _AnimationMap.Clear();
        }
    }

	public void Destory()
	{
	    Clear();
        _AnimationMap = null;
    }
}
