// Stand-in for Unity's Physics (engine stand-in; no Unity code): ray, sphere and box queries against
// collider bounds, the fixed-step body integration and OnTriggerEnter/Stay/Exit messages between
// layers that the project's layer collision matrix lets meet.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine.Host;

namespace UnityEngine
{
    public struct RaycastHit
    {
        internal Vector3 m_Point, m_Normal;
        internal float m_Distance;
        internal Collider m_Collider;

        public Vector3 point { get { return m_Point; } set { m_Point = value; } }
        public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
        public Collider collider { get { return m_Collider; } }
        // As in Unity: the transform of the hit collider's rigidbody if it has one, else the collider's.
        public Transform transform
        {
            get
            {
                if (m_Collider == null) return null;
                Rigidbody rb = m_Collider.attachedRigidbody;
                return rb != null ? rb.transform : m_Collider.transform;
            }
        }
    }

    public static class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);
        const int AllLayers = -1;
        /// <summary>
        /// Gravity is fixed here; in Unity it comes from the project's physics settings and can be
        /// changed through Physics.gravity.
        /// </summary>
        internal static readonly Vector3 s_Gravity = new Vector3(0f, -9.81f, 0f);
        internal static readonly List<Collider> s_Colliders = new List<Collider>();
        internal static readonly List<Rigidbody> s_Bodies = new List<Rigidbody>();

        // The layer collision matrix of the project's physics settings (ProjectSettings/DynamicsManager.json
        // beside the Resources folder: "layerCollisionMatrix" maps a layer to the only layers it meets).
        static uint[] s_Meets;

        static bool Meet(int layer1, int layer2)
        {
            if (s_Meets == null)
            {
                s_Meets = new uint[32];
                for (int i = 0; i < 32; i++) s_Meets[i] = uint.MaxValue;
                string file = Path.Combine(Path.GetDirectoryName(Resources.Root.TrimEnd('/', '\\')), "ProjectSettings", "DynamicsManager.json");
                if (File.Exists(file))
                    using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                        foreach (JsonProperty layer in doc.RootElement.GetProperty("layerCollisionMatrix").EnumerateObject())
                        {
                            uint meets = 0;
                            foreach (JsonElement other in layer.Value.EnumerateArray()) meets |= 1u << other.GetInt32();
                            s_Meets[int.Parse(layer.Name)] = meets;
                        }
            }
            return (s_Meets[layer1] & (1u << layer2)) != 0 && (s_Meets[layer2] & (1u << layer1)) != 0;
        }

        // ---- queries -----------------------------------------------------------------------------

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            // Hits are tested against each collider's world axis-aligned bounds, so a rotated box
            // is hit on its enclosing box; Unity tests the collider's real shape.
            foreach (RaycastHit h in Cast(origin, direction, Vector3.zero, maxDistance, layerMask, false))
            {
                if (found && h.m_Distance >= hitInfo.m_Distance) continue;
                hitInfo = h;
                found = true;
            }
            return found;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            // The result is sorted by distance here; Unity does not promise any order for
            // RaycastAll.
            return Cast(origin, direction, Vector3.zero, maxDistance, layerMask, false).ToArray();
        }

        // The box is swept as an axis-aligned box (the orientation only widens it); colliders it
        // already overlaps at the start are hit at distance 0, with point zero, as in Unity.
        public static RaycastHit[] BoxCastAll(Vector3 center, Vector3 halfExtents, Vector3 direction, Quaternion orientation, float maxDistance, int layermask)
        {
            Vector3 ax = orientation * new Vector3(halfExtents.x, 0f, 0f), ay = orientation * new Vector3(0f, halfExtents.y, 0f), az = orientation * new Vector3(0f, 0f, halfExtents.z);
            Vector3 half = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                                       Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                                       Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            return Cast(center, direction, half, maxDistance, layermask, true).ToArray();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Live())
            {
                // Tested against the bounds rather than the collider's shape as in Unity, so a
                // sphere near the empty corner of a rotated box's enclosing box still finds it.
                if (((1 << c.gameObject.layer) & layerMask) == 0) continue;
                Bounds b = c.bounds;
                Vector3 lo = b.min, hi = b.max;
                Vector3 p = new Vector3(Mathf.Clamp(position.x, lo.x, hi.x), Mathf.Clamp(position.y, lo.y, hi.y), Mathf.Clamp(position.z, lo.z, hi.z));
                if ((p - position).sqrMagnitude <= radius * radius) found.Add(c);
            }
            return found.ToArray();
        }

        // Hits of a ray (half == zero) or an axis-aligned box sweep, sorted by distance.
        static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, Vector3 half, float maxDistance, int mask, bool sweep)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            float len = direction.magnitude;
            if (len < 1e-9f && !sweep) return hits;
            Vector3 dir = len < 1e-9f ? Vector3.zero : direction / len;
            foreach (Collider c in Live())
            {
                if (((1 << c.gameObject.layer) & mask) == 0) continue;
                Bounds b = c.bounds;
                Vector3 lo = b.min - half, hi = b.max + half;
                float t;
                Vector3 n;
                if (!Slab(origin, dir, lo, hi, out t, out n)) continue;
                if (t < -1e-4f)
                {
                    // The origin starts inside: a ray misses (Unity ignores back faces), a sweep hits at 0.
                    if (!sweep) continue;
                    hits.Add(new RaycastHit { m_Collider = c, m_Distance = 0f, m_Point = Vector3.zero, m_Normal = -dir });
                    continue;
                }
                t = Math.Max(t, 0f);
                if (t > maxDistance) continue;
                hits.Add(new RaycastHit { m_Collider = c, m_Distance = t, m_Point = origin + dir * t, m_Normal = n });
            }
            hits.Sort((a, b) => a.m_Distance.CompareTo(b.m_Distance));
            return hits;
        }

        // Ray against box: entry distance t (negative when the origin is inside) and the entry face normal.
        static bool Slab(Vector3 o, Vector3 d, Vector3 lo, Vector3 hi, out float t, out Vector3 normal)
        {
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            normal = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                float oi = i == 0 ? o.x : i == 1 ? o.y : o.z;
                float di = i == 0 ? d.x : i == 1 ? d.y : d.z;
                float li = i == 0 ? lo.x : i == 1 ? lo.y : lo.z;
                float hiI = i == 0 ? hi.x : i == 1 ? hi.y : hi.z;
                if (Math.Abs(di) < 1e-9f)
                {
                    if (oi < li || oi > hiI) { t = 0f; return false; }
                    continue;
                }
                float t1 = (li - oi) / di, t2 = (hiI - oi) / di;
                float near = Math.Min(t1, t2), far = Math.Max(t1, t2);
                if (near > tMin)
                {
                    tMin = near;
                    normal = Vector3.zero;
                    float s = di > 0f ? -1f : 1f;
                    if (i == 0) normal.x = s;
                    else if (i == 1) normal.y = s;
                    else normal.z = s;
                }
                tMax = Math.Min(tMax, far);
            }
            t = tMin;
            if (float.IsNegativeInfinity(tMin)) t = -1f;
            return tMin <= tMax && tMax >= 0f;
        }

        // ---- character controller support ------------------------------------------------------------

        // Bounds of every live solid collider that is not in self's hierarchy.
        internal static List<Bounds> SolidsExcept(Transform self)
        {
            List<Bounds> list = new List<Bounds>();
            foreach (Collider c in Live())
                if (!c.isTrigger && !c.transform.IsChildOf(self)) list.Add(c.bounds);
            return list;
        }

        // How far a box may move by d along one axis before it touches a solid it does not
        // already overlap.
        internal static float SweepAxis(Bounds box, int axis, float d, List<Bounds> solids)
        {
            const float eps = 1e-5f;
            float allowed = d;
            foreach (Bounds s in solids)
            {
                bool overlapsOthers = true, overlapsAll = true;
                for (int i = 0; i < 3; i++)
                {
                    bool o = Get(box.min, i) < Get(s.max, i) - eps && Get(box.max, i) > Get(s.min, i) + eps;
                    if (!o) overlapsAll = false;
                    if (i != axis && !o) overlapsOthers = false;
                }
                if (!overlapsOthers || overlapsAll) continue;
                if (d > 0f && Get(box.max, axis) <= Get(s.min, axis) + eps)
                    allowed = Math.Min(allowed, Math.Max(0f, Get(s.min, axis) - Get(box.max, axis)));
                else if (d < 0f && Get(box.min, axis) >= Get(s.max, axis) - eps)
                    allowed = Math.Max(allowed, Math.Min(0f, Get(s.max, axis) - Get(box.min, axis)));
            }
            return allowed;
        }

        static float Get(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

        // ---- the fixed step ----------------------------------------------------------------------------

        sealed class Contact
        {
            public Collider A, B;
            public bool Seen;
        }

        static readonly Dictionary<long, Contact> s_Contacts = new Dictionary<long, Contact>();

        static List<Collider> Live()
        {
            s_Colliders.RemoveAll(c => c.m_Destroyed);
            List<Collider> live = new List<Collider>();
            foreach (Collider c in s_Colliders)
                if (c.IsLive) live.Add(c);
            return live;
        }

        internal static void Step(float dt)
        {
            s_Bodies.RemoveAll(b => b.m_Destroyed);
            foreach (Rigidbody rb in s_Bodies.ToArray())
                if (!rb.m_Destroyed && rb.gameObject != null && rb.gameObject.activeInHierarchy) rb.Integrate(dt);

            List<Collider> live = Live();
            Bounds[] bounds = new Bounds[live.Count];
            Rigidbody[] bodies = new Rigidbody[live.Count];
            bool[] movers = new bool[live.Count];
            for (int i = 0; i < live.Count; i++)
            {
                bounds[i] = live[i].bounds;
                bodies[i] = live[i].attachedRigidbody;
                movers[i] = live[i] is CharacterController || bodies[i] != null;
            }

            List<Contact> entered = new List<Contact>(), stayed = new List<Contact>(), exited = new List<Contact>();
            foreach (Contact c in s_Contacts.Values) c.Seen = false;
            for (int i = 0; i < live.Count; i++)
            {
                if (!movers[i]) continue;
                for (int j = 0; j < live.Count; j++)
                {
                    if (i == j || (movers[j] && j < i)) continue;
                    Collider a = live[i], b = live[j];
                    // Pairs of solid colliders are skipped, so no OnCollisionEnter,
                    // OnCollisionStay or OnCollisionExit is ever sent, unlike Unity.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (!Meet(a.gameObject.layer, b.gameObject.layer)) continue;
                    if (bodies[i] != null && ReferenceEquals(bodies[i], bodies[j])) continue;
                    if (!bounds[i].Intersects(bounds[j])) continue;
                    Collider first = a.GetInstanceID() < b.GetInstanceID() ? a : b, second = ReferenceEquals(first, a) ? b : a;
                    long key = ((long)first.GetInstanceID() << 32) | (uint)second.GetInstanceID();
                    Contact contact;
                    if (s_Contacts.TryGetValue(key, out contact)) stayed.Add(contact);
                    else
                    {
                        contact = new Contact { A = first, B = second };
                        s_Contacts[key] = contact;
                        entered.Add(contact);
                    }
                    contact.Seen = true;
                }
            }
            foreach (KeyValuePair<long, Contact> p in new List<KeyValuePair<long, Contact>>(s_Contacts))
            {
                if (p.Value.Seen) continue;
                s_Contacts.Remove(p.Key);
                exited.Add(p.Value);
            }

            foreach (Contact c in exited) Notify(c, "OnTriggerExit");
            foreach (Contact c in entered) Notify(c, "OnTriggerEnter");
            foreach (Contact c in stayed) Notify(c, "OnTriggerStay");
        }

        // Sends the message to both sides (each also to its rigidbody's object), skipping objects
        // that are gone or inactive by now; an enter or stay whose collider an earlier message of
        // this step disabled is dropped, as Unity drops a removed collider's pending events.
        static void Notify(Contact c, string message)
        {
            if (message != "OnTriggerExit" && (!c.A.IsLive || !c.B.IsLive)) return;
            Deliver(c.A, c.B, message);
            Deliver(c.B, c.A, message);
        }

        static void Deliver(Collider self, Collider other, string message)
        {
            GameObject go = self.m_GameObject;
            if (go == null || go.m_Destroyed || !go.activeInHierarchy) return;
            Messages.Send(go, message, other);
            Rigidbody rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != go && rb.gameObject.activeInHierarchy) Messages.Send(rb.gameObject, message, other);
        }
    }
}

namespace UnityEngine.Host
{
    public static partial class Engine
    {
        static partial void PhysicsStep() { Physics.Step(Time.fixedDeltaTime); }
    }
}
