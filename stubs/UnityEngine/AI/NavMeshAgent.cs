// Stand-in for Unity's NavMeshAgent (engine stand-in; no Unity code): walks its transform straight
// toward the destination at its speed, facing the way it goes; there is no navigation mesh.
using System;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        float m_Speed = 3.5f;
        [NonSerialized] Vector3 m_Destination;
        [NonSerialized] bool m_HasPath, m_IsStopped;

        public float speed { get { return m_Speed; } set { m_Speed = value; } }
        public bool isStopped { get { return m_IsStopped; } set { m_IsStopped = value; } }

        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
                return false;
            }
            m_Destination = target;
            m_HasPath = true;
            return true;
        }

        internal override void EngineUpdate(float dt)
        {
            if (!m_HasPath || m_IsStopped || dt <= 0f) return;
            Transform t = transform;
            Vector3 to = m_Destination - t.position;
            float dist = to.magnitude;
            if (dist < 1e-5f) return;
            float step = m_Speed * dt;
            t.position = step >= dist ? m_Destination : t.position + to * (step / dist);
            Vector3 flat = new Vector3(to.x, 0f, to.z);
            if (flat.sqrMagnitude > 1e-8f) t.rotation = Quaternion.LookRotation(flat);
        }
    }
}
