// Stand-in for the Unity engine's physics (not Unity): forces on rigidbodies, drag, and
// axis-aligned box colliders that report the start of each overlap. No gravity, and contacts
// push nothing back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        VelocityChange
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public float drag;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void AddForce(float x, float y, float z)
        {
            AddForce(x, y, z, ForceMode.Force);
        }

        // A force grows the velocity over one physics step; a velocity change adds to it whole
        public void AddForce(float x, float y, float z, ForceMode mode)
        {
            Vector3 force = new Vector3(x, y, z);
            velocity = velocity + (mode == ForceMode.Force ? force * (Time.deltaTime / mass) : force);
        }
    }

    // A box of the given size, centred on its object's position
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;
    }

    public class Collision
    {
        public Collider collider;
    }

    static class Physics
    {
        // The overlaps found by the last step, each a rigidbody's collider and another
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Move every rigidbody, then report each overlap that has just begun
        internal static void Step()
        {
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            {
                body.velocity = body.velocity * Math.Max(0, 1 - body.drag * Time.deltaTime);
                body.position = body.position + body.velocity * Time.deltaTime;
            }

            HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            {
                Collider own = body.gameObject.GetComponent<Collider>();
                foreach (Collider other in Object.FindObjectsOfType<Collider>())
                {
                    if (own != null && other != own && Overlap(own, other) && overlaps.Add((own, other)) && !touching.Contains((own, other)))
                    {
                        Enter(own, other);
                    }
                }
            }
            touching = overlaps;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 p = a.transform.position;
            Vector3 q = b.transform.position;
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x
                && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y
                && Math.Abs(p.z - q.z) * 2 < a.size.z + b.size.z;
        }

        // A trigger sends OnTriggerEnter to both objects, else each gets OnCollisionEnter with the other's collider
        static void Enter(Collider own, Collider other)
        {
            if (own.isTrigger || other.isTrigger)
            {
                Engine.SendToObject(own.gameObject, "OnTriggerEnter", other);
                Engine.SendToObject(other.gameObject, "OnTriggerEnter", own);
            }
            else
            {
                Engine.SendToObject(own.gameObject, "OnCollisionEnter", new Collision { collider = other });
                Engine.SendToObject(other.gameObject, "OnCollisionEnter", new Collision { collider = own });
            }
        }
    }
}
