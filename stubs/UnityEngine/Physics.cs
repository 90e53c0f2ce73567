// UnityEngine stand-in: colliders and the raycasts that find what lies under a screen point.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public class Collider : Component
    {
        public bool enabled = true;

        // The distance along the ray where it enters this collider, or -1 when it misses.
        internal virtual float Intersect(Ray ray)
        {
            return -1f;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        // The ray is taken into the box's own space, where the box is axis aligned.
        internal override float Intersect(Ray ray)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float lo = center[i] - size[i] * 0.5f;
                float hi = center[i] + size[i] * 0.5f;
                if (d[i] == 0f)
                {
                    if (o[i] < lo || o[i] > hi)
                    {
                        return -1f;
                    }
                    continue;
                }
                float t1 = (lo - o[i]) / d[i];
                float t2 = (hi - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && far >= 0f ? Math.Max(near, 0f) : -1f;
        }
    }

    public static class Physics
    {
        // Every enabled collider of an active object on a layer of the mask that the ray meets within the distance.
        public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    Collider col = c as Collider;
                    float t = col != null && col.enabled ? col.Intersect(ray) : -1f;
                    if (t >= 0f && t <= distance)
                    {
                        hits.Add(new RaycastHit { collider = col, point = ray.origin + ray.direction * t, distance = t });
                    }
                }
            }
            return hits.ToArray();
        }
    }
}
