// Stand-in for the Unity engine's 2D physics (UnityEngine.dll), not the engine: bodies, colliders,
// the layer pairs that Physics2D ignores and a ray cast against each collider's box (position +/-
// localScale / 2). Contacts are not detected here: the host delivers them with SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public float gravityScale = 1;

        /// <summary>
        /// There is no mass here, so a force changes velocity by force times deltaTime whatever the
        /// body, unlike Unity, which divides by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force) => velocity = velocity + force * Time.deltaTime;
    }

    public class Collider2D : Behaviour
    {
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    public class Collision2D
    {
        public Collision2D(GameObject gameObject, Vector2 normal)
        {
            this.gameObject = gameObject;
            // Each collision here carries one contact holding only a normal, unlike Unity, whose
            // contacts also give a point.
            contacts = new[] { new ContactPoint2D { normal = normal } };
        }

        public GameObject gameObject { get; }

        public Transform transform => gameObject.transform;

        public ContactPoint2D[] contacts { get; }
    }

    /// <summary>
    /// There is no conversion to bool here, unlike Unity's RaycastHit2D; a miss shows only as a
    /// null collider.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;

        public Transform transform => collider == null ? null : collider.transform;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        private static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            var pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore)
                ignored.Add(pair);
            else
                ignored.Remove(pair);
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));

        internal static void Reset() => ignored.Clear();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Raycast(origin, direction, float.PositiveInfinity, -1);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            var d = new[] { direction.x / length, direction.y / length };
            var o = new[] { origin.x, origin.y };
            var nearest = new RaycastHit2D();
            foreach (var obj in Host.objects)
            {
                var collider = obj.GetComponent<Collider2D>();
                if (collider == null || !collider.enabled || !obj.activeInHierarchy || (layerMask & (1 << obj.layer)) == 0)
                    continue;
                var p = obj.transform.position;
                var s = obj.transform.localScale;
                var centre = new[] { p.x, p.y };
                var half = new[] { Math.Abs(s.x) / 2, Math.Abs(s.y) / 2 };
                float near = 0, far = distance;
                for (int axis = 0; axis < 2 && near <= far; axis++)
                {
                    float min = centre[axis] - half[axis] - o[axis], max = centre[axis] + half[axis] - o[axis];
                    if (d[axis] == 0)
                    {
                        if (min > 0 || max < 0)
                            far = -1;
                        continue;
                    }
                    float t1 = min / d[axis], t2 = max / d[axis];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && (nearest.collider == null || near < nearest.distance))
                    nearest = new RaycastHit2D { collider = collider, distance = near };
            }
            return nearest;
        }
    }
}
