// Stand-in for Final IK's AimIK and its aim solver (RootMotion.FinalIK, Asset Store): holds the aim transform and target; no bone solving.
using UnityEngine;

namespace RootMotion.FinalIK
{
	[System.Serializable]
	public class IKSolverAim
	{
		public Vector3 IKPosition;
		public Transform transform;
	}

	public class AimIK : MonoBehaviour
	{
		public IKSolverAim solver = new IKSolverAim();
	}
}
