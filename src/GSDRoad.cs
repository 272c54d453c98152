/*
 * A component that turns itself off in Start, which also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GSDRoad : MonoBehaviour
{
	
	void Start()
	{
		this.enabled = false;
	}
}
