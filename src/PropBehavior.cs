/*
 * Keeps a prop frozen at its saved pose until it is woken, then lets physics move it briefly
 * before snapping it back. _SetPhysicsON turns on its lights and, unless the prop was destroyed,
 * makes its rigidbody dynamic, or kinematic when only vehicles may push it. It then schedules
 * _SetPhysicsOFF in three seconds, which restores the pose, lights and kinematic state. A vehicle
 * hit marks the prop destroyed, breaks its lights and spawns a hit effect.
 */
using UnityEngine;

[RequireComponent (typeof (HitType))]
public class PropBehavior : MonoBehaviour {

	
	
	public bool _delayForSavingStartPosition;
	
	
	// conditions
	public bool _working;
	public bool _physicsOff = true;
	public bool _onlyVehiclesCanPush;
	public bool _wasDestroyed;
	
	// prop start
	private Vector3 _originalPos;
	private Vector3 _originalRot;
	
	
	// lights
	public PropLightBehavior[] _lightSources;
	
	
	
	
	void Start () {
		if (_delayForSavingStartPosition) {
			// With the delay set, the pose is recorded and frozen one second after start instead
			// of immediately.
			Invoke("_SetStartPosition", 1f);
			Invoke("_SetPhysicsOFF", 1f);
		}
		else {
			_SetStartPosition();
			_SetPhysicsOFF();
		}
		
	}
	
	
	
	void OnCollisionEnter (Collision hit) {
		if (hit.transform.tag == GameManager.Instance._tagVehicleNpc ||
			hit.transform.tag == GameManager.Instance._tagVehicleBody ||
			hit.transform.tag == GameManager.Instance._tagVehiclePolice) {
			_SetDestroyed();
			
			if (hit.contacts.Length > 0) {
				// The effect spawns at the first contact point only when the collision reports
				// one.
				Instantiate(GameManager.Instance._fxVehicleHit, hit.contacts[0].point, Quaternion.identity);
			}
		}
	}
	
	
	
	
	
	
	
	
	
	/*
	//!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
	//PHYSICS OFF CONTROLLER BEGIN
	//!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
	 */
	public void _SetStartPosition () {
		_originalPos = transform.position;
		_originalRot = transform.rotation.eulerAngles;
	}
	public void _SetPhysicsON () {
		
		_working = true;
		// Cancels the pending reset, so each wake restarts the window: woken at t=0 and again at
		// t=2, the prop resets at t=5.
		CancelInvoke();
		
		if (!_wasDestroyed) {
			_physicsOff = false;
	
			if (rigidbody != null) {
				rigidbody.isKinematic = false;
			}
			
			if (_onlyVehiclesCanPush) {
				if (rigidbody != null) {
					rigidbody.isKinematic = true;
				}
			}
			
			for (int i =0; i < _lightSources.Length; i++) {
				_lightSources[i]._SetLightON();
			}
		}
		
		// The reset is scheduled even for a destroyed prop, which is how it gets restored.
		Invoke("_SetPhysicsOFF", 3f);
	}
	
	public void _SetPhysicsOFF () {
		_working = false;
		_physicsOff = true;
		// Clears the destroyed state so the lights can be reset and the prop woken again.
		_wasDestroyed = false;
		
		if (rigidbody != null) {
			rigidbody.isKinematic = _physicsOff;
		}
		
		transform.position = _originalPos;
		transform.rotation = Quaternion.Euler(_originalRot);
		
		for (int i =0; i < _lightSources.Length; i++) {
			_lightSources[i]._Reset();
		}
	}
	
	public void _SetDestroyed () {
		if (!_wasDestroyed) {
			for (int i =0; i < _lightSources.Length; i++) {
				_lightSources[i]._SetLightDestroyed();
			}
		}
		
		_wasDestroyed = true;
		
		if (rigidbody != null) {
			// A hit prop becomes dynamic even when _onlyVehiclesCanPush is set.
			rigidbody.isKinematic = false;
		}
	}
	
	
	
}
