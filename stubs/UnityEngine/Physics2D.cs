// Stand-in for Unity's Physics2D: box overlaps, and the trigger messages between the enabled
// colliders of active objects that overlap (Enter when they start to, Stay while they do, Exit
// when they stop). Rigidbodies and rotated boxes are not modelled.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Simulate pairs every two colliders once by their bounding boxes and keeps the pairs in
    /// touching, so the next call can tell Enter from Stay and send Exit for pairs that stopped
    /// overlapping; both colliders of a pair get each message.
    /// </summary>
    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static List<(Collider2D, Collider2D)> touchingOrder = new List<(Collider2D, Collider2D)>();

        static List<Collider2D> SimulatedColliders()
        {
            var colliders = new List<Collider2D>();
            foreach (var obj in EngineHost.objects)
            {
                if (!obj.activeInHierarchy)
                    continue;

                foreach (var component in obj.components)
                {
                    if (component is Collider2D collider && collider.enabled)
                        colliders.Add(collider);
                }
            }

            return colliders;
        }

        /// <summary>
        /// The angle is ignored in this stub, unlike Unity, which rotates the box.
        /// </summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle)
        {
            var box = new Bounds(point, size);
            return SimulatedColliders().FindAll(collider => collider.bounds.Overlaps2D(box)).ToArray();
        }

        internal static void Simulate()
        {
            List<Collider2D> colliders = SimulatedColliders();
            var bounds = colliders.ConvertAll(collider => collider.bounds);
            var now = new HashSet<(Collider2D, Collider2D)>();
            var nowOrder = new List<(Collider2D, Collider2D)>();

            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (bounds[i].Overlaps2D(bounds[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                        nowOrder.Add((colliders[i], colliders[j]));
                    }
                }
            }

            foreach (var pair in nowOrder)
            {
                string message = touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Send(pair.Item1, pair.Item2, message);
                Send(pair.Item2, pair.Item1, message);
            }

            foreach (var pair in touchingOrder)
            {
                if (!now.Contains(pair))
                {
                    Send(pair.Item1, pair.Item2, "OnTriggerExit2D");
                    Send(pair.Item2, pair.Item1, "OnTriggerExit2D");
                }
            }

            touching = now;
            touchingOrder = nowOrder;
        }

        static void Send(Collider2D receiver, Collider2D other, string message)
        {
            if (!receiver.gameObject.activeInHierarchy)
                return;

            foreach (var component in receiver.gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && behaviour.isAwake)
                    EngineHost.Call(behaviour, message, other);
            }
        }

        internal static void Clear()
        {
            touching.Clear();
            touchingOrder.Clear();
        }
    }
}
