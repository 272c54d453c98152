using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives one pooled NPC: waypoint walking, obstacle sidesteps, idle actions, driving, mission
/// roles and police interactions. _EnableNPC brings it into use, and _DisableNPC resets it and
/// returns it to a pool, destroys it or hands it to custody.
/// </summary>
public class NpcController : MonoBehaviour
{
	//Scene setup
	public int _sceneCreated                                = -1;

	//System setup
	public PlayerController _playerController;

	//Identification
	public int uniqueID;
	public _eGender _gender;
	public _eColors _detailSkinColor;
	public _eNpcDetails _detailHair;
	public _eColors _detailHairColor;
	public _eNpcDetails _detailBody;
	public _eColors _detailBodyColor;
	public _eNpcDetails _detailLegs;
	public _eColors _detailLegsColor;
	public _eNpcDetails _detailFoot;
	public _eColors _detailFootColor;
	public _eNpcDetails _detailAge;
	public _eNpcDetails _detailBodySize;

	public UserData _npcData;
	public _NpcChatData _npcChatData;
	public bool _npcIsEnabled;
	public bool _npcIdRevealed;
	public bool _npcAskedAboutSuspectActivity;

	public bool _npcIsVehicleDriver;

	public SpawnSystem _myPoolingSystem;
	public float _poolDistanceToDisable                     = 0f;
	private float _poolingTimerCheck                        = 0f;

	//Movement
	public float _waypointMinDistance                       = 2;
	public bool _canMove;
	public bool _isDriving;
	public bool _isRunning;
	public bool _isIncapacitated;
	public bool _isDead;
	//Walk speed
	public float _walkSpeed                                 = 1.5f;
	public float _RunSpeed                                  = 5f;
	//Animation
	[HideInInspector]public Animator _anim;
	[HideInInspector]public CharacterAnimation _charCurrentAnimation;

	//Waypoints
	private float _wpCheckTimer                             = 0f;
	/// <summary>
	/// Comma-separated waypoint suffixes; see _Waypoints_SearchPath for the range syntax.
	/// </summary>
	public string _waypointsToFollow;
	public int _waypointCurrentId;
	public List<Transform> _waypointsLoaded;
	//Move parameters
	private float _currentSpeed                             = 0f;
	private float _currentDirection                         = 0f;
	//Obstacle Avoiding
	private float _avoidDirection                           = 0f;
	public string _avoidDirHitObj                           = string.Empty;
	public Vector3 _avoidAngle                              = new Vector3(10, 0, 0);

	//Chat with player
	[SerializeField]private bool _isChattingWithPlayer;
	[SerializeField]private Transform _chatTarget;

	//NPC saw mission suspect
	public bool _npcSawSuspectActivity;

	//Extra components
	public VehicleCarController _vehicleDriving;
	private float _timeToVehicleDriverRepor                 = 0f;
	[SerializeField]private float _timeToEnterVehicle       = 2f;
	[SerializeField]private float _timeToExitVehicle        = 0.5f;
	public float _vehicleMotionSpeed                        = 2f;

	//Items
	public GameObject[] _itemsGraphics;
	public _eItems _itemEquipped                            = _eItems.none;

	//Audio
	[SerializeField]private AudioObjConfig _audioAttack;

	//Graphics
	public Renderer[] _characterGraphics;

	//Mission:
	public MissionBehavior _missionMember;
	public bool _missionVictim;
	public bool _missionCriminal;
	public bool _missionCurious;
	public bool _missionIsDrugDealer;
	private bool _curiousLockedRotation                     = false;
	public List<NpcController> _missionMyVictims;
	public List<NpcController> _missionMyCriminals;
	public Transform _missionSpawnPosition; //TO BE USED COMBINED WITH WAYPOINT

	public bool _missionPreparedForSceneChange              = false;

	//NPC ACTION
	public _eNpcAction _npcAction;
	/// <summary>
	/// This one timer is reused by whichever stage is active: robbery, running, refusal or victim
	/// shock.
	/// </summary>
	public float _missionGenericTimer                       = 0f;

	//NPC arrested properties
	public bool _isArrested                                 = false;
	public bool _isBeenArrested                             = false; //playing a animation to arrest
	public bool _isArrestedInsideVehicle                    = false;
	public bool _isCaughtWithIllegalThings                  = false;
	public bool _wasArrestedAndNowIsFree                    = false;

	//NPC Taser :(
	public float _taserShockingTimer                        = 0;

	public bool _isInCustodyOrRescued                       = false;
	private bool _isBeenFrisked                             = false;
	public bool _isAlreadyFrisked                           = false;
	public bool _isDrunk                                    = false;

	public bool _isInPanic                                  = false;
	public bool _isCurious                                  = false;
	public bool _isAlreadyBreathalyzed                      = false;
	public bool _isIdleAndWillNotMove                       = false;
	public Transform _curiousTarget;

	private float _actionEventTimer                         = 0f;



	//CRIMINAL SETUP FOR MISSION
	public bool _mCriminal_willRunAwayIfToFar               = false;
	public bool _mCriminal_gunIsVisible                     = false;
	public bool _mCriminal_willEscapeByEndWaypoints         = false;
	/// <summary>
	/// This is compared against the thresholds in _PoliceAction_DecideIfCooperateOrNot. Higher
	/// values mean the NPC cooperates more often.
	/// </summary>
	public float _actionChanceToCooperate                   = 100f;
	public float _mCriminal_timeRobbingSomeone              = 5f;
	public float _mCriminal_timeRunningAfterRobbing         = 4f;
	private float _mCriminal_distanceToSeePolice            = 8f;
	public float _mCriminal_distanceToAvoidPolice           = 40f;

	//Criminal, if is criminal and have weapons like these
	public bool _criminal_hasDrugs                          = false;
	public bool _criminal_hasGun                            = false;
	public bool _criminal_gunIsWithMe                       = true;
	public bool _criminal_hasMelleeWeapon                   = false;
	public bool _criminal_melleeWeaponIsWithMe              = false;
	public bool _criminal_hasStolenGoods                    = false;

	public bool _criminal_hasHighAlcohol                    = false;
	public bool _criminal_hasAlreadyCheckedIfDrunk          = false;

	//Criminal, if have decided to shoot, timers
	private float _criminal_shootStartTimerCurrent          = 0f;
	//Criminal will drop things if he is attacked
	public bool _criminal_drugSackIsWithMe                  = true;
	public bool _criminal_cocaineIsWithMe                   = true;
	public bool _criminal_walletIsWithMe                    = true;
	public bool _criminal_triedToRunAway                    = false;



	//VICTIM SETUP FOR MISSION
	public bool _mVictim_isInPanic                          = false;
	public float _mVictim_timeBeenRobbed                    = 7f;
	//when is victim, if gets too far from the player, he will stop to cooperate with the robed and resume his activity
	private float _mVictim_distanceToStopCooperate          = 30f;
	public bool _mVictim_noSuspectDetails                   = false;

	//FALSE ALARM VICTIM SETUP FOR MISSION
	public bool _mVictim_isFalseAlarmNpc                    = false;
	public bool _mVictim_falseAlarmAlreadyChecked           = false;

	//Events that may help player figure out which is the criminal
	public float _npcTriggerActionTimer                     = 0;

	#region Default monobehaviour actions

	void OnDestroy()
	{
		//Unsubscribe from events of police behavior
		GameManager._OnPlayerDied -= _PoliceAction_PlayerDied;
		// Each unsubscribe here matches a subscription made in Awake. Without them, GameManager's
		// static events would keep calling this destroyed instance.
		GameManager._OnSceneChanged -= _ReconfigureForSceneLoaded;
		GameManager._OnWeatherChange -= _RandomAction_PrepareCheckUmbrella;
	}

	void _ReconfigureForSceneLoaded()
	{
		if(_missionMember == null)
		{
			return;
		}

		// This only acts in the scene that created the NPC.
		if(_sceneCreated != Application.loadedLevel)
		{
			return;
		}

		//Config mission variables again if is a mission npc
		if(!_missionCurious)
		{
			_Mission_PREPARE(_missionMember, _missionVictim, _mVictim_isInPanic, _isDrunk);
		}
		else
		{
			_Mission_SetCuriousNpc(_missionMember, _missionSpawnPosition);
		}

		// Invoke is by method name, so renaming the target breaks the call silently. The 3 s delay
		// lets the scene finish loading before the waypoints are searched.
		Invoke("_Waypoint_ResetToBeginning", 3.0f);
	}

	// Use this for initialization
	void Awake()
	{
		//Subscribe to events of police behavior
		GameManager._OnPlayerDied += _PoliceAction_PlayerDied;
		// Subscriptions happen in Awake, so pooled NPCs that are currently disabled still receive
		// these events.
		GameManager._OnSceneChanged += _ReconfigureForSceneLoaded;
		GameManager._OnWeatherChange += _RandomAction_PrepareCheckUmbrella;

		// Graphics stay hidden until _EnableNPC turns them on after 1 s.
		_GraphicsChar_Disable();
		_anim = GetComponent<Animator>();
		_charCurrentAnimation = GetComponent<CharacterAnimation>();
		// This records which scene built the NPC. Scene reconfiguration and _DisableNPC use it to
		// tell carried-over mission NPCs apart.
		_sceneCreated = Application.loadedLevel;
	}

	// Use this for initialization
	void Start()
	{
		_SetPlayerTarget();
	}
	
	// Update is called once per frame
	void FixedUpdate()
	{
		// Driving NPCs are moved by their vehicle, not here.
		if(_npcIsEnabled && !_isDriving)
		{
			_Handle_Movement();
		}
	}

	void Update()
	{
		if(_npcIsEnabled)
		{
			// Pooling runs first and may call _DisableNPC or destroy the object. The remaining
			// handlers still run this frame, because _npcIsEnabled was tested only once above.
			// Only some of them re-check it themselves.
			_Handle_PoolingObj();
			_HandleWaypoints_CheckNextWP();
			_Handle_VehicleReposMotion();
			_Handle_AvoidObstacle();
			_Handle_ChatWithPlayer();

			//Check more actions
			_Handle_VictimActions();
			_Handle_CriminalActions();

			//Police and general events
			_Handle_PoliceActionEvents();

			//Driver out of vehicle
			_Handle_DriverOutOfVehicle();

			//NPC calls to action
			_Handle_ActionCallToNpcs();
		}
	}

	void _Physics_ON()
	{
		// The legacy rigidbody and collider shortcuts are used here. Turning physics off while
		// parented to a vehicle stops the body from fighting the parent transform.
		rigidbody.useGravity = true;
		rigidbody.isKinematic = false;
		collider.enabled = true;
	}

	void _Physics_OFF()
	{
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
		collider.enabled = false;
	}

	/// <summary>
	/// This method is to prepare player target on runtime instead on awake
	/// of this class. Many objects accesses this property, this may
	/// cause play order to crash.
	/// </summary>
	void _SetPlayerTarget()
	{
		if(PlayerController.Instance != null)
		{
			_playerController = PlayerController.Instance;
		}
	}

	#endregion

	#region Npc base actions (setup, etc)

	/// <summary>
	/// Prepare basic stuff for npc to start working
	/// </summary>
	public void _EnableNPC(float distanceToDisable)
	{
		//Make mesh renderers active, so the character is visible to the eyes!
		Invoke("_GraphicsChar_Enable", 1.0f);

		//Activate simple random actions
		_RandomAction_CancelAll(true);

		//Set enabled
		_npcIsEnabled = true;
		// This value is overwritten with the measured camera distance at the first pooling check.
		// The disable decision is made against CityManager._npcPoolingDistanceLimit.
		_poolDistanceToDisable = distanceToDisable;

		//Identification
		_Identification_SetID();

		//Turn on physics (just to make sure they're is on)
		_Physics_ON();

		//Reset animation modes
		_charCurrentAnimation._Action_CancelModes();

		//If is a mission npc, don't use not necessary actions
		if(_missionVictim || _missionCriminal)
		{
			// Mission victims and criminals stop here. They get no random actions, no umbrella
			// check and no player lookup.
			return;
		}
		
		//ONLY FOR CASTING NPCS:
		if(!_missionCurious)
		{
			//Start random actions
			Invoke("_RandomAction_StartRandomAction", 0.500f);
		}

		//Check umbrella in rain
		Invoke("_RandomAction_CheckUmbrella", 1.0f);

		//Re look for player
		_SetPlayerTarget();
	}

