using UnityEngine;

// Surface kind of a collider: hit effect and collision sound
public class HitType : MonoBehaviour
{
	public _eHitType _hitType;
}
