/*
 * Positions, spins and steers the visible wheel meshes of a drivable car from its WheelColliders,
 * and drives the sand particles, skid particles and surface sounds. Update calls five handlers in
 * a fixed order. The position step raycasts down from each collider and records, per wheel,
 * whether terrain was hit and which tag was hit. The effect steps that follow read those arrays in
 * the same frame. Each handler first checks the shared _carController state (enabled, engine,
 * speed, handbrake, AI particle timer) and returns early, or forces its effects off, when it
 * should not run. _WheelGraphics_Change lets another component swap in different wheel meshes.
 */
using UnityEngine;

public class VehicleCarWheel : MonoBehaviour
{
	public VehicleCarController _carController;
	
	// to set where the wheels should be
	[SerializeField] private WheelCollider[] _wheelColliders = new WheelCollider[4];
	/// <summary>
	/// Meshes driven by the collider at the same index. Every per-wheel array here is indexed by
	/// collider index, so each must be at least _wheelColliders.Length long.
	/// </summary>
	[SerializeField] private Transform[] _wheelGraphics = new Transform[4];
	/// <summary>
	/// Only wheels flagged here get the steering yaw; the others only spin.
	/// </summary>
	[SerializeField] private bool[] _isFrontWheel = new bool[4];

	private Vector3[] updatedPosition;
	private Quaternion[] updatedRotation;

	//rotation of the wheel towards the direction the car is taking
	private float[] rotationValue;
	/// <summary>
	/// Steering yaw in degrees for the front meshes, multiplied by extraTurn. For example, 20 * 1.3
	/// gives 26 degrees.
	/// </summary>
	public float _myTurningWheel;
	public float extraTurn = 1.3f;
	
	//trackmania like
	public bool _allWheelsTouchingTerrain = false;
	public ParticleSystem[] _particleWheelsSand = new ParticleSystem[4];
	/// <summary>
	/// Written by the position step each frame and read by the particle, skid and off-road
	/// handlers.
	/// </summary>
	public bool[] _touchingTerrain = new bool[4];
	public float _particleMinRpm = 20.0f;
	/// <summary>
	/// Holds the tag under each wheel, or "nothing". The skid logic compares it with the asphalt
	/// and terrain tags, so it affects behaviour as well as debugging.
	/// </summary>
	public string[] _debugHitTouch = new string[4];

	public AudioObjConfig _audioSkiddingAsphalt;
	public AudioObjConfig _audioSkiddingOffRoad;
	public ParticleSystem[] _particleSkidding = new ParticleSystem[4];
	public float _skiddingMinSteer = 5.0f;
	public float _skiddingMinSpeed = 60.0f;
	
	//offroad sound
	public AudioObjConfig _audioOffRoad;
	public float _dirtWheelsSoundMinSpeed = 5.0f;
	public float _offRoadSoundMinPitch = 0.7f;
	
	
	void Start()
	{
		// The working arrays are sized from the collider count set in the inspector.
		updatedPosition = new Vector3[_wheelColliders.Length];
		updatedRotation = new Quaternion[_wheelColliders.Length];
		rotationValue = new float[_wheelColliders.Length];
		
		
		// The bound is the sand array's length, but the skid array is indexed too, so it must be
		// at least as long. Starting each system with emission off lets the later code just toggle
		// enableEmission.
		for(int i = 0; i < _particleWheelsSand.Length; i++)
		{
			//preventing bug
			_particleSkidding[i].Play();
			_particleSkidding[i].enableEmission = false;
			_particleWheelsSand[i].Play();
			_particleWheelsSand[i].enableEmission = false;
			_particleSkidding[i].enableEmission = false;
		}
	}

	void Update()
	{
		_Handle_RealPhysics_ForPosition();
		_Handle_RealPhysics_ForRotation();
		_Handle_Particles();
		_Handle_SkiddingFX();
		_Handle_OffRoadSound();
	}
	
	//ps., there is no configuration about touching other layersMask, because it this code it just checks if what will be hit can be driable by the player, otherWise, update position of wheels touching those not possible surfaces
	