	/// <summary>
	/// Prepare basic stuff to disable npc
	/// </summary>
	public void _DisableNPC()
	{
		//Make mesh renderers false, so the character is hide to the eyes!
		_GraphicsChar_Disable();

		//Check if npc was arrested, but according to player's radio call, he hasn't done any illegal to be arrested
		if(_criminal_hasHighAlcohol && _isAlreadyBreathalyzed && !_isInCustodyOrRescued)
		{
			// These penalties read the drunk, breathalyzer and illegal-item flags, so they must
			// run before the flags are reset further down. _PoliceAction_PutInJailOrHospital sets
			// _isInCustodyOrRescued beforehand, so custody disables are never penalised here.
			if(_isInCustodyOrRescued == false)
			{
				MissionManager.Instance._Mission_Penaulty_LetDrunkDriverGoAway();
			}
		}
		if(_isCaughtWithIllegalThings && !_isInCustodyOrRescued)
		{
			if(_isInCustodyOrRescued == false)
			{
				MissionManager.Instance._Mission_Penaulty_LetCriminalGoAway();
			}
		}

		//Reset initial stats
		_npcIsEnabled = false;
		_isIncapacitated = false;
		_isDead = false;
		_npcAction = _eNpcAction.none;
		_vehicleDriving = null;

		//Reset links
		if(PlayerController.Instance != null)
		{
			PlayerController.Instance._Interact_LoseAllLinksToArrested(this);
		}

		//Prepare to save it again!
		_npcSawSuspectActivity = false;
		_wasArrestedAndNowIsFree = false;

		//Reset arrested
		_isArrested = false;
		_isArrestedInsideVehicle = false;
		_isInCustodyOrRescued = false;
		_isCaughtWithIllegalThings = false;
		_isAlreadyFrisked = false;
		_isDrunk = false;
		_isAlreadyBreathalyzed = false;
		_isIdleAndWillNotMove = false;

		//Police variable back to normal
		_taserShockingTimer = 0;

		//Reset criminal mode default
		_mCriminal_gunIsVisible = false;
		_mCriminal_willEscapeByEndWaypoints = false;
		_criminal_hasDrugs = false;
		_criminal_hasGun = false;
		_criminal_gunIsWithMe = true;
		_criminal_hasMelleeWeapon = false;
		_criminal_melleeWeaponIsWithMe = false;
		_criminal_hasStolenGoods = false;
		_criminal_hasHighAlcohol = false;
		_criminal_hasAlreadyCheckedIfDrunk = false;
		_criminal_triedToRunAway = false;

		//Reset victim mode default
		_mVictim_isInPanic = false;
		_mVictim_noSuspectDetails = false;
		//Reset false alarm default
		_mVictim_isFalseAlarmNpc = false;
		_mVictim_falseAlarmAlreadyChecked = false;

		//Reset animations
		_charCurrentAnimation._ResetAnimations(false);
		
		//Destroy if not mission member
		if(Application.loadedLevel != _sceneCreated)
		{
			// Mission NPCs survive scene loads via DontDestroyOnLoad. If one is disabled in a
			// scene other than the one that created it, it is destroyed rather than pooled, and no
			// further reset takes place.
			Destroy(gameObject);
			return;
		}
		else
		{
			if(_missionMember == null)
			{
				// The mission branch returns after the jail call, so the mission fields below are
				// only cleared for pooled NPCs. forcedDestroy=true keeps this removal from scoring
				// an arrest.
				if(_npcIsVehicleDriver == false)
				{
					//If not driver, return to pool
					_myPoolingSystem._NPC_ObjReturnToPool(this);
				}
				else
				{
					//If is driver, after vehicle was destroyed at despawn
					CityManager.Instance._Vehicles_ReturnNpcDriverToPool(this);
				}
			}
			else
			{
				//Stop doing stuff
				CancelInvoke();
				
				//Else, destroy to arrest
				_PoliceAction_PutInJailOrHospital(true, true);
				return;
			}
		}

		//If is not player, it is using gun, so us root motion (prevent errors)
		_charCurrentAnimation._ApplyRootMotion();

		//Reset details, if was a mission cast
		_missionMember = null;
		_missionCriminal = false;
		_missionVictim = false;
		_missionCurious = false;
		_missionIsDrugDealer = false;
		_curiousLockedRotation = false;

		//Remove invokes
		CancelInvoke();
	}

	void _Handle_PoolingObj()
	{
		if(!_npcIsEnabled)
		{
			return;
		}
		if(_isDriving)
		{
			return;
		}
		if(_missionMember != null)
		{
			return;
		}
		if(_isBeenArrested || _isArrested || _isArrestedInsideVehicle)
		{
			return;
		}
		if(_npcIsVehicleDriver)
		{
			return;
		}
		if(_mVictim_isFalseAlarmNpc)
		{
			return;
		}

		//Check pooling options if not in mission
		if(_poolingTimerCheck > 0f)
		{
			_poolingTimerCheck -= Time.deltaTime;
		}
		else
		{
			// Pooling is checked once per second and measures distance to the camera, not the
			// player. Abandoning an injured or dead NPC this way costs a penalty.
			_poolingTimerCheck = 1f;

			if(_myPoolingSystem != null)
			{
				//Measure distance to disable and return to pool
				_poolDistanceToDisable = Vector3.Distance(transform.position, CameraManager.Instance.transform.position);
				
				//If distance is bigger, return to pool
				if(_poolDistanceToDisable > CityManager.Instance._npcPoolingDistanceLimit)
				{
					//Apply mission penaulty if the pool npc was a injured one
					if(_isIncapacitated || _isDead)
					{
						MissionManager.Instance._Mission_Penaulty_AbandonedInjuredPerson();
					}

					//Disable NPC
					_DisableNPC();
				}
			}
		}
	}

	#endregion

	#region Movement handling

