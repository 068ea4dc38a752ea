// Stand-in for the Unity engine (UnityEngine): plain 2D physics with box colliders, bodies, triggers, collisions and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public abstract Bounds bounds { get; }

        internal Rigidbody2D attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body) return body;
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        /// <summary>
        /// The box ignores the collider offset and the transform's scale and rotation, all of which
        /// Unity applies to BoxCollider2D bounds.
        /// </summary>
        public override Bounds bounds => new Bounds(transform.position, size);
    }

    public class Collider : Component { }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public struct RaycastHit2D
    {
        internal Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        const float gravity = 9.81f;
        static Dictionary<(int, int), (Collider2D a, Collider2D b)> contacts = new Dictionary<(int, int), (Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() => Engine.Active<Collider2D>().Where(c => c.enabled).ToList();

        static bool Overlap(Bounds a, Bounds b) =>
            a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            var colliders = Colliders();
            var owners = colliders.Select(c => c.attachedRigidbody).ToArray();
            var solids = colliders.Zip(owners).Where(s => !s.First.isTrigger).ToList();
            foreach (var body in Engine.Active<Rigidbody2D>().ToList())
            {
                if (body.bodyType == RigidbodyType2D.Static) continue;
                if (body.bodyType == RigidbodyType2D.Dynamic) body.velocity.y -= gravity * body.gravityScale * dt;
                var t = body.transform;
                var own = body.GetComponent<Collider2D>();
                var others = solids.Where(s => s.Second != body).Select(s => s.First).ToList();
                bool solid = body.bodyType == RigidbodyType2D.Dynamic && own != null && !own.isTrigger;
                List<Collider2D> Touching() => own == null ? others : others.Where(s => Overlap(own.bounds, s.bounds)).ToList();
                var touching = Touching();
                t.position += new Vector3(body.velocity.x * dt, 0, 0);
                // un cuerpo dinámico que choca de lado con un collider sólido se queda tocándolo
                if (solid && body.velocity.x != 0)
                    foreach (var wall in others.Except(touching))
                        if (Overlap(own.bounds, wall.bounds))
                            t.position += new Vector3(body.velocity.x > 0 ? wall.bounds.min.x - own.bounds.max.x : wall.bounds.max.x - own.bounds.min.x, 0, 0);
                var before = Touching();
                t.position += new Vector3(0, body.velocity.y * dt, 0);
                // un cuerpo dinámico que cae se apoya sobre un collider sólido
                if (solid && body.velocity.y < 0)
                    foreach (var floor in others.Except(before))
                        if (Overlap(own.bounds, floor.bounds))
                        {
                            t.position += new Vector3(0, floor.bounds.max.y - own.bounds.min.y, 0);
                            body.velocity.y = 0;
                            break;
                        }
            }

            var now = new Dictionary<(int, int), (Collider2D a, Collider2D b)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if ((owners[i] != null || owners[j] != null) && owners[i] != owners[j] && Overlap(a.bounds, b.bounds))
                        now[(a.id, b.id)] = (a, b);
                }
            foreach (var (key, (a, b)) in now)
            {
                bool trigger = a.isTrigger || b.isTrigger, entered = !contacts.ContainsKey(key);
                // Only OnCollisionEnter2D is sent for solid contacts; Unity also sends
                // OnCollisionStay2D and OnCollisionExit2D, which this stub never does.
                if (!trigger)
                {
                    if (entered) { Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject }); Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject }); }
                }
                else Both(a, b, entered ? "OnTriggerEnter2D" : "OnTriggerStay2D");
            }
            foreach (var (key, (a, b)) in contacts)
                if (!now.ContainsKey(key) && (a.isTrigger || b.isTrigger)) Both(a, b, "OnTriggerExit2D");
            contacts = now;
        }

        static void Both(Collider2D a, Collider2D b, string message)
        {
            Send(a, message, b);
            Send(b, message, a);
        }

        static void Send(Collider2D to, string message, object other)
        {
            if (!to.destroyed && to.gameObject.activeInHierarchy)
                foreach (var m in to.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Call(m, message, other);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            var d = direction * (1 / length);
            RaycastHit2D nearest = default;
            float best = float.MaxValue;
            foreach (var c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                var b = c.bounds;
                float near = 0, far = distance;
                foreach (var (o, dir, lo, hi) in new[] { (origin.x, d.x, b.min.x, b.max.x), (origin.y, d.y, b.min.y, b.max.y) })
                {
                    if (Math.Abs(dir) < 1e-6f)
                    {
                        if (o < lo || o > hi) far = -1;
                        continue;
                    }
                    float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                // A hit carries only the collider, without the point, normal or distance that
                // Unity fills in.
                if (near <= far && near < best) { best = near; nearest = new RaycastHit2D { collider = c }; }
            }
            return nearest;
        }
    }
}
