/*
 * Wraps one animation of shared SpriteStudio data and holds a reference count on that data.
 * Initialize adds one count. Destroy releases it once and drops the reference, so calling Destroy
 * again releases nothing.
 */
using UnityEngine;

/// <summary>
/// 做模型动画信息备份,避免共享时修改数据污染}.
/// 
/// </summary>
public class SSAnimation
{
    Script_SpriteStudio_AnimationReferenced _AnimRef;

    public Script_SpriteStudio_AnimationReferenced AnimRef { get { return _AnimRef; } }

    public Library_SpriteStudio.AnimationData AnimData;

    public Library_SpriteStudio.AnimationInformationPlay AnimInfo;
	
	public int AnimIndex;

    public void Destroy()
    {
        if (_AnimRef != null)
        {
            _AnimRef.ReleaseRef();
            _AnimRef = null;
        }
    }


    public void Initialize(Script_SpriteStudio_AnimationReferenced animRef, Library_SpriteStudio.AnimationData animData, int animIndex)
    {
        _AnimRef = animRef;
        AnimData = animData;
        // animIndex must be a valid index into ListInformationAnimation, or this line throws
        // before the count is added.
        AnimInfo = animRef.ListInformationAnimation[animIndex];
		AnimIndex = animIndex;
        _AnimRef.AddRef();
    }

    public string Name
    {
        get
        {
            return AnimInfo == null ? string.Empty : AnimInfo.Name;
        }
    }
}
