// SpriteStudio stand-in: the root component of a SpriteStudio animation object, with the data the asset system reads.
using UnityEngine;

public class Script_SpriteStudio_PartsRoot : MonoBehaviour
{
    public Material[] TableMaterial;
    public Script_SpriteStudio_AnimationReferenced SpriteStudioDataReferenced;
}
