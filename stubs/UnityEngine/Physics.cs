// Stands in for the Unity engine's physics: Rigidbody, Collider, Collision, Ray, RaycastHit
// and Physics.Raycast. Nothing moves by itself; contacts come from the host's reports.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public Vector3 angularVelocity { get; set; }
    }

    // A box given by its object's transform: centred on its position, sized by its scale.
    public class Collider : Component { }

    public class Collision
    {
        public Vector3 point;
        public Vector3 relativeVelocity;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;

        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        // The nearest collider's box that the ray passes through.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (GameObject gameObject in Engine.Objects())
            {
                Collider collider = gameObject.GetComponent<Collider>();
                if (collider == null) continue;
                float distance = Enter(ray, gameObject.transform.position, gameObject.transform.lossyScale);
                if (distance < hit.distance) hit = new RaycastHit { collider = collider, distance = distance };
            }
            return hit.collider != null;
        }

        // The distance along the ray at which it enters the box, or MaxValue when it misses.
        static float Enter(Ray ray, Vector3 centre, Vector3 size)
        {
            float near = 0, far = float.MaxValue;
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] low = { centre.x - size.x / 2, centre.y - size.y / 2, centre.z - size.z / 2 };
            float[] high = { centre.x + size.x / 2, centre.y + size.y / 2, centre.z + size.z / 2 };
            for (int axis = 0; axis < 3; axis++)
            {
                if (Math.Abs(direction[axis]) < 1e-6f)
                {
                    if (origin[axis] < low[axis] || origin[axis] > high[axis]) return float.MaxValue;
                    continue;
                }
                float a = (low[axis] - origin[axis]) / direction[axis], b = (high[axis] - origin[axis]) / direction[axis];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : float.MaxValue;
        }
    }
}
