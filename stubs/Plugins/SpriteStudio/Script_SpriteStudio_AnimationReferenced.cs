// SpriteStudio stand-in: the animation data asset a parts root refers to.
public class Script_SpriteStudio_AnimationReferenced : UnityEngine.Object
{
}
