// A plain stand-in for the Unity engine's physics: gravity, forces, spheres resting on boxes, and the
// enter messages; no friction, no spin, and spheres pass through each other.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    /// <summary>
    /// Only two modes here; Unity also has Acceleration and Impulse.
    /// </summary>
    public enum ForceMode { Force, VelocityChange }

    public static class Physics {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        const float contact = 0.01f;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static Collider[] OverlapSphere(Vector3 position, float radius) {
            return Colliders().Where(c => Vector3.Distance(position, c.Closest(position)) <= radius).ToArray();
        }

        static List<Collider> Colliders() {
            return Engine.Objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
        }

        /// <summary>
        /// Moves the rigidbodies, pushes their spheres out of the boxes, then sends the enter messages
        /// of each pair that began to touch.
        /// </summary>
        internal static void Step() {
            foreach (var body in Engine.Objects.Select(o => o.rigidbody).Where(b => b).ToArray()) body.Move();
            var all = Colliders();
            foreach (var sphere in all.OfType<SphereCollider>().Where(s => s.rigidbody && !s.isTrigger))
                foreach (var box in all.OfType<BoxCollider>().Where(b => !b.isTrigger && b.gameObject != sphere.gameObject))
                    box.Push(sphere.rigidbody, sphere.Radius);
            var now = new HashSet<(Collider, Collider)>();
            for (var i = 0; i < all.Count; i++)
                for (var j = i + 1; j < all.Count; j++)
                    if ((all[i].rigidbody || all[j].rigidbody) && all[i].gameObject != all[j].gameObject && Touch(all[i], all[j]))
                        now.Add((all[i], all[j]));
            var begun = now.Where(pair => !touching.Contains(pair)).ToArray();
            touching = now;
            foreach (var (a, b) in begun)
                if (a.gameObject.active && b.gameObject.active) Enter(a, b);
        }

        static bool Touch(Collider a, Collider b) {
            if (b is SphereCollider && !(a is SphereCollider)) return Touch(b, a);
            var sphere = a as SphereCollider;
            // A pair with no sphere never touches here, whereas Unity also reports box against
            // box.
            return sphere && Vector3.Distance(sphere.transform.position, b.Closest(sphere.transform.position)) <= sphere.Radius + contact;
        }

        /// <summary>
        /// Only enter messages are sent; Unity also sends the Stay and Exit messages.
        /// </summary>
        static void Enter(Collider a, Collider b) {
            if (a.isTrigger || b.isTrigger) {
                a.gameObject.SendMessage("OnTriggerEnter", b);
                b.gameObject.SendMessage("OnTriggerEnter", a);
            } else {
                a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
                b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
            }
        }
    }

    public class Rigidbody : Component {
        public float mass = 1;
        public Vector3 velocity;
        Vector3 force;

        public Vector3 position {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) {
            if (mode == ForceMode.VelocityChange) velocity += force;
            else this.force += force;
        }

        internal void Move() {
            // Gravity acts on every body here, with no useGravity or isKinematic switch as in
            // Unity.
            velocity += (Physics.gravity + force / mass) * Time.deltaTime;
            force = Vector3.zero;
            position += velocity * Time.deltaTime;
        }
    }

    public class Collision {
        /// <summary>
        /// Only the other collider is given; Unity's Collision also carries contacts and relative
        /// velocity.
        /// </summary>
        public Collider collider;
    }

    public abstract class Collider : Component {
        public bool isTrigger;

        /// <summary>
        /// The point of the collider nearest to point; point itself when it lies inside.
        /// </summary>
        internal abstract Vector3 Closest(Vector3 point);
    }

    public class SphereCollider : Collider {
        public float radius = 0.5f;

        /// <summary>
        /// Only the local x scale sets the radius here; Unity uses the largest axis of the lossy
        /// scale.
        /// </summary>
        internal float Radius { get { return radius * transform.localScale.x; } }

        internal override Vector3 Closest(Vector3 point) {
            var offset = point - transform.position;
            return offset.magnitude <= Radius ? point : transform.position + offset.normalized * Radius;
        }
    }

    public class BoxCollider : Collider {
        public Vector3 size = Vector3.one;

        Vector3 Half {
            get { return new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, size.z * transform.localScale.z) / 2; }
        }

        Vector3 Local(Vector3 point) { return Quaternion.Inverse(transform.rotation) * (point - transform.position); }

        static Vector3 Clamp(Vector3 v, Vector3 half) {
            for (var i = 0; i < 3; i++) v[i] = Math.Clamp(v[i], -half[i], half[i]);
            return v;
        }

        internal override Vector3 Closest(Vector3 point) {
            return transform.position + transform.rotation * Clamp(Local(point), Half);
        }

        /// <summary>
        /// A sphere that reaches into the box is put back on its surface and loses its speed into it;
        /// one whose centre is inside leaves by the nearest face.
        /// </summary>
        internal void Push(Rigidbody body, float radius) {
            var half = Half;
            var local = Local(body.position);
            var surface = Clamp(local, half);
            var normal = local - surface;
            if (normal.sqrMagnitude == 0) {
                var axis = 0;
                for (var i = 1; i < 3; i++)
                    if (half[i] - Math.Abs(local[i]) < half[axis] - Math.Abs(local[axis])) axis = i;
                surface[axis] = local[axis] < 0 ? -half[axis] : half[axis];
                normal[axis] = local[axis] < 0 ? -1 : 1;
            } else if (normal.magnitude >= radius) return;
            normal = (transform.rotation * normal).normalized;
            body.position = transform.position + transform.rotation * surface + normal * radius;
            body.velocity -= normal * Math.Min(0, Vector3.Dot(body.velocity, normal));
        }
    }
}
