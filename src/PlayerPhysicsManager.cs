/*
 * Wakes physics on props near a followed target. While enabled, it moves to the target each frame
 * and, every _interval seconds, sends _SetPhysicsON to every collider with the props tag inside a
 * sphere around it. The radius is halved when GameManager reports darkness. _radiusToDraw grows
 * from zero after each check only to animate the selected-object gizmo. Nothing happens until
 * _StartCheckingPhysics is called.
 */
using UnityEngine;

public class PlayerPhysicsManager : MonoBehaviour {

	/*=================
	//  GENERAL
	=================*/
    // references
	private static PlayerPhysicsManager instance;
	
	// start check
	[SerializeField]
	private bool _checkPhysicsOn = false;
	
	// follow tag
	public Transform _myTargetToFollow;
	
	// trigger properties
	public float _radius = 60f;
	public float _interval = 2f;
	private float _radiusToDraw;
	private float _timerToCheck;
	
	
	
	
    
	/*======================
	// GETS / SETS
	=======================*/   
	public static PlayerPhysicsManager Instance {
        get { return instance; }
    }
	
	
	
	/*======================
	// LOADERS
	=======================*/
    void Awake () {
        // A second instance destroys itself, leaving the first as Instance.
        if(instance != null) {
            Destroy(gameObject);
            return;
        }
        instance = this;
    }
	 
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		_Handle_Follow();
		_Handle_TriggerPhysics();
	}
	
	
	
	
	
	
	/*========================
	 * DRAW GIZMOS - show extension
	========================*/
	void OnDrawGizmosSelected () {
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position, _radiusToDraw);
	}
	
	
	
	
	
	
	
	/*========================
	 * HANDLE FOLLOW
	========================*/
	void _Handle_Follow () {
		if (_myTargetToFollow == null || !_checkPhysicsOn) {
			return;
		}
		transform.position = _myTargetToFollow.position;
	}
	
	
	
	
	
	
	
	
	/*============================
	// TRIGGER PHYSICS IN PROPS ARROUND FUNCTION
	============================*/
	void _Handle_TriggerPhysics () {
		if (!_checkPhysicsOn) {
			return;
		}
		
		
		
		
		// define radius
		float _radiusToUse = _radius;
		if (GameManager.Instance._isItDark) {
			// At night the default 60-unit radius becomes 30.
			_radiusToUse = _radiusToUse / 2;
		}
		
		// to draw
		if (_radiusToDraw < _radiusToUse) {
			// Growth rate is 80 * _interval units per second: with interval 2 that is 160 per
			// second, so a 60 radius fills in about 0.375 seconds.
			_radiusToDraw += Time.deltaTime * (80 * _interval);			
			if (_radiusToDraw > _radiusToUse) {
				_radiusToDraw = _radiusToUse;
			}
		}
		
		
		// to check physics
		if (_timerToCheck > 0) {
			// _timerToCheck starts at 0, so the first scan happens on the first enabled frame.
			_timerToCheck -= Time.deltaTime;
		}
		else {
			// grab all objects arround our player
			Collider[] collided;
			collided = Physics.OverlapSphere(transform.position, _radiusToUse);
			for (int i=0; i<collided.Length; i++) {
				// physics trigger
				if (collided[i].tag == GameManager.Instance._tagProps) {
					// Passes this transform; DontRequireReceiver means prop-tagged objects without
					// a handler raise no error.
					collided[i].SendMessage("_SetPhysicsON", transform, SendMessageOptions.DontRequireReceiver);
				}
			}
			_timerToCheck = _interval;
			// Restarting the gizmo radius at each scan makes the sphere visibly sweep outward
			// between scans.
			_radiusToDraw = 0;
		}
		
		
	}
	
	
	
	
	
	
	
	
	
	
	/*==========================
	//PHYSICS trigger CONTROL
	==========================*/
	public void _StartCheckingPhysics () {
		_checkPhysicsOn = true;		
		SystemManager._SaveLog(name, "Starting physics trigger call");
	}
	public void _StopTrigger () {
		_checkPhysicsOn = false;		
		SystemManager._SaveLog(name, "Stopping physics trigger call");
	}
	
	
	public void _SetTarget (Transform target) {
		_myTargetToFollow = target;
		SystemManager._SaveLog(name, "Target set for physics trigger");
	}
	
	
	
	
	
}
