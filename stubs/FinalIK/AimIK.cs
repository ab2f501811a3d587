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
        public void SetIKPositionWeight(float weight) { }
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
