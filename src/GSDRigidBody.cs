/*
 * Puts this object's Rigidbody to sleep on Awake, if one is attached.
 */
using UnityEngine;

public class GSDRigidBody : MonoBehaviour
{
	Rigidbody RB;
	public float MinCollVelocity = 2.0f;
	
	void Awake()
	{
		RB = transform.GetComponent<Rigidbody>();
		if (RB != null)
		{
			RB.Sleep();
		}
		else
		{
			
		}
	}
}
