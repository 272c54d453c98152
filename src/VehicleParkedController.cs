/*
 * Keeps a parked car kinematic, with its wheel colliders disabled, until a police or drivable car
 * hits it. The hit switches on real physics and a timed alarm. After Start, it records its settled
 * pose at 2 s and snaps back there at 6 s. Later it snaps back whenever it has real physics and is
 * farther than _distanceFromTarget from the camera. Update does nothing unless the game state is
 * playing.
 */
using UnityEngine;

public class VehicleParkedController : MonoBehaviour
{
	public Transform _centerOfMass;
	//doors
	public Transform[] _doorsObjs;
	public bool[] _doorsBroken;
	/// <summary>
	/// Filled only when _ignoreDoors is false.
	/// </summary>
	Quaternion[] _doorOpenedRotations;
	Quaternion[] _doorClosedRotations;
	public bool _ignoreDoors = true;


	public int _uniqueID = -1;
	/// <summary>
	/// True means kinematic with wheel colliders disabled. VehicleParkedWheel skips its updates
	/// while this is true.
	/// </summary>
	public bool _physicsUnreal = true;
	public Transform _target;
	public Vector3 _startPosition;
	public Vector3 _startRotation;
	public bool _isFined;
	
	//Alarm
	public AudioObjConfig _alarmAudio;
	public Light[] _alarmLights;
	public WheelCollider[] _frontWheels = new WheelCollider[2];
	public WheelCollider[] _backWheels = new WheelCollider[2];
	public bool _alarmIsOn;
	public float _distanceFromTarget = 90.0f;
	
	public float _alarmMaxTimeOn = 60.0f; //vai desligar o alarme le luzes e sons depois de um tempo, para evitar bug
	/// <summary>
	/// Seconds left before the alarm switches itself off. Zero means no countdown.
	/// </summary>
	float _alarmTimePlaying;
	//--------------------

	void Awake()
	{
		// Makes sure the lights and sound start off before anything else runs.
		_Alarm_Toogle(false);
	}

	// Use this for initialization
	void Start()
	{
	
		rigidbody.centerOfMass = _centerOfMass.localPosition;
		
		//init doors
		if(!_ignoreDoors)
		{
			_doorOpenedRotations = new Quaternion[this._doorsObjs.Length];
		    _doorClosedRotations = new Quaternion[this._doorsObjs.Length];
		    //fill arrays
		    for(int i = 0; i < this._doorsObjs.Length; i++)
		    {
				_doorClosedRotations[i] = this._doorsObjs[i].localRotation;
				
				// Doors 0 and 2 open by +60 degrees of yaw; all other doors open by -60.
				if(i == 0 || i == 2)
				{
					Vector3 newRotation = this._doorsObjs[i].localRotation.eulerAngles + new Vector3(0.0f, 60.0f, 0.0f);
				    _doorOpenedRotations[i] = Quaternion.Euler(newRotation);
				}
				else
				{
					Vector3 newRotation = this._doorsObjs[i].localRotation.eulerAngles + new Vector3(0.0f, -60.0f, 0.0f);
				    _doorOpenedRotations[i] = Quaternion.Euler(newRotation);
				}
			}
		}
		
		
		
		_target = CameraManager.Instance.transform;
		_physicsUnreal = true;
		// The pose is captured after 2 s, then the car is reset to it at 6 s. The reset also
		// reapplies kinematic mode.
		Invoke("_ResetStartPosAndRot", 2.0f);
		Invoke("_Reset", 6.0f); //just to balance the physics
	}
	//--------------------
	
	// Update is called once per frame
	void Update()
	{
		if(GameManager.Instance._gameState != _eGameState.playing)
		{
			return;
		}
	
		// Cars still kinematic are never reset by distance; only cars that have been hit are.
		if(!_physicsUnreal && Vector3.Distance(transform.position, _target.position) > _distanceFromTarget)
		{
			_Reset();
		}
		
		//check if alarm should be turned off
		if(_alarmTimePlaying > 0.0f)
		{
			// Counts the alarm down. For example, 60 s elapse over about 3600 frames at 60 fps,
			// and then the alarm is switched off.
			_alarmTimePlaying -= Time.deltaTime;
			
			if(_alarmTimePlaying <= 0.0f)
			{
				_Alarm_Toogle(false);
			}
		}
	}
	//--------------------
	
	void OnCollisionEnter(Collision hit)
	{
		//checks
		if(!_physicsUnreal)
		{
			return;
		}
		
		// Collisions with objects carrying any other tag leave the car kinematic.
		if(hit.transform.tag == GameManager.Instance._tagVehiclePolice || hit.transform.tag == GameManager.Instance._tagVehicleDriveable)
		{
			_Physics_SetReal();
			
			_Alarm_Toogle(true);
		}
	}
	//--------------------

	void _ResetStartPosAndRot()
	{
		_startPosition = transform.position;
		_startRotation = transform.rotation.eulerAngles;
	}
	
	public void _Reset()
	{
		_Physics_SetUnreal();
		
		_Alarm_Toogle(false);
		
		transform.position = _startPosition;
		transform.rotation = Quaternion.Euler(_startRotation);
	}

	void _Physics_SetReal()
	{
		rigidbody.isKinematic = false;
		
		for(int i = 0; i < _frontWheels.Length; i++)
		{
			_frontWheels[i].enabled = true;
		}
		
		for(int i = 0; i < _backWheels.Length; i++)
		{
			_backWheels[i].enabled = true;
		}
		
		_physicsUnreal = false;
	}
	
	void _Physics_SetUnreal()
	{
		rigidbody.isKinematic = true;
		
		for(int i = 0; i < _frontWheels.Length; i++)
		{
			_frontWheels[i].enabled = false;
		}
		
		for(int i = 0; i < _backWheels.Length; i++)
		{
			_backWheels[i].enabled = false;
		}
		
		_physicsUnreal = true;
	}
	//--------------------
	
	//alarm
	public void _Alarm_Toogle(bool option)
	{
		// Clears the countdown first, so turning the alarm off also cancels the timer, and turning
		// it on restarts the full _alarmMaxTimeOn.
		_alarmTimePlaying = 0.0f;
		
		_alarmIsOn = option;
		
		if(_alarmIsOn)
		{
			_alarmTimePlaying = _alarmMaxTimeOn;
		}
		
		for(int i = 0; i < _alarmLights.Length; i++)
		{
			_alarmLights[i].enabled = option;
		}
		
		if(option)
		{
			_alarmAudio._PlayWithLoop();
		}
		else
		{
			_alarmAudio._Stop();
		}
		
	}
	//--------------------
	
	//police input
	public void _PoliceAction_ApplyTicket()
	{
		_isFined = true;
	}
	
	public void _PoliceAction_TowVehicle()
	{
		Destroy(this.gameObject);
	}
	//--------------------
}
