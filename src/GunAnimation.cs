/*
 * Plays a weapon's own shoot, empty and reload animations, and asks GameManager for a shot effect
 * at the weapon's position when shooting. Each flag is cleared 0.2 seconds later.
 */
using UnityEngine;

public class GunAnimation : MonoBehaviour
{
	public Animator _anim;
	public float _animSpeed = 1f;

	void Start()
	{
		_Reset();
	}


	
	public void _Reset()
	{
		// Replaces any Animator assigned in the inspector with the one on this object.
		_anim = GetComponent<Animator>();
		_anim.speed = _animSpeed;
		
		_SetLayers();
	}

	public void _SetLayers()
	{
		_anim.SetLayerWeight( 0, 0 );
	}


	public void _Shoot()
	{
		_anim.SetBool( "_shoot", true );
		
		GameManager.Instance._Effects_CreateGunShoot( transform.position, transform.rotation );
		
		Invoke( "_CancelAll", 0.2f );
	}

	public void _Empty()
	{
		_anim.SetBool( "_empty", true );

		Invoke( "_CancelAll", 0.2f );
	}

	public void _Reload()
	{
		_anim.SetBool( "_reloading", true );
		
		Invoke( "_CancelAll", 0.2f );
	}
	
	/// <summary>
	/// Clears all three flags, so any pending cancel also ends the other two triggers.
	/// </summary>
	void _CancelAll()
	{
		_anim.SetBool( "_shoot", false );
		_anim.SetBool( "_empty", false );
		_anim.SetBool( "_reloading", false );
	}
}
