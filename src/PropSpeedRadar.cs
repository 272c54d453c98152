/*
 * Works as a roadside speed camera. Each frame while playing, it casts a ray forward from a raised
 * point up to _radarDistance. If the first thing hit belongs to a vehicle that is flagged as
 * speeding and not yet caught, it issues a ticket. A ticket notifies the car and MissionManager,
 * plays the radar sound, and flashes the light for a tenth of a second.
 */
using UnityEngine;

public class PropSpeedRadar : MonoBehaviour {

	// SPEED RADAR PROP
	
	public float _radarDistance = 30f;
	public Vector3 _adjustPosition = new Vector3(0,1,0);
	public Light _radarLight;
	public AudioObjConfig _radarAudio;
	
	private Transform _targetToCheckDistance;
	public InteractionItem _interactionScript;
	
	
	
	// Use this for initialization
	void Start () {
		_radarLight.enabled = false;
		// Grabs the player's transform once at start.
		_targetToCheckDistance = PlayerController.Instance.transform;
	}
	
	// Update is called once per frame
	void Update () {
		_Handle_CheckVehicles();
		
	}
	
	
	
	
	void _Handle_CheckVehicles () {
		if (GameManager.Instance._gameState != _eGameState.playing) {
			return;
		}
		
		RaycastHit hit;
		Vector3 tempForward = transform.forward;
		
		// Editor-only debug line; it is one unit long because the direction is not scaled by the
		// radar distance.
		Debug.DrawRay(transform.position + _adjustPosition, tempForward, Color.cyan);
		
		if (Physics.Raycast(transform.position + _adjustPosition, tempForward, out hit, _radarDistance)) {
			Debug.DrawLine(transform.position + _adjustPosition, hit.point, Color.red);
			
			
			// CHECK VEHICLE SPEED TEST
			if (hit.transform.tag == GameManager.Instance._tagVehicleNpc) {
				// NPC-tagged hits carry the car script themselves, while body or back parts are
				// searched up the parent chain.
				VehicleCarController _vehScript = hit.transform.GetComponent<VehicleCarController>();
				if (_vehScript != null) {
					// The already-caught flag is what stops the same car from being ticketed on
					// every frame it stays in the beam.
					if (_vehScript._criminal_isInHighSpeed && !_vehScript._criminal_alreadyCaughtByRadar) {
						_ApplyTicket(_vehScript);
					}
				}
			}
			else if (hit.transform.tag == GameManager.Instance._tagVehicleBody || hit.transform.tag == GameManager.Instance._tagVehicleBack) {
				VehicleCarController _vehScript = hit.transform.GetComponentInParent<VehicleCarController>();
				if (_vehScript != null) {
					if (_vehScript._criminal_isInHighSpeed && !_vehScript._criminal_alreadyCaughtByRadar) {
						_ApplyTicket(_vehScript);
					}
				}
			}
			
			
		}
		
		
	}
	
	
	
	
	void _Handle_DistanceToDestroy () {
		if (GameManager.Instance._gameState != _eGameState.playing) {
			return;
		}
		
		if (Vector3.Distance(transform.position, _targetToCheckDistance.position) > 80) {
		}
	}
	
	
	
	
	
	
	void _ApplyTicket (VehicleCarController carScript) {
		SystemManager._SaveLog(name, "High speed vehicle detected on radar");
		
		carScript._AI_Criminal_CaughtByRadar();
		MissionManager.Instance._Mission_CheckSpeedCheckApplied();
		
		
		_radarAudio._Play();
		_radarLight.enabled = true;
		// Turns the light off 0.1 seconds later, giving a brief flash.
		Invoke("_DisableVisualFx", 0.1f);
	}
	
	void _DisableVisualFx () {
		_radarLight.enabled = false;
	}
	
	
}
