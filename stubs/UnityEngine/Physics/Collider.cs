// Stand-in for Unity's colliders and bodies (engine stand-in; no Unity code): Collider, BoxCollider,
// CharacterController and Rigidbody as world-space boxes that Physics tests and steps.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool m_Enabled = true;
        bool m_IsTrigger;

        public Collider() { Physics.s_Colliders.Add(this); }

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

        // The collider's box in its transform's local space: centre and half size (before scale).
        internal virtual void LocalBox(out Vector3 center, out Vector3 half)
        {
            center = Vector3.zero;
            half = Vector3.zero;
        }

        // World axis-aligned bounds of the (possibly rotated, scaled) local box.
        public Bounds bounds
        {
            get
            {
                Transform t = transform;
                Vector3 c, h;
                LocalBox(out c, out h);
                Vector3 s = t.lossyScale;
                h = new Vector3(h.x * Math.Abs(s.x), h.y * Math.Abs(s.y), h.z * Math.Abs(s.z));
                Quaternion r = t.rotation;
                Vector3 ax = r * new Vector3(h.x, 0f, 0f), ay = r * new Vector3(0f, h.y, 0f), az = r * new Vector3(0f, 0f, h.z);
                Vector3 ext = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                                          Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                                          Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
                return new Bounds(t.TransformPoint(c), ext * 2f);
            }
        }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        // Usable by queries and triggers: alive, enabled, on an active object.
        internal bool IsLive { get { return !m_Destroyed && m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
    }

    public class BoxCollider : Collider
    {
        Vector3 m_Center = Vector3.zero;
        Vector3 m_Size = Vector3.one;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }

        internal override void LocalBox(out Vector3 center, out Vector3 half)
        {
            center = m_Center;
            half = m_Size * 0.5f;
        }
    }

    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class CharacterController : Collider
    {
        Vector3 m_Center = Vector3.zero;
        float m_Radius = 0.5f;
        float m_Height = 2f;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public float radius { get { return m_Radius; } set { m_Radius = value; } }
        public float height { get { return m_Height; } set { m_Height = value; } }

        // An upright capsule; its half height is never below the radius.
        internal override void LocalBox(out Vector3 center, out Vector3 half)
        {
            // The capsule is treated as a box here, so its corners touch obstacles that Unity's
            // rounded capsule would pass.
            center = m_Center;
            half = new Vector3(m_Radius, Math.Max(m_Height * 0.5f, m_Radius), m_Radius);
        }

        // Moves the transform by motion, one axis at a time (y, x, z), stopping at the first solid
        // (non-trigger) collider in the way, so the controller stands on ground and slides on walls.
        public CollisionFlags Move(Vector3 motion)
        {
            // Unlike Unity's controller, this one has no skin width, step offset or slope limit:
            // each axis is cut at the first solid box in the way, so a low ledge stops sideways
            // motion instead of being climbed.
            if (!IsLive) return CollisionFlags.None;
            CollisionFlags flags = CollisionFlags.None;
            List<Bounds> solids = Physics.SolidsExcept(transform);
            Transform t = transform;
            for (int axis = 0; axis < 3; axis++)
            {
                int a = axis == 0 ? 1 : axis == 1 ? 0 : 2;
                float d = a == 0 ? motion.x : a == 1 ? motion.y : motion.z;
                if (d == 0f) continue;
                float allowed = Physics.SweepAxis(bounds, a, d, solids);
                if (allowed != d) flags |= a == 1 ? (d < 0f ? CollisionFlags.Below : CollisionFlags.Above) : CollisionFlags.Sides;
                Vector3 step = Vector3.zero;
                if (a == 0) step.x = allowed;
                else if (a == 1) step.y = allowed;
                else step.z = allowed;
                t.position = t.position + step;
            }
            return flags;
        }
    }

    public class Rigidbody : Component
    {
        float m_Drag;
        bool m_UseGravity = true;
        bool m_IsKinematic;
        [NonSerialized] Vector3 m_Velocity;
        [NonSerialized] Vector3 m_Force;

        public Rigidbody() { Physics.s_Bodies.Add(this); }

        public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
        public float drag { get { return m_Drag; } set { m_Drag = value; } }
        public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
        public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }

        /// <summary>
        /// Mass is ignored: the force goes straight into velocity over the step, as if every body
        /// had Unity's default mass of 1, whereas Unity's default ForceMode.Force divides by the
        /// body's mass.
        /// </summary>
        public void AddForce(Vector3 force) { m_Force += force; }

        internal void Integrate(float dt)
        {
            if (m_IsKinematic)
            {
                m_Force = Vector3.zero;
                return;
            }
            m_Velocity += m_Force * dt;
            if (m_UseGravity) m_Velocity += Physics.s_Gravity * dt;
            m_Velocity *= Math.Max(0f, 1f - m_Drag * dt);
            m_Force = Vector3.zero;
            // The position moves with no collision response, so bodies pass through colliders,
            // unlike Unity, where solid colliders stop them.
            transform.position = transform.position + m_Velocity * dt;
        }
    }
}
