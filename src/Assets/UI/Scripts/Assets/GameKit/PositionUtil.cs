/*
 * Maps a world-space point into the given parent transform's local space.
 */
using UnityEngine; 

namespace GameKit
{
    public static class PositionUtil
    {
        public static Vector3 ConvertPositionWorldToLocal(Vector3 worldPosition, GameObject parent)
        {
            return parent.transform.InverseTransformPoint(worldPosition); 
        }
    }
}