	/// <summary>
	/// Handle the movement of player
	/// </summary>
	void _Handle_Movement()
	{
		//Check before, because if can move is false
		if(!_canMove || _isChattingWithPlayer || _isIdleAndWillNotMove)
		{
			_currentSpeed = 0;
		}
		else
		{
			//Walk
			_currentSpeed = _walkSpeed;

			//Change if running or in panic
			if(_isRunning || _isInPanic)
			{
				_currentSpeed = _RunSpeed;
			}

			//if arrested, always walk
			if(_isArrested)
			{
				_currentSpeed = _walkSpeed;
			}
		}

		//Mission npc only
		if(_missionVictim)
		{
			return;
		}

		//If npc is already injured or dead, do not move
		if(_isIncapacitated || _isDead)
		{
			return;
		}
		//If npc is been frisked, do not move
		if(_isBeenFrisked)
		{
			return;
		}

		//if npc is receiveing taser shock
		if(_taserShockingTimer > 0)
		{
			return;
		}

		//Move
		Vector3 _pos = Vector3.zero;
		//Movement to target configuration, usually to waypoints
		if(_waypointsLoaded.Count > 0 && _waypointsLoaded[_waypointCurrentId] != null)
		{
			_pos = _waypointsLoaded[_waypointCurrentId].position;
		}

		//If is a criminal, make a exception
		if(_missionCriminal)
		{
			if(_npcAction == _eNpcAction.isRobbingSomeone)
			{
				//Move to the victim
				_pos = _missionMyVictims[0].transform.position;
				_currentSpeed = 0;
			}
			else if(_npcAction == _eNpcAction.startToCooperate || _npcAction == _eNpcAction.willNotCooperate && !_isRunning && !_isDrunk || _npcAction == _eNpcAction.willShoot && !_isRunning)
			{
				//Look at player
				_pos = _playerController.transform.position;
				_currentSpeed = 0;
			}
		}
		else
		{
			//If not a criminal, and if npc is not driving, he will always look at player
			if(_npcAction == _eNpcAction.startToCooperate || _npcAction == _eNpcAction.willNotCooperate && !_isRunning || _npcAction == _eNpcAction.willShoot && !_isRunning || _npcIsVehicleDriver && !_isDriving && !_wasArrestedAndNowIsFree && !_criminal_triedToRunAway)
			{
				//Look at player
				_pos = _playerController.transform.position;
				_currentSpeed = 0;
			}
		}

		//Replace pos if curious target was assigned
		if(_isCurious && _curiousTarget != null && !_missionCriminal && !_missionVictim && !_criminal_triedToRunAway)
		{
			_currentSpeed = 0;//force not move
			_pos = _curiousTarget.position;
		}
		
		//Move faster if is arrested, and is far from player
		if(_isArrested)
		{
			if(_isBeenArrested == false && _isArrestedInsideVehicle == false)
			{
				_pos = _playerController._arrestedFollowPosition.position;
				float _distance = Vector3.Distance(transform.position, _pos);
				// Distance to the follow point decides the response. Beyond 8 units the NPC is
				// teleported onto it. Between 0.5 and 8 it walks. At 0.5 or less it stands (for
				// example, 3 units away means walk speed).
				if(_distance > 0.5f)
				{
					//Tp very close to player
					if(_distance > 8.0f)
					{
						transform.position = _pos;
					}
					else
					{
						_currentSpeed = _walkSpeed;
					}
				}
				else
				{
					_currentSpeed = 0;
				}
			}
			else
			{
				_currentSpeed = 0;
			}
		}
		
		// The parameter name must match the Animator controller. The early returns above skip this
		// call, so the Animator keeps its last _frontSpeed value. This method only rotates the
		// NPC; apart from the arrest teleport it never sets a position.
		_anim.SetFloat("_frontSpeed", _currentSpeed);
		
		//Answer the player and has no need to move
		if(_isChattingWithPlayer)
		{
			return;
		}

		//Do not move on vehicle, is better that way
		if(_isArrestedInsideVehicle || _isBeenArrested)
		{
			if(_isArrestedInsideVehicle)
			{
				//Reset position
				transform.localPosition = Vector3.zero;
				transform.localRotation = Quaternion.identity;
			}
			return;
		}

		//If NPC should be idle in one place
		if(!_isIdleAndWillNotMove)
		{
			//Avoid
			Vector3 _tempAvoid = Vector3.zero;
			if(_avoidDirection > 0)
			{
				// _avoidAngle is a local offset, not an angle. With (10,0,0), the target is pushed
				// 10 units to the NPC's right for as long as the avoid timer runs.
				_tempAvoid = transform.TransformDirection(_avoidAngle);
			}

			//V4
			Vector3 _nextpos = _pos + _tempAvoid - transform.position;
			// The height is flattened so the NPC only yaws. Lengths under 0.1 return early,
			// because LookRotation needs a non-zero vector. This runs from FixedUpdate, where
			// Time.deltaTime is the fixed step, so with 0.02 s each step turns 12% of the
			// remaining angle.
			_nextpos.y = 0;
		
			//Prevent instant flip
			if(_nextpos.magnitude < 0.1f)
			{
				return;
			}
		
			//Finally rotate to continue to waypoint
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_nextpos), 6.0f * Time.deltaTime);
		}
	}

	/// <summary>
	/// Check if must avoid obstacle in the way
	/// </summary>
	void _Handle_AvoidObstacle()
	{
		// While the 0.3 s avoid window is running, no new ray is cast. The steering offset in
		// _Handle_Movement stays active until the window runs out.
		if(_avoidDirection > 0)
		{
			_avoidDirection -= Time.deltaTime;

			if(_avoidDirection <= 0)
			{
				_avoidDirection = 0;
			}

			return;
		}

		//Check before, because if can move is false
		if(!_canMove || _isChattingWithPlayer)
		{
			return;
		}

		//If npc is already injured or died, do not move
		if(_isIncapacitated || _isDead)
		{
			return;
		}
		if(_isInPanic || _isCurious || _isInCustodyOrRescued || _isDrunk || _isBeenArrested || _isArrested || _isArrestedInsideVehicle)
		{
			return;
		}
		//We don't do this if it is a victim or criminal
		if(_npcAction == _eNpcAction.startToCooperate || _npcAction == _eNpcAction.willNotCooperate || _npcAction == _eNpcAction.willShoot)
		{
			return;
		}
		//Also, we do not do this if she/he is driving
		if(_isDriving)
		{
			return;
		}
		//if is receiveing taser shock
		if(_taserShockingTimer > 0)
		{
			return;
		}

		//Apply avoid
		RaycastHit _hit;
		// The ray starts 1 unit above the pivot and reaches 3 units forward.
		Vector3 _rayhightOfsset = new Vector3(0, 1, 0);
		float _obstacleCheckRange = 3.0f;
		Vector3 _fwr = transform.TransformDirection(Vector3.forward);
		Ray _ray = new Ray(transform.position + _rayhightOfsset, _fwr);

		Debug.DrawRay(transform.position + _rayhightOfsset, _fwr * _obstacleCheckRange);

		if(Physics.Raycast(_ray, out _hit, _obstacleCheckRange))//Check car
		{
			// Only players, NPCs and vehicles trigger a sidestep. Buildings and props are ignored
			// by this ray.
			if(_hit.transform.tag == GameManager.Instance._tagPlayer || _hit.transform.tag == GameManager.Instance._tagVehicleNpc || _hit.transform.tag == GameManager.Instance._tagVehicleBody || _hit.transform.tag == GameManager.Instance._tagVehicleDriveable || _hit.transform.tag == GameManager.Instance._tagVehiclePolice || _hit.transform.tag == GameManager.Instance._tagVehicleParked || _hit.transform.tag == GameManager.Instance._tagNpc)
			{
				//Set object for verifications
				_avoidDirHitObj = _hit.transform.name;
				_avoidDirection = 0.3f;
				return;
			}
		}
	}

	/// <summary>
	/// Rotate npc to player to chat with him/her
	/// </summary>
	void _Handle_ChatWithPlayer()
	{
		if(!_isChattingWithPlayer)
		{
			return;
		}
		if(_isIncapacitated || _isDead)
		{
			return;
		}
		if(_isBeenFrisked)
		{
			return;
		}
		
		//if is receiveing taser shock
		if(_taserShockingTimer > 0)
		{
			return;
		}

		Vector3 _nextpos = _chatTarget.position - transform.position;

		_nextpos.y = 0;
		if(_nextpos.magnitude < 0.1f)
		{
			return;
		}
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_nextpos), 5.0f * Time.deltaTime);
	}

	/// <summary>
	/// If is a vehicle driver, this method will
	/// control the repositioning of him/her
	/// after the vehicle starts to drive, so the
	/// npc wait a little to appear in the vehicle
	/// </summary>
	void _Handle_VehicleReposMotion()
	{
		//Check before, because if can move is false
		if(!_isDriving)
		{
			return;
		}
		//Do it only if NPC is driver of the vehicle
		if(!_npcIsVehicleDriver)
		{
			return;
		}

		//Update
		if(_timeToVehicleDriverRepor > 0)
		{
			// The slide only follows _Vehicle_EnterAsDriver. When the timer runs out, position and
			// rotation are snapped to exactly zero, so an unfinished Lerp leaves no drift.
			_timeToVehicleDriverRepor -= Time.deltaTime;

			//Perform now motion
			transform.localPosition = Vector3.Lerp(transform.localPosition, Vector3.zero, _vehicleMotionSpeed * Time.deltaTime);
			transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.identity, (1 + _vehicleMotionSpeed) * Time.deltaTime);

			//Prevent invalid positions
			if(_timeToVehicleDriverRepor <= 0)
			{
				transform.localPosition = Vector3.zero;
				transform.localRotation = Quaternion.identity;

				_timeToVehicleDriverRepor = 0;
			}
		}
	}

	/// <summary>
	/// Check routine to decide which action will follow to waypoints
	/// </summary>
	void _HandleWaypoints_CheckNextWP()
	{
		//Check before, because if can move is false
		if(_isDriving)
		{
			return;
		}
		if(_missionPreparedForSceneChange)
		{
			return;
		}
		if(_isArrested || _isArrestedInsideVehicle)
		{
			return;
		}

		//Update
		if(_wpCheckTimer > 0)
		{
			_wpCheckTimer -= Time.deltaTime;
		}
		else
		{
			// The checks run every 0.5 s. A destroyed waypoint compares equal to null (Unity's
			// overloaded ==) and ends the route, which disables the NPC.
			if(_waypointsLoaded.Count > 0 && _npcIsEnabled && _canMove)
			{
				//Check if it was destroyed
				if(_waypointsLoaded[_waypointCurrentId] == null)
				{
					_Waypoint_Finish();
					return;
				}

				// Within _waypointMinDistance (2 by default), the NPC advances. The index is only
				// ever raised by one, so it can never jump past Count.
				if(Vector3.Distance(transform.position, _waypointsLoaded[_waypointCurrentId].position) <= _waypointMinDistance)
				{
					//Look for next waypoint
					_Waypoint_SetNext();
				}
			}

			//Reset timer
			_wpCheckTimer = 0.500f;//Check every interval
		}
	}

	/// <summary>
	/// Check if a driver is right out of a vehicle
	/// if true, teleport to game
	/// </summary>
	void _Handle_DriverOutOfVehicle()
	{
		//Check before, because if can move is false
		if(_isDriving)
		{
			return;
		}
		if(!_npcIsEnabled)
		{
			return;
		}
		if(!_npcIsVehicleDriver)
		{
			return;
		}
		if(_isInCustodyOrRescued || _isBeenArrested || _isArrested || _isArrestedInsideVehicle)
		{
			return;
		}
		if(_taserShockingTimer > 0)
		{
			return;
		}
		
		//Check if he/she is not running away
		if(_isIncapacitated || _isDead || _criminal_triedToRunAway)
		{
			// Injured, dead or fleeing drivers are disabled beyond 30 units from the player.
			// Fleeing drivers get 100.
			float _minDistanceToDisable = 30f;
			if(_criminal_triedToRunAway)
			{
				_minDistanceToDisable = 100f;
			}
			if(Vector3.Distance(transform.position, _playerController.transform.position) > _minDistanceToDisable)
			{
				SystemManager._SaveLog(name, "DRIVER OUT OF VEHICLE WILL BE DISABLED", false);
				//Disable npc
				_DisableNPC();
			}
		}
		else
		{
			if(_wasArrestedAndNowIsFree)
			{
				return;
			}
			if(_criminal_triedToRunAway)
			{
				return;
			}
			// A driver who stands idle beyond 30 units goes back to the car. Released or fleeing
			// drivers are excluded above.
			if(Vector3.Distance(transform.position, _playerController.transform.position) > 30f)
			{
				SystemManager._SaveLog(name, "DRIVER OUT OF VEHICLE WILL GO BACK DRIVING", false);
				//Force reorganization
				_Vehicle_EnterAsDriver(_vehicleDriving);
			}
		}
	}

	#endregion

	#region Waypoints setup and start to follow

	/// <summary>
	/// Receive the path to follow, and assign it
	/// </summary>
	public void _Waypoints_SearchPath(string path, bool startInIdle)
	{
		//If there is a receievd path, assign it to be followeed
		if(path != string.Empty)
		{
			_waypointsToFollow = path;
			_waypointCurrentId = 0;
			_waypointsLoaded = new List<Transform>();
			// Path format: tokens separated by commas. "XaY" adds waypoints X up to Y inclusive,
			// "XrY" adds X down to Y inclusive, and anything else is appended as a name suffix.
			// For example, "3,5a7,10r8" loads 3,5,6,7,10,9,8. A bad number makes int.Parse throw.
			// A missing waypoint name makes GameObject.Find return null, and then .transform
			// throws.
			string[] wpSeparator = _waypointsToFollow.Split(',');
			
			//Search waypoints
			for(int k = 0; k < wpSeparator.Length; k++)
			{
				//Check if it has to go invert
				string[] invertedInterval = wpSeparator[k].Split('a');
				// The 'a' check runs before the 'r' check. A token containing both letters is read
				// as an ascending range, and its 'r' part then goes to int.Parse.
				if(invertedInterval.Length > 1)
				{
					int _firstNumber = int.Parse(invertedInterval[0]);
					int _secondNumber = int.Parse(invertedInterval[1]);
					for(int j = _firstNumber; j <= _secondNumber; j++)
					{
						Transform _newwp = GameObject.Find(CityManager.Instance._npcWaypointName + j.ToString()).transform;
						_waypointsLoaded.Add(_newwp);
					}

					//Next
					continue;
				}
				string[] invertedIntervalReverse = wpSeparator[k].Split('r');
				if(invertedIntervalReverse.Length > 1)
				{
					int _firstNumber = int.Parse(invertedIntervalReverse[0]);
					int _secondNumber = int.Parse(invertedIntervalReverse[1]);
					for(int j = _firstNumber; j >= _secondNumber; j--)
					{
						Transform _newwp = GameObject.Find(CityManager.Instance._npcWaypointName + j.ToString()).transform;
						_waypointsLoaded.Add(_newwp);
					}
					
					//Next
					continue;
				}

				//If arrived here, it is a simple wp
				Transform _newwpSimple = GameObject.Find(CityManager.Instance._npcWaypointName + wpSeparator[k]).transform;
				// A plain token is used as written, without parsing. "05" therefore looks for the
				// suffix "05", while the range form would build "5".
				_waypointsLoaded.Add(_newwpSimple);
			}

			//Start follow in order
			_isIdleAndWillNotMove = startInIdle;
			// _canMove becomes true even for idle NPCs. _Handle_Movement still holds them at zero
			// speed through _isIdleAndWillNotMove.
			_Waypoints_StartFollowing();
		}
		//If there is no path assigned, search for the closest way to advance
		else
		{
			_waypointsToFollow = string.Empty;
			_waypointCurrentId = 0;
			_waypointsLoaded = new List<Transform>();
			
			//Don't find closest waypoint if npc should be idle
			_isIdleAndWillNotMove = startInIdle;
			
			// Idle NPCs with no path keep an empty list and stay put.
			if(_isIdleAndWillNotMove == false)
			{
				_Waypoint_FindNearestWP();
			}
		}
		
		//Reset variable refresh
		_missionPreparedForSceneChange = false;
	}

	/// <summary>
	/// Start to fololow the loaded waypoints
	/// on the previous ordered list
	/// </summary>
	public void _Waypoints_StartFollowing()
	{
		if(_waypointsLoaded.Count > 0)
		{
			_canMove = true;
		}
		else
		{
			_canMove = false;
		}
	}

	#endregion

	#region Waypoints actions

	/// <summary>
	/// Set the waypoint id to follow the next one
	/// </summary>
	void _Waypoint_SetNext()
	{
		_waypointCurrentId ++;

		if(_waypointCurrentId == _waypointsLoaded.Count)
		{
			//End of list, finish
			_Waypoint_Finish();
		}
	}

	/// <summary>
	/// Set the npc with the end route action
	/// </summary>
	void _Waypoint_Finish()
	{
		//Prepare to search another wp
		_waypointCurrentId = 0;
		// _canMove must be false and _waypointCurrentId 0 before _Criminal_CheckIfEscapeByWaypoint
		// below, because that check requires exactly these values. _DisableNPC has to come last,
		// since it clears _missionMember, which the escape check also needs.
		_canMove = false;

		//Criminal will check again waypoints
		if(_missionCriminal)
		{
			//Set default values of cooperation
			_actionChanceToCooperate = 80f;

			//Use random mobile phone
			_RandomAction_UseMobilePhone(true);
		}

		//Check for escape
		_Criminal_CheckIfEscapeByWaypoint();

		//Old waypoint is invalid, remove it
		_waypointsToFollow = string.Empty;

		//Disable npc
		_DisableNPC();
	}

	/// <summary>
	/// Method called by mission manager to reset the
	/// waypoints of mission npcs.
	/// This action must be called only after the scene has been loaded
	/// </summary>
	void _Waypoint_ResetToBeginning()
	{
		//Check if scene to happen is the correct one, if it is not, do not perform action
		if((int)_missionMember._missionData._sceneToHappen == Application.loadedLevel)
		{
			//Check if the npc had a path. If it did there is no need to set it
			if(_waypointsToFollow == string.Empty)
			{
				return;
			}

			SystemManager._SaveLog(name, "NPC FROM MISSION IS RELOADING WAYPOINTS", false);
			//Find waypoints from save. If it did not return a valid path to follow, there is no need to continue
			_Waypoints_SearchPath(_waypointsToFollow, false);
		}
		else
		{
			//Not on scene to happen, so not reload
			SystemManager._SaveLog(name, "NPC FROM MISSION CANNOT FIND MISSION SCENE TO RELOAD WPS", false);
		}
	}

	/// <summary>
	/// Will find the nearest waypoint to follow
	/// </summary>
	void _Waypoint_FindNearestWP()
	{
		if(_missionCriminal)
		{
			SystemManager._SaveLog(name, "Criminal is looking for nearest waypoint", false);
		}

		//Nearest WP
		GameObject[] _arraySpawnZone = GameObject.FindGameObjectsWithTag(GameManager.Instance._tagSpawnSystem);
		string _closeWPList = string.Empty;
		SpawnSystem _spawnClose = null;
		// The spawn object's own position is used for the distance, not each waypoint. Only
		// pedestrian spawns whose NPCs do not begin idle are considered.
		float _distanceObj = 999999999;
		for(int i = 0; i < _arraySpawnZone.Length; i++)
		{
			SpawnSystem _spawnLook = _arraySpawnZone[i].GetComponent<SpawnSystem>();

			//Npc zone only, not idle npc
			if(_spawnLook._spawnType == _eNpcType.pedestrian && !_spawnLook._npcBeginsIdle)
			{
				float _wpClose = Vector3.Distance(transform.position, _arraySpawnZone[i].transform.position);
				if(_wpClose < _distanceObj)
				{
						_distanceObj = _wpClose;
						_spawnClose = _spawnLook;
				}
			}
		}

		//Get closest WP
		if(_spawnClose != null)
		{
			if(_missionCriminal)
			{
				SystemManager._SaveLog(name, "Criminal found spawn point, now looking for path", false);
			}
			_closeWPList = _spawnClose._GetNearestSpawnPath(transform.position);
		}
		//Set this wp to start to follow
		if(_missionCriminal)
		{
			SystemManager._SaveLog(name, "Criminal wpPath found: " + _closeWPList, false);
		}
		// If no spawn matched, the path stays empty and the current route and _canMove are left
		// unchanged.
		if(_closeWPList != string.Empty)
		{
			_Waypoints_SearchPath(_closeWPList, false);
			//If is not mission, check activity to ask police to go around
			if(!_missionCriminal && !_missionVictim)
			{
				// Any non-mission NPC that picks up a fresh nearest path here is also put into
				// panic, which includes NPCs released from arrest.
				_PoliceAction_CallEvent_Panic();
			}
		}

		//Prepare for restart
		_missionPreparedForSceneChange = false;
	}

	#endregion

	#region Identification

	/// <summary>
	/// Set the ID of this npc in the city manager
	/// </summary>
	public void _Identification_SetID()
	{
		//Create
		_npcData = new UserData();
		// Identity data is rebuilt on every enable, so a pooled NPC comes back as a new person.
		_npcChatData = new _NpcChatData();
		_npcIdRevealed = false;

		//Get name ID on city manager
		CityManager.Instance._Npc_SetID(this);
	}

	#endregion

	#region Interaction and chat

	/// <summary>
	/// Prepare to chat with target (player)
	/// </summary>
	public void _Interaction_StartChatWithPlayer()
	{
		//Stop walking
		_isChattingWithPlayer = true;
		// The heavy mass keeps the body from being shoved while it is standing and talking. The
		// value is set back to 60 on exit.
		rigidbody.mass = 1000f;
		_chatTarget = PlayerController.Instance.transform;
	}

	/// <summary>
	/// Stop talking with player
	/// </summary>
	public void _Interaction_EndChatWithPlayer()
	{
		//Go to normal mode
		_isChattingWithPlayer = false;
		rigidbody.mass = 60f;
		_chatTarget = null;

		//If is not criminal npc, will only run after being frisked
		if(!_missionCriminal)
		{
			if(_isAlreadyFrisked)
			{
				// A civilian only runs after a frisk found something, and only when it is neither
				// arrested nor driving.
				if(_criminal_hasGun || _criminal_hasMelleeWeapon || _criminal_hasDrugs || _criminal_hasStolenGoods || _criminal_triedToRunAway)
				{
					//Set to losses
					if(!_isArrested)
					{
						//Don't run if is a vehicle driver. Let him kill us (alots of fun)
						if(_npcIsVehicleDriver)
						{
							return;
						}

						_isRunning = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Sends the visual characterists of my npc appearance :)
	/// </summary>
	public string _Interaction_GetMyVisualDescription()
	{
		string _return = string.Empty;
		int _bodyIndexReferences = 30;
		int _sexApearanceReference = 50;
		// Gender text sits at index 50 + gender value, colours at 30 + colour value, and details
		// at their own enum value. For example, a gender value of 1 reads entry 51. Hair and skin
		// are not included.
		_return += TextsManager._npcDetails[_sexApearanceReference + (int)_gender] + ", " + TextsManager._npcDetails[(int)_detailAge];
		_return += ", " + TextsManager._npcDetails[(int)_detailBody] + " " + TextsManager._npcDetails[_bodyIndexReferences + (int)_detailBodyColor];
		_return += ", " + TextsManager._npcDetails[(int)_detailLegs] + " " + TextsManager._npcDetails[_bodyIndexReferences + (int)_detailLegsColor];
		_return += ", " + TextsManager._npcDetails[(int)_detailFoot] + " " + TextsManager._npcDetails[_bodyIndexReferences + (int)_detailFootColor];

		return _return;
	}

	#endregion
	
	#region Vehicle actions
	
	/// <summary>
	/// Prepare to act driving the vehicle (warp to driver)
	/// </summary>
	public void _Vehicle_SetAsDriversDirect(VehicleCarController vehicleScript)
	{
		//Search for a player target again, to prevent mono behaviour run bugs
		_SetPlayerTarget();

		//Reset waypoints to follow
		_waypointsLoaded = new List<Transform>();

		//We know if is driver of vehicle
		_npcIsVehicleDriver = true;

		//Is driving now
		_isDriving = true;

		//Cache vehicle script
		_vehicleDriving = vehicleScript;

		//physics off
		_Physics_OFF();

		//Move it to right place: set parent
		transform.parent = _vehicleDriving._drivingPosition;
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		// A timer of zero means no slide: a direct spawn starts already seated.
		_timeToVehicleDriverRepor = 0;

		//Prepare animation
		_charCurrentAnimation._Vehicle_SetDirect(true);

		//Prepare ai of vehicle
		_vehicleDriving._AI_SetDriveVehicleDirect(this);

		//Check for drunk options
		Invoke("_PoliceAction_SetDrunkLevel", 1f);
	}

	/// <summary>
	/// Prepare to act driving the vehicle (npc walks to driving position in player)
	/// </summary>
	public void _Vehicle_EnterAsDriver(VehicleCarController vehicleScript)
	{
		//Search for a player target again, to prevent mono behaviour run bugs
		_SetPlayerTarget();

		//If is not already driving
		if(!_isDriving)
		{
			//Reset all anim
			_charCurrentAnimation._ResetAnimations(false);

			//Check if has vehicle
			if(vehicleScript == null)
			{
				_PoliceAction_ReleaseArrested();
				return;
			}
			
			//Check if vehicle is still valid to be walked
			if(!vehicleScript._vehicleIsEnabled)
			{
				_PoliceAction_ReleaseArrested();
				return;
			}

			//Set in driving
			_isDriving = true;
			_criminal_triedToRunAway = false;

			//Cache vehicle script
			_vehicleDriving = vehicleScript;
			
			//physics off
			_Physics_OFF();
			
			//Move it to right place: set parent
			transform.parent = _vehicleDriving._drivingPosition;
			// The NPC is parented to the seat but placed at the door. _Handle_VehicleReposMotion
			// then slides it to the seat over _timeToEnterVehicle.
			transform.position = _vehicleDriving._refPosAtFrontLeftDoor.position;
			transform.rotation = _vehicleDriving._refPosAtFrontLeftDoor.rotation;
			
			//Prepare animation
			_charCurrentAnimation._Vehicle_SetDriver(true);

			//Enter as driver
			_timeToVehicleDriverRepor = _timeToEnterVehicle;
			_vehicleDriving._AI_EnterAndDriveVehicle(this);
		}
		else
		{
			//Reset random actions
			_RandomAction_CancelAll(true);

			//Cancel criminal behavior... hehehehehehe
			_vehicleDriving._AI_GoBackDrivingNormally();
		}
	}

	/// <summary>
	/// Npc stops driving
	/// </summary>
	public void _Vehicle_StopDriving(bool outWithHandsUp, bool makeItRunAway)
	{
		//Prepare animation
		_charCurrentAnimation._Vehicle_SetDriver(false);

		//Invoke the final stop
		Invoke("_Vehicle_Finish", _timeToExitVehicle);

		//Check if he/she will get out with the hands up
		if(outWithHandsUp)
		{
			// Exactly one reaction is scheduled, and both fire after _Vehicle_Finish. Hands up
			// comes at exit + 1 s (1.5 s by default), running at exit + 2 s (2.5 s).
			Invoke("_PoliceAction_StartToCooperate", _timeToExitVehicle + 1f);
		}
		else if(makeItRunAway)
		{
			Invoke("_PoliceAction_WillNotCooperate", _timeToExitVehicle + 2f);
		}
	}

	void _Vehicle_Finish()
	{
		//Unparent
		_isDriving = false;
		transform.parent = null;

		//Move it to right place: set parent
		if(_vehicleDriving != null)
		{
			transform.position = _vehicleDriving._refPosAtFrontLeftDoor.position + new Vector3(0f, 0.5f, 0f);
			transform.rotation = _vehicleDriving._refPosAtFrontLeftDoor.rotation;
			Vector3 _eulers = transform.rotation.eulerAngles;
			// Only the door's yaw is kept, so the NPC stands upright even if the car is tilted.
			// Physics is turned on after the NPC is placed 0.5 up.
			_eulers.x = 0f;
			_eulers.z = 0f;
			transform.rotation = Quaternion.Euler(_eulers);
		}

		//physics on
		_Physics_ON();
	}

	/// <summary>
	/// Set NPC to back of the vehicle
	/// </summary>
	/// <param name="vehicleScript">Vehicle script.</param>
	/// <param name="side">Side: 0 = left, 1 = right.</param>
	public void _VehiclePassenger_SetAtBack(VehicleCarController vehicleScript, int side)
	{
		//Unparent
		_isDriving = false;//not necessary, but ok
		_vehicleDriving = vehicleScript;
		
		//physics off
		_Physics_OFF();
		
		//Move it to right place: set parent
		if(side == 0)
		{
			// Only side 0 means left; any other value uses the right seat.
			transform.parent = _vehicleDriving._passengerBackLeftPosition;
		}
		else
		{
			transform.parent = _vehicleDriving._passengerBackRightPosition;
		}
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		
		//Animation from driver to passenger, after it gets out
		if(_isArrested)
		{
			_isArrestedInsideVehicle = true;
			_charCurrentAnimation._VehiclePassenger_Arrested(true);
		}
		else
		{
			_isArrestedInsideVehicle = false;
			_charCurrentAnimation._VehiclePassenger_NotArrested(true);
		}

		SystemManager._SaveLog(name, "NPC is now at back of the vehicle, arrested", false);
	}

	/// <summary>
	/// Npc stops driving
	/// </summary>
	public void _VehiclePassenger_GetOut(VehicleCarController vehicleScript)
	{
		//Unparent
		_isDriving = false;
		transform.parent = null;

		//Move it to right place: player position
		transform.position = PlayerController.Instance._arrestedFollowPosition.position;
		transform.rotation = PlayerController.Instance._arrestedFollowPosition.rotation;

		//Animation from driver to passenger, after it gets out
		_isArrestedInsideVehicle = false;
		_charCurrentAnimation._VehiclePassenger_Arrested(false);

		//physics on
		_Physics_ON();

		SystemManager._SaveLog(name, "NPC is now OUT of the vehicle, arrested: " + _isArrested, false);
	}

	#endregion

	#region Items equipement handling

	/// <summary>
	/// Hides all items that contains a graphics gameobject, to prevent bugs
	/// </summary>
	public void _Items_HideAll()
	{
		for(int i = 0; i < _itemsGraphics.Length; i++)
		{
			// Slots 1 and 2 stay visible while the criminal's gun is carried and shown, so the gun
			// survives the blanket hide calls.
			if(_itemsGraphics[i] != null)
			{
				//If is gun, and npc is visible, do not hide gun
				if((i == 1 || i == 2) && (_criminal_gunIsWithMe && _mCriminal_gunIsVisible))
				{
					continue;
				}

				//Proceed to hide
				_itemsGraphics[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Show some item
	/// </summary>
	public void _Items_ShowItem(_eItems itemToShow)
	{
		// The enum value is used as the array index. _itemsGraphics needs a non-null slot at every
		// value that is shown or hidden.
		int _index = (int)itemToShow;
		_itemsGraphics[_index].SetActive(true);
	}

	/// <summary>
	/// Show some item
	/// </summary>
	public void _Items_HideItem(_eItems itemToShow)
	{
		int _index = (int)itemToShow;
		_itemsGraphics[_index].SetActive(false);
	}

	#endregion

	#region Attack management

	/// <summary>
	/// Apply damage to npc
	/// </summary>
	public void _Damage_Change(float damageQty, bool isTaser)
	{
		//Damage
		_npcData._Health_Change(damageQty);

		//Set new health
		SystemManager._SaveLog(name, "NPC HIT by " + damageQty.ToString() + " damage", false);
		if(_npcData._health <= 0)
		{
			//Kill
			_SetDEAD();
		}
		else
		{
			//npc is Injured
			SystemManager._SaveLog(name, "NPC did not die, health left: " + _npcData._health, false);
			// The taser timer starts before the injury logic. _PoliceAction_ReceiveTaserShock
			// returns early for NPCs that are already incapacitated or dead.
			if(isTaser)
			{
				_PoliceAction_ReceiveTaserShock();
				_charCurrentAnimation._Action_MoreActions_TaserSHock(true);
				//Incapacitated
				_SetINJURED(-1, true);
			}
			else
			{
				_charCurrentAnimation._Action_TookHit();

				//Incapacitated
				_SetINJURED();
			}
		}
	}

	/// <summary>
	/// React to damage, since is a bad guy
	/// </summary>
	void _Damage_ReactToDamage()
	{
		// Beyond 40 units the NPC always resists. Closer in, the 50 threshold applies, so
		// criminals with 50 or more cooperate.
		if(Vector3.Distance(transform.position, _playerController.transform.position) > _mCriminal_distanceToAvoidPolice)
		{
			_PoliceAction_WillNotCooperate();
		}
		else
		{
			//Cooperation will depend on random elements
			_PoliceAction_DecideIfCooperateOrNot(50);
		}
	}

	/// <summary>
	/// Sets to incapacitated
	/// </summary>
	public void _SetINJURED(float setNewHealth = -1, bool usedTaser = false)
	{
		// A setNewHealth of -1 means "keep current health". The taser path passes usedTaser=true,
		// so neither civilian branch fires and only armed or criminal NPCs react (after 1 s).
		// Non-taser hits: health 50 or more means fear, below 50 means incapacitated.
		SystemManager._SaveLog(name, "NPC is now INJURED and it will check if it will be incapacitated", false);

		//Check override health
		if(setNewHealth != -1)
		{
			_npcData._health = setNewHealth;
			SystemManager._SaveLog(name, "NPC changed health to be injured manually", false);
		}

		//Set new behavior
		if(_missionCriminal || _criminal_hasGun || _criminal_hasMelleeWeapon)
		{
			SystemManager._SaveLog(name, "BAD GUY will not REACT TO THE SHOOT", false);
			Invoke("_Damage_ReactToDamage", 1.0f);
		}
		else if(_npcData._health >= 50 && !usedTaser)
		{
			SystemManager._SaveLog(name, "CIVILIAN WAS HIT", false);
			_Victim_SetWithFear();
		}
		else if(_npcData._health < 50 && !usedTaser)
		{
			SystemManager._SaveLog(name, "WILL BECOME INCAPACITATED", false);
			_SetINCAPACITATED();
		}
	}

	/// <summary>
	/// Sets to dead
	/// </summary>
	public void _SetDEAD()
	{
		SystemManager._SaveLog(name, "NPC is now DEAD", false);
		//Set habilities
		_charCurrentAnimation._ApplyRootMotion();
		// Root motion is applied for death but disabled in _SetINCAPACITATED.
		_RandomAction_CancelAll(true);

		//Unlink cat animation, if was receiving any mission or activity
		_charCurrentAnimation._ResetAnimations(_isIncapacitated);//If this was incapped, only use the rest in death animation
		//Death
		_charCurrentAnimation._SetDEAD(true, _isIncapacitated, Random.Range(0, 6));

		//Specific actions to death
		if(_isArrested)
		{
			// This runs while _isArrested still holds, because the flag is cleared just below.
			PlayerController.Instance._Interact_LoseAllLinksToArrested(this);
		}

		//DEATH
		_isArrested = false;
		_isBeenArrested = false;
		_Items_HideAll();
		_isIncapacitated = true;
		_isDead = true;
		_npcData._health = 0;
		_npcAction = _eNpcAction.isDead;

		//CHECK ILLEGAL
		_Criminal_DropItem_Gun();
		_Criminal_DropItem_Cocaine();
		_Criminal_DropItem_DrugSack();
		_Criminal_DropItem_Wallet();

		//Turn chatacter controller off
		_Physics_OFF();

		//Check for mission update:
		if(_missionVictim || _missionCriminal)
		{
			// Killed victims and criminals are checked against the mission 3 s later. Any killed
			// NPC that is not a criminal, victims included, counts as an innocent death.
			GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.callAnAmbulance, string.Empty);
			Invoke("_Mission_CheckIfUpdate", 3.0f);
		}

		//Increment stats
		if(_missionCriminal)
		{
			GameManager.Instance._Stats_SetCriminalsKilled(1);
		}
		else
		{
			GameManager.Instance._Stats_SetInnocentKilled(1);
			//Update report
			MissionManager.Instance._Report_UpdateData(_eReportDataType._badActions_killedInnocent, 1);
		}
	}

	/// <summary>
	/// Sets to incapacitated
	/// </summary>
	public void _SetINCAPACITATED()
	{
		SystemManager._SaveLog(name, "NPC is now INCAPACITATED", false);
		//Set habilities
		_charCurrentAnimation._DisableRootMotion();
		_RandomAction_CancelAll(true);
		
		//Unlink cat animation, if was receiving any mission or activity
		_charCurrentAnimation._ResetAnimations(false);
		//Death
		_charCurrentAnimation._SetINCAPACITATED(true);
		
		//Specific actions to death
		_Criminal_DropItem_Gun();
		_Criminal_DropItem_Cocaine();
		_Criminal_DropItem_DrugSack();
		_Criminal_DropItem_Wallet();
		if(_isArrested)
		{
			PlayerController.Instance._Interact_LoseAllLinksToArrested(this);
		}
		
		//DEATH
		_isArrested = false;
		_isBeenArrested = false;
		_Items_HideAll();
		_isIncapacitated = true;
		_npcAction = _eNpcAction.isIncapacitaded;
	}

	/// <summary>
	/// Play the attack sound received
	/// </summary>
	void _Audio_PlayAttackSound( _eAttackSounds snd, bool delayPlay)
	{
		_audioAttack._audioClip = AudioManager.Instance._attackSounds[(int)snd];
		
		if(!delayPlay)
		{
			_audioAttack._Play();
		}
		else
		{
			_audioAttack._PlayWithHalfSecDelay();
		}
	}

	#endregion

	#region Random actions

	/// <summary>
	/// Start some random action to refresh simple actions to handle anim and others
	/// </summary>
	void _RandomAction_StartRandomAction()
	{
		//If drunk ou in panic, do NOT start random actions
		if(_isDriving)
		{
			return;
		}
		
		if(_isDrunk)
		{
			return;
		}
		if(_isInPanic)
		{
			return;
		}

		//Why do random anims, if provacative actions are on?
		if(_npcAction == _eNpcAction.arrested)
		{
			return;
		}
		if(_npcAction == _eNpcAction.isBeenRobbed)
		{
			return;
		}
		if(_npcAction == _eNpcAction.isDead)
		{
			return;
		}
		if(_npcAction == _eNpcAction.isIncapacitaded)
		{
			return;
		}
		if(_npcAction == _eNpcAction.isRobbingSomeone)
		{
			return;
		}
		if(_npcAction == _eNpcAction.startToCooperate)
		{
			return;
		}
		if(_npcAction == _eNpcAction.willNotCooperate)
		{
			return;
		}
		if(_npcAction == _eNpcAction.willShoot)
		{
			return;
		}

		//Start
		int _pickRandomness = Random.Range(0, 12);

		// Rolls 0..11: smoking, phone and SMS get 2 of 12 each (about 17%), and the remaining 6
		// cancel everything except the umbrella.
		if(_pickRandomness == 0 || _pickRandomness == 1)
		{
			_RandomAction_Smoke(true);
		}
		else if(_pickRandomness == 2 || _pickRandomness == 3)
		{
			_RandomAction_UseMobilePhone(true);
		}
		else if(_pickRandomness == 4 || _pickRandomness == 5)
		{
			_RandomAction_UseMobileSMS(true);
		}
		else
		{
			_RandomAction_CancelAll(false);
		}
	}

	/// <summary>
	/// Do this action of random smoking
	/// </summary>
	void _RandomAction_Smoke(bool value)
	{
		_charCurrentAnimation._RandomAction_Smoking(value);
		if(value)
		{
			_Items_ShowItem(_eItems.cigarette);
		}
		else
		{
			_Items_HideItem(_eItems.cigarette);
		}
	}

	/// <summary>
	/// Do this action of random using mobile phone SMS writing
	/// </summary>
	void _RandomAction_UseMobileSMS(bool value)
	{
		_charCurrentAnimation._RandomAction_MobileSMS(value);
		if(value)
		{
			_Items_ShowItem(_eItems.mobilePhone);
		}
		else
		{
			_Items_HideItem(_eItems.mobilePhone);
		}
	}

	/// <summary>
	/// Do this action of random using mobile phone
	/// </summary>
	void _RandomAction_UseMobilePhone(bool value)
	{
		_charCurrentAnimation._RandomAction_UseMobilePhone(value);
		if(value)
		{
			_Items_ShowItem(_eItems.mobilePhone);
		}
		else
		{
			_Items_HideItem(_eItems.mobilePhone);
		}
	}

	/// <summary>
	/// Do this action of random using umbrella
	/// </summary>
	void _RandomAction_UseUmbrella(bool value)
	{
		//With chance of walking with the umbrella up
		int _simpleRandom = Random.Range(0, 10);
		bool _useOutOfOpen = true;
		// 0..9 below 4 keeps the umbrella closed. That gives 40% closed and 60% shown open.
		if(_simpleRandom < 4)
		{
			_useOutOfOpen = false;
		}
		_charCurrentAnimation._RandomAction_UseUmbrella(value, _useOutOfOpen);
		if(value && _useOutOfOpen)
		{
			_Items_ShowItem(_eItems.umbrella);
		}
		else
		{
			_Items_HideItem(_eItems.umbrella);
		}
	}

	/// <summary>
	/// Prepare to check umbrella (called when weather changes, grabbed by gamemanager)
	/// </summary>
	void _RandomAction_PrepareCheckUmbrella()
	{
		// Drivers never check the umbrella. Others re-check after 3 to 6 s, using int
		// Random.Range(0, 4), so a weather change does not switch every NPC in the same frame.
		if(_npcIsVehicleDriver == true)
		{
			return;
		}

		//Invoke goes to threading, so work random in between time
		Invoke("_RandomAction_CheckUmbrella", 3 + Random.Range(0, 4));
	}

	/// <summary>
	/// Cjeck if can use umbrella or put it close to human
	/// </summary>
	public void _RandomAction_CheckUmbrella()
	{
		// Any weather other than clear counts as rain for the umbrella.
		if(_npcAction == _eNpcAction.arrested
		|| _npcAction == _eNpcAction.isBeenRobbed
		|| _npcAction == _eNpcAction.isDead
		|| _npcAction == _eNpcAction.isIncapacitaded
		|| _npcAction == _eNpcAction.isRobbingSomeone
		|| _npcAction == _eNpcAction.runningAwayFromVictim
		|| _npcAction == _eNpcAction.startToCooperate
		|| _npcAction == _eNpcAction.willNotCooperate
		|| _npcAction == _eNpcAction.willShoot)
		{
			return;
		}
		if(_isDriving)
		{
			return;
		}
		if(_isDrunk)
		{
			return;
		}

		//Check it
		if(GameManager.Instance._weatherCurrent != _eDayWeather.clear)
		{
			_RandomAction_UseUmbrella(true);
		}
		else
		{
			_RandomAction_UseUmbrella(false);
		}
	}

	/// <summary>
	/// Do this action of random
	/// </summary>
	void _RandomAction_CancelAll(bool checkUmbrella)
	{
		_charCurrentAnimation._RandomAction_MobileSMS(false);
		_charCurrentAnimation._RandomAction_Smoking(false);
		_charCurrentAnimation._RandomAction_UseMobilePhone(false);
		if(checkUmbrella)
		{
			_charCurrentAnimation._RandomAction_UseUmbrella(false, false);
		}
		// The gun is hidden by _Items_HideAll and shown again when it is visible and carried, so
		// cancelling idle actions never hides a drawn gun.
		_Items_HideAll();
		//Check if has gun
		if(_mCriminal_gunIsVisible && _criminal_gunIsWithMe)
		{
			_Items_ShowItem(_eItems.gunCriminal);
		}
	}

	#endregion

	#region Chars Graphics Manipulation

	/// <summary>
	/// Enable all graphics and let then be visible!
	/// </summary>
	void _GraphicsChar_Enable()
	{
		for(int i = 0; i < _characterGraphics.Length; i++)
		{
			_characterGraphics[i].enabled = true;
		}
	}

	/// <summary>
	/// Disable all graphics and make them invisible!
	/// </summary>
	void _GraphicsChar_Disable()
	{
		for(int i = 0; i < _characterGraphics.Length; i++)
		{
			_characterGraphics[i].enabled = false;
		}
	}

	#endregion

	#region Actions, gestures and more possible mission behaviors

	/// <summary>
	/// Handle more special victims actions
	/// </summary>
	void _Handle_VictimActions()
	{
		if(_taserShockingTimer > 0)
		{
			return;
		}

		// An already-checked false-alarm NPC is destroyed once the player is 20 units away.
		// Destroy is deferred to the end of the frame, so the rest of this method still runs.
		if(_mVictim_isFalseAlarmNpc && _mVictim_falseAlarmAlreadyChecked)
		{
			if(Vector3.Distance(transform.position, _playerController.transform.position) >= 20)
			{
				//Destroy directly on false alarm, to prevent deceptions
				Destroy(gameObject);
				SystemManager._SaveLog(name, "VAI DESTRUIR NPC DIRETO, POIS FOI DE MISSAO FALSE ALARM", false);
			}
		}
		
		//Check if the npc was INJURED or DEAD
		if(_isIncapacitated || _isDead)
		{
			_PoliceAction_CallEvent_Curious(this.transform);
		}

		//Is been robbed by a weapon
		if(_npcAction == _eNpcAction.isBeenRobbed)
		{
			if(_missionGenericTimer > 0)
			{
				_missionGenericTimer -= Time.deltaTime;

				//Check if the victim had trauma and should look scared
				if(_missionGenericTimer <= 0 )
				{
					//Set to scared, it limbs trauma
					_Victim_SetWithFear();
				}
			}
		}
		else if(_npcAction == _eNpcAction.hasFear)
		{
			//Nothing to do while in fear
		}
		else if(_npcAction == _eNpcAction.startToCooperate)
		{
			// Victims stop cooperating and resume their routine beyond 30 units from the player.
			if(Vector3.Distance(transform.position, _playerController.transform.position) > _mVictim_distanceToStopCooperate)
			{
				//NPC GOES BACK TO NORMAL ACTIVITY
				_PoliceAction_NpcGoesBackToNormalActivity();
			}
		}
	}

	/// <summary>
	/// Handle more special criminal actions
	/// </summary>
	void _Handle_CriminalActions()
	{
		if(_taserShockingTimer > 0)
		{
			return;
		}

		//Run if far away
		if(_mCriminal_willRunAwayIfToFar)
		{
			// Once _criminal_triedToRunAway is set, distance no longer triggers the loose state.
			if(!_isArrested && !_isIncapacitated && !_isDead && !_criminal_triedToRunAway)
			{
				if(Vector3.Distance(transform.position, _playerController.transform.position) > _mCriminal_distanceToAvoidPolice)
				{
					//Set running away from cops
					_Criminal_SetOnTheLoose();
				}
			}
		}

		//Manage actions for real criminals
		//This action will checj for stages of the desired crime
		if(_npcAction == _eNpcAction.isRobbingSomeone)
		{
			// Robbery stages share _missionGenericTimer. isRobbingSomeone lasts
			// _mCriminal_timeRobbingSomeone plus the extra time, runningAwayFromVictim lasts 4-7
			// s, and then the criminal is onTheLoose.
			if(_missionGenericTimer > 0)
			{
				_missionGenericTimer -= Time.deltaTime;
				
				//Check if the npc robbed all he needed and free the victim
				if(_missionGenericTimer <= 0 )
				{
					//Pass to next
					_Criminal_SetRunAwayFromVictim();
				}
			}
			
			//Police avoid after robbing someone that was close from the npc
			if(Vector3.Distance(transform.position, _playerController.transform.position) < _mCriminal_distanceToSeePolice)
			{
				// The threshold is 50, so any criminal whose _actionChanceToCooperate is at least
				// 50 surrenders when the player comes within 8 units.
				_PoliceAction_DecideIfCooperateOrNot(50);
			}
		}
		else if(_npcAction == _eNpcAction.runningAwayFromVictim)
		{
			if(_missionGenericTimer > 0)
			{
				_missionGenericTimer -= Time.deltaTime;
				
				//Check if the npc robbed all he needed and free the victim
				if(_missionGenericTimer <= 0 )
				{
					//Pass to next
					_Criminal_SetOnTheLoose();
				}
			}
			//Police avoid after running from the victim if he was close after it
			if(Vector3.Distance(transform.position, _playerController.transform.position) < _mCriminal_distanceToSeePolice)
			{
				_PoliceAction_DecideIfCooperateOrNot(50);
			}
		}
		else if(_npcAction == _eNpcAction.onTheLoose)
		{
			// An idle criminal on the loose never walks. It turns toward the player and opens fire
			// once a 10-unit forward ray hits the player. The return below ends the whole handler
			// for this frame.
			if(_isIdleAndWillNotMove)
			{
				//Search for attack...
				
				//Decide if will attack or run according to some basic logic
				//Look at player
				Vector3 _lookAt = _playerController.transform.position - transform.position;
				_lookAt.y = 0;
				if(_lookAt.magnitude < 0.1f)
				{
					return;
				}
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_lookAt), 6.0f * Time.deltaTime);
				
				//Look for attack
				RaycastHit _hit;
				Vector3 _rayhightOfsset = new Vector3(0, 1, 0);
				float _obstacleCheckRange = 10f;
				Ray _ray = new Ray(transform.position + _rayhightOfsset, transform.forward);
				if(Physics.Raycast(_ray, out _hit, _obstacleCheckRange))//Check for player
				{
					if(_hit.transform.tag == GameManager.Instance._tagPlayer)
					{
						Debug.DrawLine(transform.position, _hit.point);
						//Start to shoot
						SystemManager._SaveLog(name, "Criminal saw police", false);
						_PoliceAction_WillStartShooting();
					}
				}
				
				//Do not other stuff
				return;
			}
			
			if(Vector3.Distance(transform.position, _playerController.transform.position) < _mCriminal_distanceToSeePolice)
			{
				SystemManager._SaveLog(name, "Criminal saw police...", false);
				// The threshold is 100, so the criminal cooperates only when
				// _actionChanceToCooperate is at least 100. Once _Waypoint_Finish has lowered it
				// to 80, a criminal who sees police this close always resists.
				_PoliceAction_DecideIfCooperateOrNot(100);
			}
		}
		else if(_npcAction == _eNpcAction.willNotCooperate)
		{
			if(_missionGenericTimer > 0)
			{
				_missionGenericTimer -= Time.deltaTime;

				//Pass to next
				if(_missionGenericTimer <= 0 )
				{
					_Criminal_SetOnTheLoose();
				}
			}
		}
		else if(_npcAction == _eNpcAction.willShoot)
		{
			//Random shoot. Will randomly draw his gun and shoot against the transforms he is pointing
			_criminal_shootStartTimerCurrent -= Time.deltaTime;
			// The shot interval is re-rolled after every attack. The coroutine overlaps with later
			// frames, so an interval shorter than the attack's hit delay lets attacks overlap.
			if(_criminal_shootStartTimerCurrent <= 0)
			{
				_criminal_shootStartTimerCurrent = Random.Range(DBManager.Instance._illegalActs_npcs_shootMinTimer, DBManager.Instance._illegalActs_npcs_shootMaxTimer);
				StartCoroutine(_Action_Attack());
			}
		}
	}

	/// <summary>
	/// Handles police action time events, like cancelling panic state, curious, etc.
	/// </summary>
	void _Handle_PoliceActionEvents()
	{
		//TASER SHOCK
		if(_taserShockingTimer > 0)
		{
			//Stop shocking animation
			_taserShockingTimer -= Time.deltaTime;
			// When the shock ends, the NPC always switches to cooperating, whatever it was doing
			// before.
			if(_taserShockingTimer <= 0)
			{
				//Stop and return to cooperation
				_taserShockingTimer = 0;
				_charCurrentAnimation._Action_MoreActions_TaserSHock(false);
				SystemManager._SaveLog(name, "NPC stopped shacking from taser", false);

				//NPC Will return to cooperation. front face anim
				_PoliceAction_StartToCooperate();
			}
		}
		// This second check keeps the panic and curious timers frozen while a shock is still
		// running.
		if(_taserShockingTimer > 0)
		{
			return;
		}

		//General actions
		if(_actionEventTimer > 0)
		{
			_actionEventTimer -= Time.deltaTime;
			if(_actionEventTimer <= 0)
			{
				_actionEventTimer = 0;
				_isInPanic = false;
				_isCurious = false;

				//Restart random action
				_RandomAction_StartRandomAction();
				_RandomAction_CheckUmbrella();
			}
		}
	}

	/// <summary>
	/// Control the trigger of the npcs around me
	/// </summary>
	void _Handle_ActionCallToNpcs()
	{
		//RESET TIMER
		if(_npcTriggerActionTimer > 0)
		{
			_npcTriggerActionTimer -= Time.deltaTime;
		}
		else
		{
			//IF CRIMINAL, CHECK GUN IS ON, TO TRIGGER ALL THE NPCS TO PANIC.
			if(_mCriminal_gunIsVisible)
			{
				//Trigger other npcs to panic
				_Action_SendTriggerToNpcs(10f);
				// The 1 s cooldown is only re-armed while the gun is visible. Otherwise the check
				// runs every frame but does nothing.
				_npcTriggerActionTimer = 1;
			}
		}
	}

	#endregion

	#region Mission Initializing (when player does a mission)

	//Panic option is to receive from mission manager, set the npc to loose behavior, or panic
	public void _Mission_PREPARE(MissionBehavior mission, bool missionVictim, bool panicOption, bool drunkOption)
	{
		//Cancel random action
		_RandomAction_CancelAll(true);

		//Set behavior and variables
		_missionVictim = missionVictim;
		// Every mission NPC prepared here is either a victim or a criminal; there is no third
		// role. These flags must be set before _EnableNPC below so that its mission early-return
		// skips the random actions.
		_missionCriminal = !missionVictim;
		_missionMember = mission;
		_mVictim_isInPanic = panicOption;
		_isDrunk = drunkOption;

		//If is drunk, we must find waypoints
		if(_isDrunk && _waypointsToFollow == string.Empty)
		{
			_Waypoint_FindNearestWP();
		}

		//Drunk animtion update, because we may change npc behavior
		_charCurrentAnimation._Move_IsDrunkSet(_isDrunk);

		//Enable npc also, cause mission is on and player need to do it right now
		_EnableNPC(10000f);//Recovery pooling distance limit to a limit :D

		//Keep his alive while the mission is on!
		DontDestroyOnLoad(gameObject);

		SystemManager._SaveLog(name, "NPC PREPARED FOR MISSION", false);
	}

	public void _Mission_SetCuriousNpc(MissionBehavior mission, Transform targetToLook)
	{
		//Set behavior and variables
		_missionCurious = true;
		// _missionCurious is set before _EnableNPC so the NPC does not start random actions. The
		// rotation lock is applied after the curious event, because
		// _PoliceAction_CallEvent_Curious clears _curiousLockedRotation.
		_missionMember = mission;
		
		//Enable npc also, cause mission is on and player need to do it right now
		_EnableNPC(10000f);//Recovery pooling distance limit to a limit :D
		
		//Set curious
		_PoliceAction_CallEvent_Curious(targetToLook);

		//Lock rotation
		_curiousLockedRotation = true;

		SystemManager._SaveLog(name, "NPC CURIOUS IS SET FOR MISSION", false);
	}

	/// <summary>
	/// Will re check if all the npcs of my level are gone
	/// </summary>
	void _Mission_CheckIfUpdate()
	{
		MissionManager.Instance._Mission_UpdateDirectMission(_missionMember);
	}

	/// <summary>
	/// Mission, need to save npc properties, after a scene was changed.
	/// </summary>
	public void _Mission_SceneChanging_Save()
	{
		// This flag halts waypoint checks until _Waypoints_SearchPath or _Waypoint_FindNearestWP
		// clears it.
		_missionPreparedForSceneChange = true;
	}

	/// <summary>
	/// Mission, need to restore npc properties, after a scene was loaded.
	/// </summary>
	public void _Mission_SceneChanging_Restore()
	{
		// _missionSpawnPosition must be set for any mission NPC that is restored.
		transform.position = _missionSpawnPosition.position;
		transform.rotation = _missionSpawnPosition.rotation;

		//Resume routine settings
		if(_waypointsToFollow == string.Empty)
		{
			_Waypoint_FindNearestWP();
		}
		else
		{
			_Waypoints_SearchPath(_waypointsToFollow, _isIdleAndWillNotMove);
		}
	}

	#endregion

	#region Victim behaviors

	/// <summary>
	/// Victim npc is just mumbling being robbed, after that, afraid
	/// </summary>
	public void _Victim_StartToBeenRobbed()
	{
		//Set anim to been robbed
		_charCurrentAnimation._Action_BeenRobbed(true);
		// _Handle_VictimActions counts this timer down and switches the victim to fear when it
		// runs out.
		_missionGenericTimer = _mVictim_timeBeenRobbed;
		_npcAction = _eNpcAction.isBeenRobbed;
	}

	/// <summary>
	/// Victim npc is just standing after the robbing action was put down
	/// </summary>
	public void _Victim_StartToKeepStanding()
	{
		//Set anim to been robbed
		_npcAction = _eNpcAction.isJustStanding;
	}

	/// <summary>
	/// Victim npc is just been robbed, has fear
	/// </summary>
	public void _Victim_SetWithFear()
	{
		//Set anim to been robbed
		_missionGenericTimer = 0;
		_charCurrentAnimation._Action_BeenRobbed(false);
		_charCurrentAnimation._Action_HasFear(true);
		_npcAction = _eNpcAction.hasFear;
	}

	/// <summary>
	/// Create a str with description of all criminals
	/// </summary>
	public string _Victim_GetDescriptionOfTheCriminal()
	{
		string _return = string.Empty;
		if(_missionMyCriminals.Count == 0)
		{
			//No criminal define yet
			_return = TextsManager._textsList[142];
		}
		else if(_missionMyCriminals.Count == 1)
		{
			//Compose full detail sentence of the first one
			_return = _missionMyCriminals[0]._Interaction_GetMyVisualDescription();
		}
		else
		{
			//Else, several npcs, write one after another
			for(int i = 0; i < _missionMyCriminals.Count; i++)
			{
				// Output for two criminals reads "<label> 1: <desc>. <label> 2: <desc>".
				if(i == 0)
				{
					_return = TextsManager._textsList[154] + " " + (i + 1).ToString() + ": " + _missionMyCriminals[i]._Interaction_GetMyVisualDescription();
				}
				else
				{
					_return += ". " + TextsManager._textsList[154] + " " + (i + 1).ToString() + ": " + _missionMyCriminals[i]._Interaction_GetMyVisualDescription();
				}
			}
		}

		return _return;
	}

	#endregion

	#region Criminal behaviors

	/// <summary>
	/// Criminal robbing someone
	/// </summary>
	public void _Criminal_StartRobbingVictim(float extraTimerToKeepInPlace)
	{
		//Force draw gun now
		_Items_HideAll();
		_Items_ShowItem(_eItems.gunCriminal);
		_charCurrentAnimation._Action_DrawGun();

		//Start to rob
		_mCriminal_gunIsVisible = true;
		// A robbing criminal counts as caught with illegal items without being frisked.
		_isCaughtWithIllegalThings = true;
		_criminal_hasGun = true;
		_criminal_hasStolenGoods = true;
		_npcData._Attack_SetToGun(GameManager.Instance._weaponDataGun);
		// The extra time lets the caller keep the criminal in place longer than the default
		// robbery time.
		_missionGenericTimer = _mCriminal_timeRobbingSomeone + extraTimerToKeepInPlace;
		_npcAction = _eNpcAction.isRobbingSomeone;

		SystemManager._SaveLog(name, "Started to rob victim", false);
	}
	
	/// <summary>
	/// Set criminal event to run away from victim
	/// </summary>
	public void _Criminal_SetRunAwayFromVictim()
	{
		// Random.Range(0, 4) with ints adds 0..3. With the default of 4, the run lasts 4 to 7 s.
		_missionGenericTimer = _mCriminal_timeRunningAfterRobbing + Random.Range(0, 4);
		_isRunning = true;

		//Reset anim to run away
		_mCriminal_gunIsVisible = false;
		_charCurrentAnimation._Action_IsRobbing(false);
		_charCurrentAnimation._Action_CancelModes();

		//No gun s visible
		_Items_HideAll();
		if(_mCriminal_gunIsVisible && _criminal_gunIsWithMe)
		{
			_Items_ShowItem(_eItems.gunCriminal);
		}

		//Measure action
		_npcAction = _eNpcAction.runningAwayFromVictim;

		SystemManager._SaveLog(name, "Running away from victim", false);
	}

	/// <summary>
	/// Criminal will be on the loose from police
	/// </summary>
	public void _Criminal_SetOnTheLoose()
	{
		//Well, from now on, resume old behaviors and actions
		_missionGenericTimer = 0;
		_isRunning = false;
		// Clearing this flag stops _Handle_CriminalActions from calling _Criminal_SetOnTheLoose
		// again every frame while the NPC is more than _mCriminal_distanceToAvoidPolice away.
		_mCriminal_willRunAwayIfToFar = false;//Turn off this, so it will check degrean of cooperation
		_npcAction = _eNpcAction.onTheLoose;

		//Reset anims
		_charCurrentAnimation._Action_CancelModes();
		_RandomAction_StartRandomAction();
		_RandomAction_CheckUmbrella();

		SystemManager._SaveLog(name, "Is now on the loose", false);
	}

	/// <summary>
	/// Check if I had to escape from the loose by randomly reaching end of waypoints
	/// </summary>
	void _Criminal_CheckIfEscapeByWaypoint()
	{
		// This only matches right after _Waypoint_Finish for a mission criminal flagged to escape.
		// The mission is then closed as failed.
		if(!_canMove && _waypointCurrentId == 0 && _mCriminal_willEscapeByEndWaypoints && _missionMember != null)
		{
			SystemManager._SaveLog(name, "Criminal escaped", false);
			GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.oneOrMoreCriminalsEscaped, string.Empty);

			//As he escaped, force close mission now!
			MissionManager.Instance._Mission_FinishDirect(false, _missionMember);
		}
	}

	/// <summary>
	/// Criminal drops item gun that belongs to him
	/// </summary>
	void _Criminal_DropItem_Gun()
	{
		if(_criminal_hasGun && _criminal_gunIsWithMe)
		{
			_Items_HideAll();
			// The offset is in world space: 1 up and 1 along world Z, whatever the NPC is facing.
			// Clearing the "with me" flag below makes each item drop at most once.
			Instantiate(GameManager.Instance._evidenceGun, transform.position + new Vector3(0, 1, 1), Quaternion.Euler(new Vector3(0, Random.Range(0, 360), 0)));
			SystemManager._SaveLog(name, "Criminal droped gun", false);
			
			//No visibility gun now...
			_mCriminal_gunIsVisible = false;
			_criminal_gunIsWithMe = false;
		}
	}

	/// <summary>
	/// Criminal drops item drug sack that belongs to him
	/// </summary>
	void _Criminal_DropItem_DrugSack()
	{
		if(_criminal_hasDrugs && _criminal_drugSackIsWithMe)
		{
			Instantiate(GameManager.Instance._evidenceDrugSack, transform.position + new Vector3(0, 1, 1), Quaternion.Euler(new Vector3(0, Random.Range(0, 360), 0)));
			SystemManager._SaveLog(name, "Criminal droped Drug sack", false);
			
			//No visibility drugsack now...
			_criminal_drugSackIsWithMe = false;
		}
	}

	/// <summary>
	/// Criminal drops item Coaine that belongs to him
	/// </summary>
	void _Criminal_DropItem_Cocaine()
	{
		if(_criminal_hasDrugs && _criminal_cocaineIsWithMe)
		{
			Instantiate(GameManager.Instance._evidenceCocaine, transform.position + new Vector3(0, 1, 1), Quaternion.Euler(new Vector3(0, Random.Range(0, 360), 0)));
			SystemManager._SaveLog(name, "Criminal droped Cocaine", false);
			
			//No visibility cocaine now...
			_criminal_cocaineIsWithMe = false;
		}
	}

	/// <summary>
	/// Criminal drops item wallet that belongs to him
	/// </summary>
	void _Criminal_DropItem_Wallet()
	{
		if(_criminal_hasStolenGoods && _criminal_walletIsWithMe)
		{
			Instantiate(GameManager.Instance._evidenceWallet, transform.position + new Vector3(0, 1, 1), Quaternion.Euler(new Vector3(0, Random.Range(0, 360), 0)));
			SystemManager._SaveLog(name, "Criminal droped Wallet", false);
			
			//No visibility wallet now...
			_criminal_walletIsWithMe = false;
		}
	}

	#endregion

	#region Police mission actions

	/// <summary>
	/// After some time, the npc will resume his activity, as an curious or panic iten,
	/// he was just a victim, or false
	/// </summary>
	public void _PoliceAction_NpcGoesBackToNormalActivity()
	{
		//Check victim
		if(_missionVictim)
		{
			//With predefined fear high - mark this to prevent re random action in victim
			_npcAction = _eNpcAction.hasFear;
		}
		else
		{
			//Normal action
			_npcAction = _eNpcAction.none;
		}

		//Reset animation to normal
		_charCurrentAnimation._Action_WillNotCooperate(false);
		_charCurrentAnimation._Action_SurrenderStart(false);

		//If is driver, will enter again
		if(_npcIsVehicleDriver)
		{
			// Going back to normal puts a driver back into its vehicle.
			_Vehicle_EnterAsDriver(_vehicleDriving);
		}

		SystemManager._SaveLog(name, "NPC WILL GO BACK TO NORMAL ACTIVITY", false);
	}

	/// <summary>
	/// Ask npc about the suspect activity, if he saw anything close to him
	/// </summary>
	/// <param name="radius">Radius.</param>
	public void _PoliceAction_AskAboutSuspect(float radius)
	{
		//Mark to avoid more asks on this npc
		_mVictim_falseAlarmAlreadyChecked = true;

		//List of npcs around me
		Collider[] _points = Physics.OverlapSphere(transform.position, radius);
		// The first mission criminal within the radius answers yes and the scan stops.
		// _mVictim_falseAlarmAlreadyChecked is set even when no criminal is found.
		for(int i = 0; i < _points.Length; i++)
		{
			if(_points[i].tag == GameManager.Instance._tagNpc)
			{
				NpcController _ctrl = _points[i].GetComponent<NpcController>();

				if(_ctrl != null)
				{
					//Check if it is a mission player's criminal or false alarm
					if(_ctrl._missionCriminal)
					{
						//I saw a suspect!
						_npcSawSuspectActivity = true;

						//Update markers!
						SystemManager._SaveLog(name, "NPC saw suspect, answer is yes, updating mission marker", false);
						MissionManager.Instance._Mission_SetMarkerToNearestCriminal();

						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Calculos if will cooperate or not
	/// </summary>
	public void _PoliceAction_DecideIfCooperateOrNot(float cooperationChance)
	{
		if(_isArrested)
		{
			return;
		}
		//If npc is already injured or dead, do not move
		if(_isIncapacitated || _isDead)
		{
			return;
		}
		// No random roll is involved: the NPC cooperates whenever _actionChanceToCooperate >=
		// cooperationChance. With the default of 100, every threshold up to 100 yields
		// cooperation. With 80, a threshold of 50 cooperates and 100 resists.
		SystemManager._SaveLog(name, "CHECKING IF IT WILL COMPLY OR NOT: " + cooperationChance + " to " + _actionChanceToCooperate, false);
		//WILL DECIDE
		if(_actionChanceToCooperate >= cooperationChance)
		{
			//WILL COOPERATE
			if(_npcAction != _eNpcAction.startToCooperate)
			{
				_PoliceAction_StartToCooperate();
			}
		}
		else
		{
			//WILL RESIST
			_PoliceAction_WillNotCooperate();
		}
	}

	/// <summary>
	/// Action will start to start to cooperate - hands up the head
	/// </summary>
	void _PoliceAction_StartToCooperate()
	{
		// Cooperating always drops every carried illegal item as evidence.
		_npcAction = _eNpcAction.startToCooperate;
		//Anim stuff
		_charCurrentAnimation._Action_CancelModes();
		_RandomAction_CancelAll(true);
		_isRunning = false;
		_curiousLockedRotation = false;
		_charCurrentAnimation._Action_SurrenderStart(true);
		_charCurrentAnimation._Action_IsRobbing(false);
		_charCurrentAnimation._Weapon_Gun_Holster();
		//Droped items if criminal
		_Criminal_DropItem_Gun();
		_Criminal_DropItem_Cocaine();
		_Criminal_DropItem_DrugSack();
		_Criminal_DropItem_Wallet();

		SystemManager._SaveLog(name, "NPC will COOPERATE", false);
	}

	/// <summary>
	/// Action will start to NOT cooperate - will stay rigid
	/// </summary>
	void _PoliceAction_WillNotCooperate()
	{
		//Anim stuff
		_RandomAction_CancelAll(true);

		//Search waypoints again
		if(_waypointsToFollow == string.Empty)
		{
			_Waypoint_FindNearestWP();
		}

		//Random chance... usually will run, the closest criminals will react to panic npcs
		AudioManager.Instance._PlayMusic_ShootOuts();
		// Random.Range with int arguments returns 0..99. _chance is compared against a database
		// percentage.
		float _chance = Random.Range(0, 100);
		// _hasWeapon is fixed before the gun roll below. An NPC frisked without a gun therefore
		// still runs, even if that roll hands it one.
		bool _hasWeapon = true;
		if(_isAlreadyFrisked && !_criminal_hasGun)
		{
			//Will run away instead of shoot
			_hasWeapon = false;
		}
		//But first, search for a weapon...
		float _randomWeapon = Random.Range(0, 100);
		// This roll can grant a gun even to an NPC that was already searched. The roll does not
		// change _hasWeapon.
		if(_randomWeapon < DBManager.Instance._illegalActs_npcs_chanceToHaveGun)
		{
			//The npc has a gun!
			_npcData._Attack_SetToGun(GameManager.Instance._weaponDataGun);
			_criminal_hasGun = true;
		}

		// Idle NPCs skip the run roll and always draw.
		if(!_isIdleAndWillNotMove)
		{
			//Only do it if NPC will move, otherwise no point
			if(_isDrunk || _chance < DBManager.Instance._illegalActs_npcs_chanceToRunInsteadOfDrawGun || !_hasWeapon || !_criminal_gunIsWithMe || !_criminal_hasGun)
			{
				SystemManager._SaveLog(name, "CRIMINAL will NOT COOPERATE and it will run", false);
				_PoliceAction_WillRunAwayFromPolice();
			}
			else
			{
				SystemManager._SaveLog(name, "CRIMINAL will NOT COOPERATE and IT WILL DRAW GUN", false);
				_PoliceAction_WillStartShooting();
			}
		}
		else
		{
			//Will tonk top (Start to shoot immediately)
			SystemManager._SaveLog(name, "CRIMINAL will NOT COOPERATE and IT WILL DRAW GUN", false);
			_PoliceAction_WillStartShooting();
		}
	}

	/// <summary>
	/// Action will start shooting
	/// </summary>
	void _PoliceAction_WillStartShooting()
	{
		SystemManager._SaveLog(name, "CRIMINAL will START TO SHOOT", false);
		//With 25% chance he will have gun
		_npcData._Attack_SetToGun(GameManager.Instance._weaponDataGun);
		
		//Anim stuff
		_isRunning = false;
		
		//Will try to run from cops
		_mCriminal_willRunAwayIfToFar = true;
		
		_RandomAction_CancelAll(true);
		_charCurrentAnimation._Action_WillNotCooperate(false);
		_charCurrentAnimation._Action_DrawGun();

		//Force takeout gun and set to false to remove
		_Items_HideAll();
		_Items_ShowItem(_eItems.gunCriminal);
		_mCriminal_gunIsVisible = true;
		_criminal_hasGun = true;
		_npcAction = _eNpcAction.willShoot;

		//Prevent to close npc...
		_isIdleAndWillNotMove = false;

		//Set new timer
		_criminal_shootStartTimerCurrent = Random.Range(DBManager.Instance._illegalActs_npcs_shootMinTimer, DBManager.Instance._illegalActs_npcs_shootMaxTimer);
		// This floor keeps a database minimum of zero or less from firing an attack on the very
		// next frame.
		if(_criminal_shootStartTimerCurrent <= 0)
		{
			//Correct
			_criminal_shootStartTimerCurrent = 1;
		}
	}

	/// <summary>
	/// Action will start escaping using criminal behaviour
	/// </summary>
	void _PoliceAction_WillRunAwayFromPolice()
	{
		//First wait some time to see if player do something naughty
		_npcAction = _eNpcAction.willNotCooperate;
		// A runner must be able to move, so idle mode is cleared. Drunk NPCs walk instead of
		// running (see below).
		_isIdleAndWillNotMove = false;

		//Search waypoints again
		if(_waypointsToFollow == string.Empty)
		{
			_Waypoint_FindNearestWP();
		}

		//Not visible gun
		_isRunning = true;
		// After 8 s in willNotCooperate, _Handle_CriminalActions moves the NPC on to onTheLoose.
		_missionGenericTimer = 8;

		//Setup anims
		_charCurrentAnimation._Action_IsRobbing(false);
		_charCurrentAnimation._Action_CancelModes();
		_Items_HideAll();
		if(_mCriminal_gunIsVisible && _criminal_gunIsWithMe)
		{
			_Items_ShowItem(_eItems.gunCriminal);
		}

		//Do NOT Run if drunk (easy to avoid escapes), the npc will walk, because is quite hard to walk straigh,  making things easier to avoid conflicts and many arrests when needing to avoid illegal activities
		if(_isDrunk)
		{
			_isRunning = false;
		}

		//Attempt escape criminal to run later, dependable of it is vehicle or not
		_criminal_triedToRunAway = true;

		SystemManager._SaveLog(name, "NPC will NOT COOPERATE and it will RUN", false);
	}

	/// <summary>
	/// Arrest the behaviour
	/// </summary>
	public void _PoliceAction_Arrest()
	{
		SystemManager._SaveLog(name, "NPC will be arrested now", false);
		//Reset others things
		_RandomAction_CancelAll(true);
		
		// _isArrested persists until release or custody. _isBeenArrested only covers the 3 s
		// handcuff animation, which ends in _PoliceAction_ArrestFinish.
		_isArrested = true;
		_isBeenArrested = true;
		_npcAction = _eNpcAction.arrested;
		_curiousLockedRotation = false;
		_isIdleAndWillNotMove = false;
		_mCriminal_gunIsVisible = false;
		_Items_HideAll();
		
		//Set follow
		transform.position = _playerController._arrestedHandCuffPosition.position;
		transform.rotation = _playerController._arrestedHandCuffPosition.rotation;
		
		_charCurrentAnimation._Action_SurrenderStart(false);
		_charCurrentAnimation._Action_SurrenderTotal(false);
		_charCurrentAnimation._Action_SetArrested(true);
		
		Invoke("_PoliceAction_ArrestFinish", 3.0f);
	}

	/// <summary>
	/// Arrest the behaviour
	/// </summary>
	void _PoliceAction_ArrestFinish()
	{
		_isBeenArrested = false;
	}

	/// <summary>
	/// Put the criminal, drunk ou innocent in jail or hospital or leave him stand up almost dead
	/// </summary>
	public void _PoliceAction_PutInJailOrHospital(bool usedRadioDispatch, bool forcedDestroy)
	{	
		//Destroy
		_isInCustodyOrRescued = true;
		
		//Reset important
		_isIdleAndWillNotMove = false;
		// _isInCustodyOrRescued is set at the top of this method. Because of that, the _DisableNPC
		// call in the else branch skips its "let go" penalties. Setting the flag later would
		// charge a penalty for the same NPC that was just scored for the arrest.
		if(_missionMember != null)
		{
			//Only count if criminal
			if(_missionCriminal && !forcedDestroy)
			{
				MissionManager.Instance._Mission_GoodScore_ArrestCriminal(usedRadioDispatch);
			}
			if(_missionIsDrugDealer)
			{
				if(!_isIncapacitated && !_isDead)
				{
					//Increment drug dealers arrested
					GameManager.Instance._Stats_SetDrugDealersArrested(1);
					SystemManager._SaveLog(name, "A drug dealer has been arrested", false);
				}
			}

			//Update mission
			MissionManager.Instance._Mission_UpdateDirectMission(_missionMember);
			
			//Destroy object, : This will be disabled or destroyed according to the location and part of the mission
			_PoliceAction_DestroyNpc();
		}
		else
		{
			//Only count penalty if innocent
			if(_isArrested || _isArrestedInsideVehicle)
			{
				if(_isCaughtWithIllegalThings)
				{
					MissionManager.Instance._Mission_GoodScore_ArrestCriminal(usedRadioDispatch);
				}
				else if(_criminal_hasHighAlcohol)
				{
					MissionManager.Instance._Mission_GoodScore_ArrestCriminal(usedRadioDispatch);
				}
				else
				{
					//Mission point
					MissionManager.Instance._Mission_Penaulty_ArrestInocent();
				}
			}

			//Not in mission, destroy it
			_DisableNPC();
		}
	}

	/// <summary>
	/// Release handle from arrest, return to seek the waypoints
	/// </summary>
	public void _PoliceAction_ReleaseArrested()
	{
		if(!_isArrested)
		{
			return;
		}

		SystemManager._SaveLog(name, "NPC will be released now", false);
		// This flag stops a released driver from being turned toward the player, and from being
		// sent back to the car in _Handle_DriverOutOfVehicle.
		_wasArrestedAndNowIsFree = true;
		//Reset others things
		_RandomAction_CancelAll(true);
		
		_isArrested = false;
		_isBeenArrested = false;
		_npcAction = _eNpcAction.none;
		_Items_HideAll();
		_charCurrentAnimation._Action_SurrenderStart(false);
		_charCurrentAnimation._Action_SurrenderTotal(false);
		_charCurrentAnimation._Action_SetArrested(false);

		//Search wp again
		_Waypoint_FindNearestWP();
	}

	/// <summary>
	/// NPC will be deactivated
	/// </summary>
	public void _PoliceAction_DestroyNpc()
	{
		//Also remove navigation
		PlayerController.Instance._Interact_LoseAllLinksToArrested(this);

		//Remove from mission
		if(_missionMember != null)
		{
			MissionManager.Instance._Mission_RemoveNpcFromMission(this);
		}

		// False-alarm NPCs are not destroyed here. _Handle_VictimActions removes them once the
		// player is 20 units away.
		if(!_mVictim_isFalseAlarmNpc)
		{
			SystemManager._SaveLog(name, "NPC serah destruido", false);
			//Destroy object
			Destroy(gameObject);
		}
		else
		{
			SystemManager._SaveLog(name, "NPC nao serah destruido, pois eh de missao false alarme e nao deve sumir na frente do jogador", false);
		}
	}

	/// <summary>
	/// Frisk npc. Put then behind of the player
	/// </summary>
	public void _PoliceAction_FriskNpc()
	{
		_isBeenFrisked = true;
		_curiousLockedRotation = false;

		//Check if npc was illegal
		if(!_isAlreadyFrisked)
		{
			// This recheck happens before the random roll. The illegal flag is evaluated again
			// after the roll, so items granted by the roll are also counted.
			if(_criminal_hasGun || _criminal_hasDrugs || _criminal_hasMelleeWeapon || _criminal_hasStolenGoods || _criminal_triedToRunAway)
			{
				_isCaughtWithIllegalThings = true;
			}

			//If is not criminal, has small chance of having illegal things
			if(!_missionCriminal && !_missionVictim && !_missionCurious)
			{
				float _randomIlegalNpc = Random.Range(0, 100);
				// The thresholds are checked in sequence and each roll takes the first match. With
				// hypothetical values 5, 10, 20, 30: rolls 0-4 give a gun, 5-9 melee, 10-19 drugs,
				// 20-29 stolen goods, and 30-99 nothing. Each later threshold only takes effect if
				// it is higher than the one before.
				if(_randomIlegalNpc < DBManager.Instance._illegalActs_npcs_chanceToHaveGun)
				{
					//The npc has a gun!
					_npcData._Attack_SetToGun(GameManager.Instance._weaponDataGun);
					_criminal_hasGun = true;
				}
				else if(_randomIlegalNpc < DBManager.Instance._illegalActs_npcs_chanceToHaveMellee)
				{
					_npcData._Attack_SetToGun(GameManager.Instance._weaponDataMelee);
					_criminal_hasMelleeWeapon = true;
				}
				else if(_randomIlegalNpc < DBManager.Instance._illegalActs_npcs_chanceToHaveDrugs)
				{
					_criminal_hasDrugs = true;
				}
				else if(_randomIlegalNpc < DBManager.Instance._illegalActs_npcs_chanceToHaveStolenGoods)
				{
					_criminal_hasStolenGoods = true;
				}

				//Make it illegal to decide
				if(_criminal_hasGun || _criminal_hasMelleeWeapon || _criminal_hasDrugs || _criminal_hasStolenGoods)
				{
					_isCaughtWithIllegalThings = true;
				}
			}
		}

		//Force mode
		transform.position = _playerController._arrestedHandCuffPosition.position;
		transform.rotation = _playerController._arrestedHandCuffPosition.rotation;

		// Only the first frisk per enable rolls for items. _isBeenFrisked freezes movement and
		// chat rotation for 3 s.
		_isAlreadyFrisked = true;
		Invoke("_PoliceAction_StopBeenFrisked", 3.0f);
	}

	/// <summary>
	/// Stop been frisked
	/// </summary>
	void _PoliceAction_StopBeenFrisked()
	{
		_isBeenFrisked = false;
	}

	/// <summary>
	/// Use breathalyzer against npc - Or simple actions :D
	/// </summary>
	public void _PoliceAction_UseBreathalyzer()
	{
		//Prevent recheck, because is not needed
		if(_isAlreadyBreathalyzed)
		{
			// The breathalyzer only works once per enable, because _DisableNPC resets the flag.
			return;
		}

		//Check level
		_PoliceAction_SetDrunkLevel();
		
		//Check if npc was illegal
		_isAlreadyBreathalyzed = true;
		_curiousLockedRotation = false;
	}

	/// <summary>
	/// Set drunk level, if not already defined
	/// </summary>
	public void _PoliceAction_SetDrunkLevel()
	{
		// The drunk roll happens once per enable. Drivers roll 1 s after spawning, so a later
		// breathalyzer test reads the stored result.
		if(_criminal_hasAlreadyCheckedIfDrunk)
		{
			return;
		}

		if(!_missionCriminal && !_missionVictim && !_missionCurious && !_criminal_hasHighAlcohol)
		{
			//Small chance of being drunk and driving
			float _randomIlegalNpc = Random.Range(0, 100);
			if(_randomIlegalNpc < DBManager.Instance._illegalActs_vehicles_driverDrunk)
			{
				//The npc is drunk this time - KABOOOOOOOOM
				_criminal_hasHighAlcohol = true;
			}
		}

		// The flag is set even for mission NPCs, which never roll.
		_criminal_hasAlreadyCheckedIfDrunk = true;
	}

	/// <summary>
	/// Event from player when he dies, all criminals
	/// will run and start to shoot being more pro
	/// </summary>
	public void _PoliceAction_PlayerDied()
	{
		if(_missionCriminal || _criminal_hasGun || _criminal_hasMelleeWeapon)
		{
			//Reset anims
			_charCurrentAnimation._ResetAnimations(_isIncapacitated);
			_PoliceAction_WillRunAwayFromPolice();
		}
	}

	/// <summary>
	/// Controls the police action for those events, resets every action
	/// / for a game action that is random in random time.
	/// / no repeat event, tho.
	/// </summary>
	public void _PoliceAction_CallEvent_Panic()
	{
		//If it is chatting, he is getting a ticket
		if(_isChattingWithPlayer)
		{
			return;
		}

		//Npcs that replace victim npcz pool will not follow this policy
		if(_missionVictim)
		{
			return;
		}
		
		//Npcs that replace criminal npcs pool will not follow this policy
		if(_missionCriminal)
		{
			return;
		}

		//NPC ARRESTED SHOULD NOT DO THS
		if(_isArrested || _isInCustodyOrRescued)
		{
			return;
		}

		//If is already indicapacitated or dead, do not include it.
		if(_isDead || _isIncapacitated)
		{
			return;
		}
		
		//No repetitions, but refreshes - it is only a random call in the police way
		if(_isInPanic)
		{
			// A second panic call while already panicking is ignored, so the 3 s timer is not
			// extended. Curious calls, in contrast, restart their timer.
			return;
		}

		//Do not proceed if these conditions are on
		if(_npcAction == _eNpcAction.onTheLoose || _npcAction == _eNpcAction.willShoot || _npcAction == _eNpcAction.willNotCooperate)
		{
			return;
		}

		//Reset random actions
		_RandomAction_CancelAll(true);

		//Search waypoints again
		if(_waypointsToFollow == string.Empty)
		{
			// When no path is loaded, _Waypoint_FindNearestWP can load one, and that calls this
			// method again for non-mission NPCs. The nested call does not recurse any further,
			// because _waypointsToFollow is already filled. It plays the scream and sets
			// _isInPanic. The !_isInPanic check below then stops the outer call from screaming a
			// second time.
			_Waypoint_FindNearestWP();
		}

		//Only once of course
		if(!_isInPanic)
		{
			//PlayScream
			int _randomScream = Random.Range(0, _gender == _eGender.male ? AudioManager.Instance._screamsMale.Length : AudioManager.Instance._screamsFemale.Length);
			if(_gender == _eGender.male)
			{
				_audioAttack._audioClip = AudioManager.Instance._screamsMale[_randomScream];
			}
			else
			{
				_audioAttack._audioClip = AudioManager.Instance._screamsFemale[_randomScream];
			}
			
			_audioAttack._Play();
		}
		//Start panic
		_isInPanic = true;
		_isCurious = false;
		_curiousTarget = null;
		// After 3 s, _Handle_PoliceActionEvents clears panic and curious and restarts random
		// actions.
		_actionEventTimer = 3;
		_curiousLockedRotation = false;
	}

	/// <summary>
	/// Controls the police action for those events, resets every action
	/// / for a game action that is random in random time.
	/// / no repeat event, tho.
	/// </summary>
	public void _PoliceAction_CallEvent_Curious(Transform targetToLook)
	{
		//If it is chatting, he is getting a ticket
		if(_isChattingWithPlayer)
		{
			return;
		}
		
		//Npcs that replace victim npcz pool will not follow this policy
		if(_missionVictim)
		{
			return;
		}
		
		//Npcs that replace criminal npcs pool will not follow this policy
		if(_missionCriminal)
		{
			return;
		}
		
		//NPC ARRESTED SHOULD NOT DO THS
		if(_isArrested || _isInCustodyOrRescued)
		{
			return;
		}
		
		//If is already indicapacitated or dead, do not include it.
		if(_isDead || _isIncapacitated)
		{
			return;
		}
		
		//Reset random actions
		_RandomAction_CancelAll(true);

		//Start curious
		_isCurious = true;
		// This can be called repeatedly, and each call restarts the 3 s timer and replaces the
		// target.
		_actionEventTimer = 3;
		_curiousTarget = targetToLook;
		_curiousLockedRotation = false;
	}

	/// <summary>
	/// Shock the npc after receiving an taser shot :(
	/// worse... maintain visual effect of that, and only after that return to normal
	/// </summary>
	public void _PoliceAction_ReceiveTaserShock()
	{
		//Npc already arrested or dead does not support shock
		if(_isArrested || _isInCustodyOrRescued)
		{
			return;
		}
		
		//If is already indicapacitated or dead, do not include it.
		if(_isDead || _isIncapacitated)
		{
			return;
		}
		
		//SHOCK ETC
		_taserShockingTimer = 3.0f;
		_curiousLockedRotation = false;

		SystemManager._SaveLog(name, "NPC received taser shock", false);
	}

	#endregion

	#region Action attack

	/// <summary>
	/// NPC will pick one attack randomly and perform it - shoot mode only
	/// </summary>
	IEnumerator _Action_Attack()
	{
		AttackData attackData;

		//CHECK CURRENT ATTACK BY PICKING THE DATA
		if(_npcData._attackSelected == _eCharacterAction.gun)
		{
			attackData = _npcData._attackGun;
		}
		else
		{
			attackData = _npcData._attackMelee;
		}
		
		//ANIMATE FIRST
		_charCurrentAnimation._Action_Attack(attackData._actionType);
		
		//AUDIO
		if(attackData._actionType == _eCharacterAction.melee)
		{
			//AUDIO PLAY
			_Audio_PlayAttackSound(_eAttackSounds.meleeAttack, false);
		}
		else if(attackData._actionType == _eCharacterAction.gun)
		{
			attackData._gunBulletsInMagazine --;
			_Audio_PlayAttackSound(_eAttackSounds.shootGun, false);
		}
		
		//YIELD TIME FOR CHECK OF HIT
		yield return new WaitForSeconds(attackData._timeToCheckHit);
		
		//CHECK HIT
		Ray ray = new Ray(transform.position + new Vector3(0, 1, 0), transform.forward);
		// The ray is cast after _timeToCheckHit, from the NPC's position and facing at that
		// moment, not at the start of the attack.
		RaycastHit hit;
		
		if(Physics.Raycast (ray, out hit, attackData._hitDistance))
		{
			SystemManager._SaveLog(name, "Attack hit: " + hit.transform.name, false);
			//Only do this if something by range and time did hit the target NPC
			if(attackData._actionType == _eCharacterAction.melee)
			{
				//Melee
				if(hit.transform.tag == GameManager.Instance._tagNpc)
				{
					_Action_GiveDamageToNpc(hit.transform.GetComponent<NpcController>(), attackData._damage);
				}
				else if(hit.transform.tag == GameManager.Instance._tagPlayer)
				{
					_Action_GiveDamageToPlayer(attackData._damage);
				}
			}
			else if(attackData._actionType == _eCharacterAction.gun)
			{
				//Gun
				if(hit.transform.tag == GameManager.Instance._tagNpc)
				{
					GameManager.Instance._Effects_CreateHit(hit.point, _eHitType.flesh);
					_Action_GiveDamageToNpc(hit.transform.GetComponent<NpcController>(), attackData._damage);
				}
				else if(hit.transform.tag == GameManager.Instance._tagPlayer)
				{
					GameManager.Instance._Effects_CreateHit(hit.point, _eHitType.flesh);
					_Action_GiveDamageToPlayer(attackData._damage);
				}
				else if(hit.transform.tag == GameManager.Instance._tagBuilding || hit.transform.tag == GameManager.Instance._tagTerrain || hit.transform.tag == GameManager.Instance._tagProps || hit.transform.tag == GameManager.Instance._tagVehicleBody || hit.transform.tag == GameManager.Instance._tagAsphalt)
				{
					HitType _type = hit.transform.GetComponent<HitType>();
					// Every object under these tags must carry a HitType component. The broadcast
					// reaches the hit object and its children and needs no receiver.
					GameManager.Instance._Effects_CreateHit(hit.point, _type._hitType);

					//Turn OFF
					hit.transform.BroadcastMessage("_SetLightDestroyed", SendMessageOptions.DontRequireReceiver);
				}
				else if(hit.transform.tag == GameManager.Instance._tagVehicleNpc || hit.transform.tag == GameManager.Instance._tagVehiclePolice || hit.transform.tag == GameManager.Instance._tagVehicleDriveable || hit.transform.tag == GameManager.Instance._tagVehicleParked)
				{
					GameManager.Instance._Effects_CreateHit(hit.point, _eHitType.metal);
				}
			}

		}
		else
		{
			SystemManager._SaveLog(name, "Attack hit nothing", false);
		}
	}

	/// <summary>
	/// Gives damage to npc
	/// </summary>
	void _Action_GiveDamageToNpc(NpcController targetNpc, float damageToGive)
	{
		SystemManager._SaveLog(name, "NPC HIT: " + targetNpc.uniqueID, false);
		targetNpc._Damage_Change(damageToGive, false);
	}

	/// <summary>
	/// Gives damage to npc
	/// </summary>
	void _Action_GiveDamageToPlayer(float damageToGive)
	{
		SystemManager._SaveLog(name, "NPC HIT player", false);
		GameManager.Instance._Player_Damage_Receive(damageToGive);
	}

	/// <summary>
	/// Give trigger to all npcs, so they run away from the player panic them
	/// </summary>
	public void _Action_SendTriggerToNpcs(float radius)
	{
		//Check gun visibility
		if(!_mCriminal_gunIsVisible)
		{
			return;
		}

		//List of npcs around me
		Collider[] _points = Physics.OverlapSphere(transform.position, radius);
		for(int i = 0; i < _points.Length; i++)
		{
			// The panic message is sent by name to NPCs and NPC vehicles. Objects without a
			// receiver are skipped.
			if(_points[i].tag == GameManager.Instance._tagNpc)
			{
				//Panic all npcs around myself
				_points[i].SendMessage("_PoliceAction_CallEvent_Panic", SendMessageOptions.DontRequireReceiver);
			}
			else if(_points[i].tag == GameManager.Instance._tagVehicleNpc)
			{
				//Panic all npcs around myself
				_points[i].SendMessage("_PoliceAction_CallEvent_Panic", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	#endregion

}