	void _Handle_RealPhysics_ForPosition()
	{
		//updating position
		if(!_carController._vehicleIsEnabled)
		{
			return;
		}
		if(GameManager.Instance == null)
		{
			return;
		}

		for(int i = 0; i < _wheelColliders.Length; i++)
		{
			RaycastHit hit;
			// The ray starts at the collider's centre in world space.
			Vector3 raycastPos = _wheelColliders[i].transform.TransformPoint(_wheelColliders[i].center);
			// The ray reaches the lowest point the tyre can touch: suspension travel plus radius.
			// For example, 0.3 + 0.4 gives a 0.7 m ray.
			if (Physics.Raycast(raycastPos, -_wheelColliders[i].transform.up, out hit, _wheelColliders[i].suspensionDistance + _wheelColliders[i].radius))
			{
				// Puts the mesh centre one radius above the contact point, along the collider's up
				// axis.
				updatedPosition[i] = hit.point + _wheelColliders[i].transform.up * (_wheelColliders[i].radius);
				// Only an exact match with the terrain tag counts as terrain; any other surface
				// counts as not terrain.
				if(hit.transform.tag == GameManager.Instance._tagTerrain)
				{
					_touchingTerrain[i] = true;
				}
				else
				{
					_touchingTerrain[i] = false;
				}
				
				_debugHitTouch[i] = hit.transform.tag; //debug
			}
			else
			{
				// With no ground below, the mesh hangs at full suspension extension.
				updatedPosition[i] = raycastPos - _wheelColliders[i].transform.up * _wheelColliders[i].suspensionDistance;

				_touchingTerrain[i] = false;

				_debugHitTouch[i] = "nothing"; //debug
			}
			
			_wheelGraphics[i].position = updatedPosition[i];
		}
	}
	
	void _Handle_RealPhysics_ForRotation()
	{
		//updating rotation
		if(!_carController._vehicleIsEnabled)
		{
			return;
		}

		for(int i = 0; i < _wheelColliders.Length; i++)
		{
			//turn the front wheels only as it has to be steerable in the direction of turn
			if(_isFrontWheel[i])
				updatedRotation[i] = _wheelColliders[i].transform.rotation * Quaternion.Euler(rotationValue[i], _myTurningWheel * extraTurn, 0);
			else //back wheels just spin as they don't turn
				updatedRotation[i] = _wheelColliders[i].transform.rotation * Quaternion.Euler(rotationValue[i], 0, 0);
			
			// Adds spin in degrees for next frame. The rotation above used the angle before this
			// addition. For example, 600 rpm over 0.02 s adds 24 degrees. The value is never
			// wrapped.
			rotationValue[i] += _wheelColliders[i].rpm * 2f * Time.deltaTime;
			
			_wheelGraphics[i].rotation = updatedRotation[i];
		}
	}
	
	void _Handle_Particles()
	{
		//check all wheels to see if they are touching places that can create effects
		
		//when should this not work
		if(!_carController._vehicleIsEnabled)
		{
			_ParticlesForceOff();
			return;
		}
		
		// While the AI timer is running, emission stays in whatever state it already had; it is
		// not forced off.
		if(_carController._aiTimerForWheelParticles > 0.0f)
		{
			return;
		}
		
		//var
		_allWheelsTouchingTerrain = true;
		//--------------------
		
		//code
		for(int i = 0; i < _touchingTerrain.Length; i++)
		{
			// The absolute value makes reversing wheels emit sand as well.
			if(_touchingTerrain[i] && Mathf.Abs( _wheelColliders[i].rpm) > _particleMinRpm )
			{
				_particleWheelsSand[i].enableEmission = true;
			}
			else
			{
				_particleWheelsSand[i].enableEmission = false;
				// One wheel that fails clears the flag, so it stays true only when every wheel is
				// on terrain and above _particleMinRpm.
				_allWheelsTouchingTerrain = false;
			}
		}
	}
	
	public void _ParticlesForceOff()
	{
		// The loop runs over the _touchingTerrain length, so the sand array must be at least that
		// long.
		for(int i = 0; i < _touchingTerrain.Length; i++)
		{
			_particleWheelsSand[i].enableEmission = false;
		}
	}
	
