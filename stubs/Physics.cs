// Stand-in for the Unity engine's physics, plain: a Rigidbody of mass 1 moved by its forces and gravity, and
// sphere colliders that report trigger and collision contacts to the MonoBehaviours of both objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        Vector3 force;

        public void AddForce(Vector3 force) => this.force += force;

        internal void Move()
        {
            Vector3 gravity = useGravity ? new Vector3(0, -9.81f, 0) : Vector3.zero;
            velocity += (force + gravity) * Time.deltaTime;
            force = Vector3.zero;
            transform.position += velocity * Time.deltaTime;
        }
    }

    /// <summary>A sphere of this radius around its object's position.</summary>
    public class Collider : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    static class Physics
    {
        internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        /// <summary>Moves the bodies, then tells both objects of each contact that starts, lasts or ends.</summary>
        internal static void Step()
        {
            foreach (Rigidbody body in Engine.Components<Rigidbody>())
                body.Move();

            List<Collider> colliders = Engine.Components<Collider>().Where(c => c.enabled).ToList();
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any two enabled colliders on different objects make a contact here, with no
                    // Rigidbody needed, unlike Unity, which reports contacts only when at least
                    // one of the two has a Rigidbody.
                    if (a.gameObject != b.gameObject && Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius)
                        touching.Add((a, b));
                }

            foreach ((Collider a, Collider b) in touching)
            {
                bool before = contacts.Contains((a, b));
                // Non-trigger pairs get only OnCollisionEnter in this stub, while Unity also sends
                // OnCollisionStay and OnCollisionExit.
                if (a.isTrigger || b.isTrigger)
                    Tell(a, b, before ? "OnTriggerStay" : "OnTriggerEnter");
                else if (!before)
                    Tell(a, b, "OnCollisionEnter");
            }
            foreach ((Collider a, Collider b) in contacts.Except(touching).ToList())
                if ((a.isTrigger || b.isTrigger) && colliders.Contains(a) && colliders.Contains(b))
                    Tell(a, b, "OnTriggerExit");
            contacts = touching;
        }

        static void Tell(Collider a, Collider b, string message)
        {
            foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
                foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (!self.gameObject.destroyed)
                        behaviour.Receive(message, message == "OnCollisionEnter" ? new Collision { gameObject = other.gameObject } : other);
        }
    }
}
