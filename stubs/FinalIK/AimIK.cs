// Stand-in for RootMotion's Final IK package, written from the game's calls: AimIK data, no bones bent.
using UnityEngine;

namespace RootMotion.FinalIK
{
    public class AimIK : MonoBehaviour
    {
        public IKSolverAim solver = new IKSolverAim();

        public IKSolver GetIKSolver()
        {
            return solver;
        }
    }

    [System.Serializable]
    public class IKSolver
    {
        public float IKPositionWeight = 1f;

        public void SetIKPositionWeight(float weight)
        {
            IKPositionWeight = Mathf.Clamp(weight, 0f, 1f);
        }
    }

    [System.Serializable]
    public class IKSolverHeuristic : IKSolver
    {
        public Transform target;
    }

    [System.Serializable]
    public class IKSolverAim : IKSolverHeuristic
    {
    }
}
