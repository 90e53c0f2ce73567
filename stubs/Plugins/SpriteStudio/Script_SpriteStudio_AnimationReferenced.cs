// SpriteStudio stand-in: the animation data asset parts roots share: the animations and the keyed data of each part.
using Library_SpriteStudio;

public class Script_SpriteStudio_AnimationReferenced : UnityEngine.Object
{
    public AnimationInformationPlay[] ListInformationAnimation;
    public AnimationData[] ListDataNode;

    int _RefCount;

    public AnimationData DataGetNode(int id)
    {
        return ListDataNode != null && id >= 0 && id < ListDataNode.Length ? ListDataNode[id] : null;
    }

    public void AddRef()
    {
        _RefCount++;
    }

    // The meshes cached for the data go with its last user.
    public void ReleaseRef()
    {
        if (--_RefCount == 0)
        {
            ResetMeshCache();
        }
    }

    // Nothing is drawn, so no meshes are cached.
    public void ResetMeshCache()
    {
    }
}
