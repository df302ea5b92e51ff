// Stand-in for the Unity engine, written from its callers in src/: box colliders as triggers. Boxes are
// axis-aligned (nothing here is rotated), their center and size scaled by the object's localScale.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal (Vector3 center, Vector3 size) Bounds()
        {
            var scale = transform.localScale;
            return (transform.position + Scale(center, scale), Scale(size, scale));
        }

        static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }

    public static class Physics
    {
        /// <summary>The colliders on the mask's layers that overlap the box (halfExtents from its center).</summary>
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask) =>
            Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Overlap(c.Bounds(), (center, halfExtents * 2))).ToArray();

        static List<BoxCollider> Colliders() =>
            Object.FindObjectsOfType<BoxCollider>().Where(c => c.gameObject.activeInHierarchy).ToList();

        static bool Overlap((Vector3 center, Vector3 size) a, (Vector3 center, Vector3 size) b) =>
            System.Math.Abs(a.center.x - b.center.x) * 2 < System.Math.Abs(a.size.x) + System.Math.Abs(b.size.x) &&
            System.Math.Abs(a.center.y - b.center.y) * 2 < System.Math.Abs(a.size.y) + System.Math.Abs(b.size.y) &&
            System.Math.Abs(a.center.z - b.center.z) * 2 < System.Math.Abs(a.size.z) + System.Math.Abs(b.size.z);

        /// <summary>OnTriggerStay on both sides of each overlapping pair; OnTriggerExit for a pair that no longer overlaps.</summary>
        internal static void Step(ref HashSet<(Collider, Collider)> touching)
        {
            var colliders = Colliders();
            var bounds = colliders.Select(c => c.Bounds()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (var i = 0; i < colliders.Count; i++)
                for (var j = i + 1; j < colliders.Count; j++)
                    if (Overlap(bounds[i], bounds[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                        Simulation.Send(colliders[i].gameObject, "OnTriggerStay", colliders[j]);
                        Simulation.Send(colliders[j].gameObject, "OnTriggerStay", colliders[i]);
                    }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && !now.Contains((b, a)) && !a.gameObject.destroyed && !b.gameObject.destroyed)
                {
                    Simulation.Send(a.gameObject, "OnTriggerExit", b);
                    Simulation.Send(b.gameObject, "OnTriggerExit", a);
                }
            touching = now;
        }
    }
}