	void _Handle_SkiddingFX()
	{
		//checks if should run
		if(!_carController._vehicleIsEnabled || _carController._currentSpeed < 10.0f)
		{
			_Skidding_ForceTurnOff();
			return;
		}
		
		if(!_carController._engineON)
		{
			_Skidding_ForceTurnOff();
			return;
		}
		
		// Between 10 and _skiddingMinSpeed, skidding needs the handbrake. With the default of 60,
		// a car at 40 skids only while braking by hand.
		if(_carController._currentSpeed < _skiddingMinSpeed && !_carController._inputHandBreak)
		{
			_Skidding_ForceTurnOff();
			return;
		}
		
		if(_carController._aiTimerForWheelParticles > 0.0f)
		{
			return;
		}
		//--------------------

		//running
		bool _turnOnSkidAudio = false;
		bool _turnOnSkidAudioOffRoad = false;
		for(int i = 0; i < _particleSkidding.Length; i++)
		{
			// Asphalt skid marks need a wheel off terrain whose hit tag equals the asphalt tag.
			// The steer check below reads only collider 0's angle.
			if(!_touchingTerrain[i] && _debugHitTouch[i] == GameManager.Instance._tagAsphalt)
			{
				//check if using hand breaking
				if(Mathf.Abs( _wheelColliders[0].steerAngle) > _skiddingMinSteer || _carController._inputHandBreak)
				{
					_particleSkidding[i].enableEmission = true;
					_turnOnSkidAudio = true;
				}
				else
				{
					_particleSkidding[i].enableEmission = false;
				}
			}
			else
			{
				_particleSkidding[i].enableEmission = false;
			}
			
			//sound of dirt
			if( _touchingTerrain[i] && _debugHitTouch[i] == GameManager.Instance._tagTerrain )
			{
				// The dirt skid sound needs a wheel on terrain and the handbrake.
				if(_carController._inputHandBreak)
				{
					_turnOnSkidAudioOffRoad = true;
				}
			}
		}
		
		// Sounds are started or stopped only when their state changes, so a playing clip is not
		// restarted every frame.
		if(_turnOnSkidAudio && !_audioSkiddingAsphalt.audio.isPlaying)
		{
			_audioSkiddingAsphalt._Play();
		}
		else if(!_turnOnSkidAudio && _audioSkiddingAsphalt.audio.isPlaying)
		{
			_audioSkiddingAsphalt._Stop();
		}


		if(_turnOnSkidAudioOffRoad && !_audioSkiddingOffRoad.audio.isPlaying)
		{
			_audioSkiddingOffRoad._Play();
		}
		else if(!_turnOnSkidAudioOffRoad && _audioSkiddingOffRoad.audio.isPlaying)
		{
			_audioSkiddingOffRoad._Stop();
		}
		
	}
	
	public void _Skidding_ForceTurnOff()
	{
		//TRAIL FX
		if(_audioSkiddingAsphalt.audio.isPlaying)
		{
		   _audioSkiddingAsphalt._Stop();
		}
		if(_audioSkiddingOffRoad.audio.isPlaying)
		{
		   _audioSkiddingOffRoad._Stop();
		}
		
		for(int i = 0; i < _particleSkidding.Length; i++)
		{
			_particleSkidding[i].enableEmission = false;
		}
	}
	
	void _Handle_OffRoadSound()
	{
		//checks if should run
		if(!_carController._vehicleIsEnabled)
		{
			_OffRoad_ForceTurnOff();
			return;
		}
		
		if(!_carController._engineON)
		{
			_OffRoad_ForceTurnOff();
			return;
		}
		
		if(_carController._currentSpeed < _dirtWheelsSoundMinSpeed)
		{
			_OffRoad_ForceTurnOff();
			return;
		}
		
		if(_carController._aiTimerForWheelParticles > 0.0f)
		{
			return;
		}
		//--------------------

		
		//code
		//configuring pitch
		_audioOffRoad.audio.pitch = _offRoadSoundMinPitch + (_carController._currentSpeed / 300.0f) ;
		
		if(_carController._inputHandBreak)
		{
			// The handbrake lowers the pitch. At speed 60 with a minimum of 0.7, the pitch is 0.9
			// normally and 0.72 under the handbrake.
			_audioOffRoad.audio.pitch = _offRoadSoundMinPitch + (_carController._currentSpeed / 500.0f) - 0.10f;
		}
		
		//checking if any wheel is touching terrain
		bool _playingOnOffRoad = false;
		// A single wheel on terrain is enough to play the off-road loop.
		for(int i = 0; i < _touchingTerrain.Length; i++)
		{
			if(_touchingTerrain[i])
			{
				_playingOnOffRoad = true;
				break;
			}
		}
		
		if(_playingOnOffRoad && !_audioOffRoad.audio.isPlaying)
		{
			_audioOffRoad._Play();
		}
		else if(!_playingOnOffRoad && _audioOffRoad.audio.isPlaying)
		{
			_audioOffRoad._Stop();
		}
	}
	
	public void _OffRoad_ForceTurnOff()
	{
		if(_audioOffRoad.audio.isPlaying)
		{
			_audioOffRoad._Stop();
		}
	}
	
	public void _WheelGraphics_Change(Transform[] newWheels)
	{
		// Copies as many transforms as the caller passes, which must not exceed the _wheelGraphics
		// length. The new meshes are moved on the next Update.
		for(int i = 0; i < newWheels.Length; i++)
		{
		   _wheelGraphics[i] = newWheels[i];
		}
	}

}
