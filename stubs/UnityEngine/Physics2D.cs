// Stand-in for the Unity engine (UnityEngine): a plain 2D physics step. Rigidbody2D (gravity, velocity,
// forces, constraints, simulated) moves its transform; circle and box triggers that newly overlap send
// OnTriggerEnter2D, honouring ignored layer pairs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only None and FreezeAll exist here. Unity's enum also has members that freeze single
    /// position axes or rotation.
    /// </summary>
    public enum RigidbodyConstraints2D
    {
        None,
        FreezeAll
    }

    public sealed class Rigidbody2D : Component
    {
        private Vector2 _force;

        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool simulated = true;
        public RigidbodyConstraints2D constraints;

        /// <summary>
        /// The force (mass 1) acts over the next fixed step.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            _force += force;
        }

        public void AddRelativeForce(Vector2 relativeForce)
        {
            AddForce(transform.rotation * relativeForce);
        }

        internal void Step(float dt)
        {
            velocity += (Physics2D.gravity * gravityScale + _force) * dt;
            _force = Vector2.zero;
            if (constraints == RigidbodyConstraints2D.FreezeAll) velocity = Vector2.zero;
            transform.position += (Vector3)(velocity * dt);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        /// <summary>
        /// The Rigidbody2D on this object or the nearest parent that has one.
        /// </summary>
        public Rigidbody2D attachedRigidbody => gameObject.GetComponentInParent<Rigidbody2D>();

        /// <summary>
        /// The world outline: corner points, grown by the radius (a circle is one point).
        /// </summary>
        internal abstract Vector2[] Shape(out float radius);
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2[] Shape(out float radius)
        {
            var scale = transform.lossyScale;
            radius = this.radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y));
            return new Vector2[] { transform.TransformPoint(offset) };
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2[] Shape(out float radius)
        {
            radius = 0;
            float x = size.x / 2, y = size.y / 2;
            return new Vector2[]
            {
                transform.TransformPoint(offset + new Vector2(-x, -y)), transform.TransformPoint(offset + new Vector2(x, -y)),
                transform.TransformPoint(offset + new Vector2(x, y)), transform.TransformPoint(offset + new Vector2(-x, y))
            };
        }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<int> IgnoredLayers = new HashSet<int>();
        internal static HashSet<(Collider2D, Collider2D)> Touching = new HashSet<(Collider2D, Collider2D)>();

        public static Vector2 gravity = new Vector2(0, -9.81f);

        /// <summary>
        /// This takes no third argument, so a pair can be ignored but never restored. In Unity, the
        /// overload with ignore set to false turns collision back on.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            IgnoredLayers.Add(LayerPair(layer1, layer2));
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => IgnoredLayers.Contains(LayerPair(layer1, layer2));

        private static int LayerPair(int a, int b) => Math.Min(a, b) * 32 + Math.Max(a, b);

        /// <summary>
        /// Moves the simulated bodies, then finds the overlapping pairs of enabled colliders on active
        /// objects: one of them a trigger, not both on the same Rigidbody2D, their layers not ignored.
        /// </summary>
        internal static void Simulate(float dt)
        {
            var components = EngineHost.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.Components).ToList();
            foreach (var body in components.OfType<Rigidbody2D>().Where(b => b.simulated)) body.Step(dt);

            var colliders = components.OfType<Collider2D>().Where(c => c.enabled).ToList();
            var bodies = colliders.Select(c => c.attachedRigidbody).ToList();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (var i = 0; i < colliders.Count; i++)
            {
                for (var j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // A pair with no Rigidbody2D on either side can still trigger here. Unity
                    // sends trigger messages only when at least one of the colliders has a
                    // Rigidbody2D.
                    if (!a.isTrigger && !b.isTrigger || bodies[i] != null && bodies[i] == bodies[j]) continue;
                    if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer) || !Overlap(a, b)) continue;
                    touching.Add((a, b));
                    if (!Touching.Contains((a, b))) entered.Add((a, b));
                }
            }

            Touching = touching;
            foreach (var (a, b) in entered)
            {
                Notify(a, b);
                Notify(b, a);
            }
        }

        private static void Notify(Collider2D collider, Collider2D other)
        {
            // Only OnTriggerEnter2D is sent. Unity also sends OnTriggerStay2D and OnTriggerExit2D,
            // and here solid colliders never push each other apart or send collision messages.
            collider.gameObject.SendMessage("OnTriggerEnter2D", other);
            var body = collider.attachedRigidbody;
            if (body != null && body.gameObject != collider.gameObject)
            {
                body.gameObject.SendMessage("OnTriggerEnter2D", other);
            }
        }

        /// <summary>
        /// Separating axis test on the edge normals, plus the axis towards the nearest point for circles.
        /// </summary>
        private static bool Overlap(Collider2D a, Collider2D b)
        {
            var pointsA = a.Shape(out var radiusA);
            var pointsB = b.Shape(out var radiusB);
            var axes = Normals(pointsA).Concat(Normals(pointsB)).ToList();
            if (radiusA > 0 || radiusB > 0)
            {
                var centre = radiusA > 0 ? pointsA[0] : pointsB[0];
                var nearest = (radiusA > 0 ? pointsB : pointsA).OrderBy(p => (p - centre).sqrMagnitude).First();
                axes.Add(nearest - centre);
            }

            foreach (var axis in axes)
            {
                Project(pointsA, radiusA, axis.normalized, out var minA, out var maxA);
                Project(pointsB, radiusB, axis.normalized, out var minB, out var maxB);
                if (maxA < minB || maxB < minA) return false;
            }

            return true;
        }

        private static IEnumerable<Vector2> Normals(Vector2[] points)
        {
            for (var i = 0; points.Length > 1 && i < points.Length; i++)
            {
                var edge = points[(i + 1) % points.Length] - points[i];
                yield return new Vector2(-edge.y, edge.x);
            }
        }

        private static void Project(Vector2[] points, float radius, Vector2 axis, out float min, out float max)
        {
            min = points.Min(p => Vector2.Dot(p, axis)) - radius;
            max = points.Max(p => Vector2.Dot(p, axis)) + radius;
        }
    }
}
