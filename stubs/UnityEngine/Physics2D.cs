// UnityEngine stand-in: the sphere collider, the 2D colliders and Rigidbody2D.
using System;

namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override float Intersect(Ray ray)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
            float a = Dot(d, d);
            float b = Dot(o, d);
            float disc = b * b - a * (Dot(o, o) - radius * radius);
            if (a == 0f || disc < 0f)
            {
                return -1f;
            }
            float far = (-b + (float)Math.Sqrt(disc)) / a;
            return far < 0f ? -1f : Math.Max((-b - (float)Math.Sqrt(disc)) / a, 0f);
        }

        static float Dot(Vector3 u, Vector3 v)
        {
            return u.x * v.x + u.y * v.y + u.z * v.z;
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// AddForce always uses the default 0.02 s step here, while Unity uses the current
        /// Time.fixedDeltaTime, which can be changed.
        /// </summary>
        const float fixedDeltaTime = 0.02f;

        public float mass = 1f;
        public float gravityScale = 1f;
        public Vector2 velocity;

        // A force acts over one physics step of the default rate.
        public void AddForce(Vector2 force)
        {
            velocity += force * (fixedDeltaTime / mass);
        }
    }
}
