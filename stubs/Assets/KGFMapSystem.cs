// Stand-in for KGF MapSystem's KGFMapSystem and KGFMapIcon (Asset Store; static Instance is the author's addition): the minimap's target and icon visibility.
using UnityEngine;

public class KGFMapSystem : MonoBehaviour
{
	public static KGFMapSystem Instance;
	public GameObject itsTarget;

	void Awake()
	{
		Instance = this;
	}

	public void SetTarget(GameObject theTarget)
	{
		itsTarget = theTarget;
	}
}

public class KGFMapIcon : MonoBehaviour
{
	public bool itsVisible = true;

	public void SetVisibility(bool theVisibility)
	{
		itsVisible = theVisibility;
	}
}
