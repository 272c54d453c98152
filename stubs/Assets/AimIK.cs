// Stand-in for Final IK's AimIK and its solvers (RootMotion.FinalIK, Asset Store): holds the aim transform and target; no bone solving.
using UnityEngine;

namespace RootMotion.FinalIK
{
	[System.Serializable]
	public class IKSolver
	{
		public Vector3 IKPosition;
	}

	[System.Serializable]
	public class IKSolverHeuristic : IKSolver
	{
	}

	[System.Serializable]
	public class IKSolverAim : IKSolverHeuristic
	{
		public Transform transform;
	}

	public class AimIK : MonoBehaviour
	{
		public IKSolverAim solver = new IKSolverAim();
	}
}
