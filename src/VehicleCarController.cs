/*
 * Drives one vehicle, steered either by the player or by the built-in AI, by turning input values
 * into Unity WheelCollider torque, brake and steering every frame. Update runs a fixed chain of
 * _Handle_ steps: movement, gears, wheels, doors, sound, lights, crash recovery, siren, friction
 * and wipers, then player input and AI last. Because input comes last, inputs written there are
 * applied by the movement step on the following frame. Player and AI share the same input fields,
 * braking flag and engine, light and siren toggles. AI vehicles follow CityManager waypoints,
 * react to siren and fleeing-car raycasts that other vehicles send through SendMessage, may be
 * rolled as lawbreakers on spawn, and return to a pool or are destroyed when disabled.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Needs a Rigidbody on the same object, reached through the legacy rigidbody property. The
/// friction code indexes wheels 0 and 1 of both wheel arrays directly, so each array must hold at
/// least two colliders.
/// </summary>
public class VehicleCarController : MonoBehaviour
{
    /// <summary>
    /// Only its type fields matter from the inspector; Start replaces it with the shared data
    /// GameManager returns for that police or civilian type.
    /// </summary>
    public VehicleData _vehicleData;
    public _eVehiclePoliceType _vehiclePoliceType = _eVehiclePoliceType.none;
    public _eVehicleCivilianType _vehicleCivilianType = _eVehicleCivilianType.none;

    /// <summary>
    /// _physicsUnreal records whether the 1000 parking brake torque is on every wheel;
    /// _vehicleIsEnabled and _engineON together gate almost every _Handle_ step.
    /// </summary>
    public bool _hasDriver = false, _engineON = false, _playerControlling = false, _vehicleIsEnabled = true, _canUseFuel = true, _canTakeDamage = true, _physicsUnreal = false, _neverDestroyFromDistance = false;
    public bool _graphicsOn = false;

    /// <summary>
    /// Seconds during which engine start, engine stop and exit inputs are ignored; each
    /// _FreezeAction_AddTimer call adds one second and Update counts it down.
    /// </summary>
    public float _freezeInputsTimer = 0f;

    /// <summary>
    /// Both stay within 0 to 100, and reaching 0 in either forces the engine off (see _Fuel_Set and
    /// _Damage_Set).
    /// </summary>
    public float _fuel = 80f, _damage = 100f;

    /// <summary>
    /// Only the front wheels receive motor torque and steering; brake torque and sideways friction
    /// are applied to both pairs.
    /// </summary>
    public WheelCollider[] _frontWheels = new WheelCollider[2];
    public WheelCollider[] _backWheels = new WheelCollider[2];
    public VehicleCarWheel _vehicleWheelScript;
    public Transform _centerOfMass = null;

    /// <summary>
    /// Speed in this class's units: rigidbody speed times 4.5, so 10 m/s reads as 45; every speed
    /// limit here uses this scale.
    /// </summary>
    public float _currentSpeed;
    public float _wheelsTurn = 60f, _reverseMaxSpeed = 30f;
    /// <summary>
    /// Sign of the last confirmed wheel direction, kept as hysteresis so reverse starts only below
    /// -20 rpm and ends only once rpm rises above 0.
    /// </summary>
    private float _lastWheelRPM = 1f;
    /// <summary>
    /// Top speed for the current frame: 25 for NPC-tagged vehicles, otherwise the data's max speed,
    /// plus 30 while speeding or fleeing.
    /// </summary>
    private float _realMaxSpeed;
    public bool _goingReverse = false;
    public float _currentTurning = 0f;

    public float _engineRPM = 0f;
    public int _currentGear = 0;
    /// <summary>
    /// Gear ratios indexed by _currentGear. Motor torque is horsepower divided by the ratio and
    /// engine RPM is wheel rpm times it, so gear 0 (ratio 4) gives a quarter of the horsepower as
    /// torque while gear 3 (ratio 1) gives all of it.
    /// </summary>
    public float[] _gearValues = new float[] { 4, 3, 2, 1 };
    /// <summary>
    /// Shift thresholds: _Handle_Gears looks for a gear that keeps wheel rpm times ratio under 2500
    /// when shifting up and over 1000 when shifting down; 2500 also scales engine pitch.
    /// </summary>
    private float _gearSpeed = 0.5f, _minEngineRPM = 1000f, _maxEngineRPM = 2500f;

    public float _minSpeedToExit = 20f;

    /// <summary>
    /// Throttle and steering factors written by player or AI code and read by _Handle_Movement and
    /// _Handle_Wheels; AI steering is clamped to -1..1.
    /// </summary>
    public float _inputAcellerate, _inputWheelTurn;
    public bool _inputHandBreak = false;

    public Transform[] _cameraPositions;

    public Transform _refPosAtFrontLeftDoor, _refPosAtFrontRightDoor, _refPosAtBackLeftDoor, _refPosAtBackRightDoor, _refPosAtRearDoor;
    public Transform _drivingPosition, _passengerFrontPosition, _passengerBackLeftPosition, _passengerBackRightPosition;

    public bool _ignoreDoors = true;
    public AudioObjConfig _audioDoorOpen, _audioDoorClose, _audioEngineRunning, _audioEngineStarting, _audioEngineEnding;
    public float _audioMaxPitch = 1.6f, _audioMinPitch = 0.4f;
    private float _audioIncreaseTimer = 0f;

    [SerializeField]
    private AudioObjConfig _audioCollider;
    private bool _audioCollided = false;

    public AudioObjConfig _audioTruckBackward;

    public Transform[] _doorsObjs;
    /// <summary>
    /// Indexed in parallel with _doorsObjs; the door methods use 0 for the driver, 2 for back left
    /// and 3 for back right.
    /// </summary>
    public bool[] _doorsOpened;
    /// <summary>
    /// Filled in Start only when _ignoreDoors is false, with one open and one closed rotation per
    /// door.
    /// </summary>
    private Quaternion[] _doorOpenedRotations;
    private Quaternion[] _doorClosedRotations;

    public bool _trunkIsOpen = false;
    public Transform _doorTrunk;
    private Quaternion _trunkOpenRotation;
    private Quaternion _trunkClosedRotation;

    private bool isCrashedUpSideDown;
    private float upSideDownTimer;
    /// <summary>
    /// Seconds the car must stay tilted before _FixCrashUpSideDown rights it.
    /// </summary>
    private float timerToKnowIfItIsFlipped = 3f;

    public bool _lightsOn = false, _lightsBreakOn = false, _lightsHighOn = false, _lightsRearOn = false, _lightsDirectionWarning = false, _lightsDirectionLeft, _lightsDirectionRight;
    public GameObject[] _lightsOnNormal;
    public GameObject[] _lightsExtras;
    public GameObject[] _lightsOnBreak;
    public GameObject[] _lightsOnRear;
    public GameObject[] _lightsBeam;
    public Light[] _lightsDirection;
    /// <summary>
    /// Headlight range and intensity for low and high beam, then brake-light intensity when idle
    /// and when braking.
    /// </summary>
    private float _lightsLowRange = 30f, _lightsLowIntensiry = 1.2f, _lightsHighRange = 50f, _lightsHighIntensiry = 2f, _lightsBreakNormal = 1.8f, _lightsBreakBreaking = 3f;
    private float _lightsTimerToTriggerDirection = 0f;

    public bool _sirenLightsOn = false, _sirenAudioOn = false, _sirenIsHorn = true, _sirenBeepOn = false, _sirenAudioHard = false;
    public float _sirenRadiusCheck = 60f, _sirenIntervalTimer = 0.2f;
    private float _sirenCurrentInterval;
    public GameObject[] _sirenLights;
    public AudioObjConfig _audioSiren, _audioBeepSiren, _audioSirenHARD;

    public Transform _sirenRayCastWay;

    /// <summary>
    /// _frictionCurrent is the sideways friction actually assigned to all four wheels; it jumps to
    /// _frictionDrifting while skidding and eases back toward _frictionNormal.
    /// </summary>
    private WheelFrictionCurve _frictionDrifting, _frictionNormal, _frictionCurrent;
    /// <summary>
    /// Values of the normal curve; the drifting curve uses each of them divided by
    /// _frictionDriftingPower, so with 10 the extremum value drops from 20000 to 2000.
    /// </summary>
    private float _frictionLastDriftPower = 0f, _frictionAsymptoteSlip = 2f, _frictionAsymptoteValue = 10000f, _frictionExtremumSlip = 1f, _frictionExtremumValue = 20000f, _frictionStiffeness = 1f, _frictionDriftingPower = 10f;
    /// <summary>
    /// Seconds of forced drifting friction after a vehicle-to-vehicle crash, set to 1 by
    /// _VehicleCrashedWithAnother.
    /// </summary>
    private float _crashTimerToSkid = 0f;

    public ParticleSystem[] _damageParticles;

    public NpcController _npcAtBackLeftInVehicle, _npcAtBackRightInVehicle;
    /// <summary>
    /// Holds the NPC between a seat request and the delayed Invoke that seats or releases it; a
    /// second request before that Invoke fires replaces it.
    /// </summary>
    private NpcController _npcTemporary;

    public bool _glassCleanerIsOn;
    public Transform[] _glassCleaners;
    /// <summary>
    /// Wiper sweep speed in degrees per second, the turning angle, and the current direction, +1 or
    /// -1.
    /// </summary>
    private float _glassCleanerCleanSpeed = 60f, _glassCleanersAngleMax = 60f, _glassCleanerDirection = 1f;
    private Vector3 _glassEulerAnglesStart;

    public bool _cruiseControlIsOn = false;
    public float _cruiseSpeed = 0f;

    public VehicleCarCustom _customVehicleScript;
   
    public GameObject _aiGraphicsParent;
    /// <summary>
    /// Copied in Awake from every renderer under _aiGraphicsParent; the graphics methods switch
    /// these on and off to show or hide the car.
    /// </summary>
    private Renderer[] _aiGraphicsVehicle;
    public bool _aiActivated;

    /// <summary>
    /// _aiCarBreaking is recomputed every frame by the obstacle rays, and it also lights the brake
    /// lights.
    /// </summary>
    public bool _aiStopAtTrafficLights = true, _aiCheckingNextWp, _aiCarBreaking;
    public float _aiMaxAccelerate = 0.7f;
    public float _aiTurnSpeedLimit = 1f;
    /// <summary>
    /// Blend rate for AI steering, and the distance under which the current waypoint counts as
    /// reached.
    /// </summary>
    private float _aiTurnSmooth = 2f, _aiWaypointMinDistance = 3f;
    public bool _aiTurnOnColliderCheck = true;
    public Transform _aiColliderRayStarter;
    /// <summary>
    /// Reach of the two diagonal obstacle rays (the forward ray uses one unit less), and the brake
    /// torque the AI adds per second.
    /// </summary>
    private float _aiColliderRayDistance = 4.5f, _aiBreakForce = 950f;

    /// <summary>
    /// _aiWillCooperateWithSiren is decided by the offence roll; _aiOpenWayForPolice is the
    /// giving-way state, which is also used for fleeing cars.
    /// </summary>
    public bool _aiWillCooperateWithSiren = true, _aiOpenWayForPolice;
    public float _aiOpenWayWaitTimer = 1.2f;
    /// <summary>
    /// _aiOpenWayCurrentTimer is how long giving way lasts, _aiOpenWayCurrentWait is how long the
    /// car keeps driving aside before it stops, and _aiOpenWayTurnTimer is how long it steers
    /// right.
    /// </summary>
    private float _aiOpenWayCurrentTimer, _aiOpenWayCurrentWait, _aiOpenWayTurnTimer;

    public Transform _aiPoliceUnitHeard;

    public bool _aiOpenWayForCriminals;
    private bool _aiPreparingForAbandonVehicle;

    public float _aiTimerForWheelParticles;

    private float _aiDistanceFromSpawn;
    /// <summary>
    /// Distance from the camera beyond which a pooled AI car is disabled; set by _AI_EnableVehicle.
    /// </summary>
    [HideInInspector]
    public float _aiMaxDistanceFromSpawn;
    /// <summary>
    /// While the heard police unit is within this distance, a giving-way car's timer is held at 3
    /// seconds.
    /// </summary>
    private float _aiMaxDistanceFromPoliceBlitz = 15f;

    public Transform _aiPoolingSystem;

    public NpcController _aiNpcDriving;

    public float _aiDistanceToWaypoint;

    /// <summary>
    /// Counts down to the next drunk steering wobble and is reset to 2 seconds after each one.
    /// </summary>
    private float _drunkTurnTimer = 0f;

    public bool _waypointFollowing;
    public Transform _waypointDestination, _waypointCurrent, _waypointLast;
    /// <summary>
    /// Turn side chosen for the next waypoint. _Handle_AI_DirectionalLights reads it to switch on
    /// an indicator once, then resets it to none.
    /// </summary>
    public _eSideToGo _waypointSideToGo;

    public bool _waypointSpecialActive;
    public string _waypointsSpecialToFollow;
    public int _waypointSpecialCurrentId;
    /// <summary>
    /// Waypoints parsed from a special route string; _waypointSpecialCurrentId walks through them
    /// in order.
    /// </summary>
    public List<Transform> _waypointsSpecialLoaded;

    public float _debugAiBreakForce;
    public string _debugAiCollidedObjName = string.Empty;

    /// <summary>
    /// Lawbreaking flags, rolled on spawn or set by events; all of them are cleared when the
    /// vehicle is disabled.
    /// </summary>
    public bool _criminal_alreadyChecked, _criminal_haveIllegalPlate, _criminal_hasBrokenLights, _criminal_hasNoBreakLights, _criminal_hasLicenseExpired, _criminal_isInHighSpeed, _criminal_isRunningFromPolice, _criminal_passOnRedLight, _criminal_isFined, _criminal_alreadyCaughtByRadar;
    public int _criminal_hitTimesByPolice;

    /// <summary>
    /// Subscribes to scene and weather events while the component is enabled. OnDisable removes
    /// them with equal delegates, which C# matches by target and method.
    /// </summary>
    void OnEnable()
    {
        GameManager._OnSceneWillChange += new GameManager._SceneWillChange(_OnSceneCheck);
        GameManager._OnWeatherChange += new GameManager._WeatherWillChange(_OnCheckForWeather);
    }
    void OnDisable()
    {
        GameManager._OnSceneWillChange -= new GameManager._SceneWillChange(_OnSceneCheck);
        GameManager._OnWeatherChange -= new GameManager._WeatherWillChange(_OnCheckForWeather);
    }
    /// <summary>
    /// Silences the siren and switches off its lights before a scene change.
    /// </summary>
    void _OnSceneCheck()
    {
        if (_sirenAudioOn)
            _Siren_AudioToogle(false);
        if (_sirenLightsOn)
            _Siren_LightsToogle(false);
    }


    /// <summary>
    /// Caches renderers and the wiper rest angle before Start runs. The renderer array stays null
    /// when _aiGraphicsParent is unset.
    /// </summary>
    void Awake()
    {
        if (_aiGraphicsParent != null)
        {
            Renderer[] temp = _aiGraphicsParent.GetComponentsInChildren<Renderer>();
            _aiGraphicsVehicle = new Renderer[temp.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                _aiGraphicsVehicle[i] = temp[i];
            }
        }

        // The first wiper's local rotation becomes the rest pose that _GlassCleaner_SetOFF
        // restores on every wiper.
        if (_glassCleaners.Length > 0)
            _glassEulerAnglesStart = _glassCleaners[0].localRotation.eulerAngles;
    }


    /// <summary>
    /// Replaces the vehicle data by type, sets the centre of mass and precomputes door swing
    /// targets. It then calls _Reset, so the car starts parked with its brakes held.
    /// </summary>
    void Start()
    {
        if (GameManager.Instance != null)
        {
            // Police type takes priority; a vehicle whose data has no police type is looked up as
            // civilian.
            if (_vehicleData._vehiclePoliceType != _eVehiclePoliceType.none)
            {
                _vehicleData = GameManager.Instance._Vehicle_GetEmergencyData(_vehicleData._vehiclePoliceType);
            }
            else
            {
                _vehicleData = GameManager.Instance._Vehicle_GetCivilianData(_vehicleData._vehicleCivilianType);
            }
        }

        rigidbody.centerOfMass = _centerOfMass.localPosition;

        if (!_ignoreDoors)
        {
            _doorOpenedRotations = new Quaternion[_doorsObjs.Length];
            _doorClosedRotations = new Quaternion[_doorsObjs.Length];
            for (int i = 0; i < _doorsObjs.Length; i++)
            {
                _doorClosedRotations[i] = _doorsObjs[i].localRotation;
                // Doors 0 and 2 swing +60 degrees of yaw and all others -60, so the two sides open
                // in opposite directions.
                if (i == 0 || i == 2)
                {
                    Vector3 temp = _doorsObjs[i].localRotation.eulerAngles + new Vector3(0.0f, 60.0f, 0.0f);
                    _doorOpenedRotations[i] = Quaternion.Euler(temp);
                }
                else
                {
                    Vector3 temp = _doorsObjs[i].localRotation.eulerAngles + new Vector3(0.0f, -60.0f, 0.0f);
                    _doorOpenedRotations[i] = Quaternion.Euler(temp);
                }
            }
            if (_doorTrunk != null)
            {
                _trunkClosedRotation = _doorTrunk.localRotation;
                // The trunk opens by adding 40 degrees of pitch to its closed rotation.
                Vector3 temp = _doorTrunk.localRotation.eulerAngles + new Vector3(40.0f, 0.0f, 0.0f);
                _trunkOpenRotation = Quaternion.Euler(temp);
            }
        }

        _Reset();
    }

    /// <summary>
    /// Order matters here: movement consumes the inputs that _Handle_Player and _Handle_AI wrote at
    /// the end of the previous frame, so every input change takes effect one frame later.
    /// </summary>
    void Update()
    {
        _Handle_FreezeTimer();

        _Handle_Movement();
        _Handle_Gears();
        _Handle_Wheels();
        _Handle_OpenningDoors();
        _Handle_EngineSound();
        _Handle_CarLights();
        _Handle_IsCrashed();
        _Handle_SirenInteraction();
        _Handle_BackTruckSound();
        _Handle_HandBreakSkidding();
        _Handle_CarCrashedToVehicle();
        _Handle_GlassCleaners();

        _Handle_Player();
        _Handle_AI();
    }

    /// <summary>
    /// Pushes the car down along its own up axis with a force of ten times its speed, for example
    /// 200 at 20 m/s, so the downforce grows with speed.
    /// </summary>
    void FixedUpdate()
    {
        rigidbody.AddForce(-transform.up * rigidbody.velocity.magnitude * 10);
    }

    /// <summary>
    /// For AI cars, only entering a car-barrier trigger matters, and it marks a red-light offence.
    /// For the player's car, every trigger is passed to the GameManager map-change check.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        if (!_playerControlling)
        {
            if (collider.tag == GameManager.Instance._tagCarBarrier)
            {
                _criminal_passOnRedLight = true;
            }
            return;
        }
        GameManager.Instance._Interact_TouchMapChange(collider.gameObject);
    }

    /// <summary>
    /// Ignored while the engine is off or the vehicle is disabled. Props hit by any running vehicle
    /// are destroyed. Everything after that, including damage and the crash notice sent to the
    /// other vehicle, runs only while the player drives.
    /// </summary>
    void OnCollisionEnter(Collision hit)
    {
        if (!_engineON || !_vehicleIsEnabled)
            return;
        PropBehavior _prop = hit.transform.GetComponent<PropBehavior>();
        if (_prop != null)
        {
            _prop._SetDestroyed();
        }

        if (!_playerControlling)
            return;

        // Plays the surface sound picked by the hit object's type from the shared footstep clip
        // array, then blocks further collision sounds for one second until _Audio_CancelCollide
        // runs.
        if (!_audioCollided && _playerControlling)
        {
            HitType _hit = hit.transform.GetComponent<HitType>();
            if (_hit != null)
            {
                _audioCollider._audioClip = AudioManager.Instance._footStepsSoundFx[(int)_hit._hitType];
                _audioCollider._Play();
                _audioCollided = true;
                Invoke("_Audio_CancelCollide", 1f);
            }
        }

        // Props and terrain cost a flat 1 point. The other listed tags cost speed/20, but only
        // above a twentieth of top speed: with max 140 the threshold is 7, and a hit at 60 costs
        // 3.
        if (_damage > 0 && _canTakeDamage)
        {
            if (hit.transform.tag == GameManager.Instance._tagBuilding || hit.transform.tag == GameManager.Instance._tagNpc || hit.transform.tag == GameManager.Instance._tagProps || hit.transform.tag == GameManager.Instance._tagVehicleBody ||
                hit.transform.tag == GameManager.Instance._tagVehicleDriveable || hit.transform.tag == GameManager.Instance._tagVehicleNpc || hit.transform.tag == GameManager.Instance._tagVehiclePolice ||
                hit.transform.tag == GameManager.Instance._tagVehicleParked || hit.transform.tag == GameManager.Instance._tagTerrain)
            {
                if (hit.transform.tag == GameManager.Instance._tagProps || hit.transform.tag == GameManager.Instance._tagTerrain)
                {
                    _Damage_Set(-1f);
                    if (hit.contacts.Length > 0 && _playerControlling)
                    {
                        Instantiate(GameManager.Instance._fxVehicleHit, hit.contacts[0].point, Quaternion.identity);
                    }
                }
                else if (_currentSpeed > (_vehicleData._maxSpeed / 20))
                {
                    _Damage_Set(-(_currentSpeed / 20));
                }
            }
        }

        // NPC and driveable vehicles receive the crash notice on the hit object itself; body and
        // back colliders pass it up the parent chain to their owning controller.
        if (hit.transform.tag == GameManager.Instance._tagVehicleNpc || hit.transform.tag == GameManager.Instance._tagVehicleDriveable)
        {
            _VehicleCrashedWithAnother();
            hit.transform.SendMessage("_VehicleCrashedWithAnother");
            if (hit.contacts.Length > 0 && _playerControlling)
            {
                Instantiate(GameManager.Instance._fxVehicleHit, hit.contacts[0].point, Quaternion.identity);
            }
        }
        else if (hit.transform.tag == GameManager.Instance._tagVehicleBody || hit.transform.tag == GameManager.Instance._tagVehicleBack)
        {
            _VehicleCrashedWithAnother();
            hit.transform.SendMessageUpwards("_VehicleCrashedWithAnother");
            if (hit.contacts.Length > 0 && _playerControlling)
            {
                Instantiate(GameManager.Instance._fxVehicleHit, hit.contacts[0].point, Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Puts the car back in a parked state: hidden if NPC-tagged, wipers at rest, lights set from
    /// _lightsOn, siren sound off, smoke matching current damage, and all wheels braked. A car
    /// already flagged _engineON is instead enabled and switched on.
    /// </summary>
    public void _Reset()
    {
        if (GameManager.Instance != null && tag == GameManager.Instance._tagVehicleNpc)
            _Graphics_SetVisible(false);

        _GlassCleaner_SetOFF();

        _Lights_BreakLightsToogle(false);
        _Lights_NormalToogle(_lightsOn);
        _Lights_RearToogle(false);
        _Lights_SetIntensity(false);
        _Lights_WarningToogle(false);

        // Siren lights are reapplied from the current flag rather than forced off, so a car set
        // with siren lights on keeps them.
        _Siren_LightsToogle(_sirenLightsOn);
        _Siren_AudioToogle(false);

        _Particle_DamageSmoke();

        _Physics_SetUnreal();

        if (_engineON)
        {
            _vehicleIsEnabled = true;
            _aiActivated = true;
            _hasDriver = true;
            _EngineSetOn();
        }

        // Only the driveable vehicle takes the saved civilian colour, which is sent to every child
        // component that has _ChangeColor.
        if (GameManager.Instance != null && tag == GameManager.Instance._tagVehicleDriveable)
        {
            BroadcastMessage("_ChangeColor", GameManager.Instance._getUserData_Vehicle_CivilianColor);
        }
    }

    /// <summary>
    /// Wipers run during rain or storm and are reset otherwise. Called on weather events and when
    /// an AI car is enabled.
    /// </summary>
    private void _OnCheckForWeather()
    {
        if (GameManager.Instance._weatherCurrent == _eDayWeather.rain || GameManager.Instance._weatherCurrent == _eDayWeather.storm)
            _GlassCleaner_SetON();
        else
            _GlassCleaner_SetOFF();
    }

    /// <summary>
    /// Releases all wheel brakes so motor torque can move the car; called when the engine is set
    /// on.
    /// </summary>
    private void _Physics_SetReal()
    {
        for (int i = 0; i < _frontWheels.Length; i++)
        {
            _frontWheels[i].brakeTorque = 0.0f;
        }

        for (int i = 0; i < _backWheels.Length; i++)
        {
            _backWheels[i].brakeTorque = 0.0f;
        }

        _physicsUnreal = false;
    }

    /// <summary>
    /// Holds the car still with 1000 brake torque on every wheel while it is parked or switched
    /// off.
    /// </summary>
    private void _Physics_SetUnreal()
    {
        for (int i = 0; i < _frontWheels.Length; i++)
        {
            _frontWheels[i].brakeTorque = 1000f;
        }

        for (int i = 0; i < _backWheels.Length; i++)
        {
            _backWheels[i].brakeTorque = 1000f;
        }

        _physicsUnreal = true;
    }

    /// <summary>
    /// Adds one second of input freeze; calls stack, so two in a row block inputs for two seconds.
    /// </summary>
    void _FreezeAction_AddTimer()
    {
        _freezeInputsTimer++;
    }

    void _Handle_FreezeTimer()
    {
        if (_freezeInputsTimer > 0)
            _freezeInputsTimer -= Time.deltaTime;
    }

    /// <summary>
    /// Turns _inputAcellerate into front-wheel motor torque after applying limits in order: reverse
    /// cap, top speed, the player's 0.8 cap on the ground, cruise control, then handbrake. It then
    /// refreshes _currentSpeed and _engineRPM, which _Handle_Gears and the engine sound read.
    /// </summary>
    void _Handle_Movement()
    {
        if (!_vehicleIsEnabled || !_engineON)
        {
            // Torque is cleared only while front wheel 0 shows positive torque, so a switched-off
            // car stops being pushed.
            if (_frontWheels[0].motorTorque > 0)
            {
                for (int i = 0; i < _frontWheels.Length; i++)
                {
                    _frontWheels[i].motorTorque = 0f;
                }
            }
            _currentSpeed = 0;
            return;
        }

        // Hysteresis on front wheel 0 rpm: reverse is entered only below -20 rpm and left only
        // above 0, so jitter near zero does not flip reverse lights and sounds.
        if (_lastWheelRPM >= 0f && _frontWheels[0].rpm < -20f)
        {
            _lastWheelRPM = -1;
            _goingReverse = true;
        }
        else if (_lastWheelRPM < 0f && _frontWheels[0].rpm > 0)
        {
            _lastWheelRPM = 1;
            _goingReverse = false;
        }

        if (_goingReverse && _currentSpeed > _reverseMaxSpeed)
        {
            _inputAcellerate = 0f;
        }

        if (tag == GameManager.Instance._tagVehicleNpc)
        {
            _realMaxSpeed = 25f;
        }
        else
        {
            _realMaxSpeed = _vehicleData._maxSpeed;
        }

        if (_criminal_isInHighSpeed || _criminal_isRunningFromPolice)
        {
            _realMaxSpeed += 30f;
        }

        // With all wheels on the ground, the player can use at most 80 percent throttle.
        if (_playerControlling)
        {
            if (_inputAcellerate > 0.8f && _vehicleWheelScript._allWheelsTouchingTerrain)
            {
                _inputAcellerate = 0.8f;
            }
        }

        // Cruise control replaces throttle with on-off control: full throttle below the stored
        // speed and none above it.
        if (!_cruiseControlIsOn)
        {
            if (_currentSpeed > _realMaxSpeed && _inputAcellerate > 0f)
            {
                _inputAcellerate = 0f;
            }
        }
        else
        {
            if (_currentSpeed > _cruiseSpeed)
            {
                _inputAcellerate = 0f;
            }
            else
            {
                _inputAcellerate = 1f;
            }
        }

        // The player's handbrake builds front brake torque at 100 per second until it passes 100;
        // releasing eases it off at 150 per second down to zero. AI brake torque is handled in
        // _Handle_AI_Inputs instead.
        if (_inputHandBreak && _playerControlling)
        {
            _inputAcellerate = 0f;

            for (int i = 0; i < _frontWheels.Length; i++)
            {
                if (_frontWheels[i].brakeTorque < 100f)
                {
                    _frontWheels[i].brakeTorque += (Time.deltaTime * 100.0f);
                }
            }

        }
        else if (_playerControlling)
        {
            for (int i = 0; i < _frontWheels.Length; i++)
            {
                if (_frontWheels[i].brakeTorque > 0)
                {
                    _frontWheels[i].brakeTorque -= (Time.deltaTime * 150.0f);

                    if (_frontWheels[i].brakeTorque < 0)
                    {
                        _frontWheels[i].brakeTorque = 0;
                    }
                }
            }

        }

        // Torque is horsepower divided by the gear ratio times throttle. For example, 400 hp in
        // gear 0 (ratio 4) at 0.8 throttle gives 80; negative throttle gives negative torque for
        // reversing.
        for (int i = 0; i < _frontWheels.Length; i++)
        {
            _frontWheels[i].motorTorque = ((_vehicleData._horsePower / _gearValues[_currentGear]) * _inputAcellerate);
        }
        _currentSpeed = rigidbody.velocity.magnitude * 4.5f;

        // Engine RPM is wheel rpm times the gear ratio. While RPM is positive the two wheels are
        // averaged, so 300 and 300 in gear 0 give 1200; otherwise the sum of wheel rpm is used.
        float totalWheelRpm = 0f;
        if (_engineRPM > 0)
        {
            for (int i = 0; i < _frontWheels.Length; i++)
            {
                totalWheelRpm += _frontWheels[i].rpm;
            }
            _engineRPM = (totalWheelRpm / 2f) * _gearValues[_currentGear];
        }
        else
        {
            for (int i = 0; i < _frontWheels.Length; i++)
            {
                totalWheelRpm += _frontWheels[i].rpm;
            }
            _engineRPM = totalWheelRpm * _gearValues[_currentGear];
        }

    }

    /// <summary>
    /// Picks the gear from front wheel 0 rpm. At or above 2500 engine RPM it takes the lowest gear
    /// whose product stays under 2500; otherwise it takes the highest gear whose product exceeds
    /// 1000, keeping the current gear if none fits. At 700 rpm that gives gear 1 (2100) or gear 2
    /// (1400); at 300 rpm it gives gear 0 (1200).
    /// </summary>
    void _Handle_Gears()
    {
        if (!_vehicleIsEnabled || !_engineON)
            return;

        int temp = 0;

        if (_engineRPM >= _maxEngineRPM)
        {
            temp = _currentGear;


            for (int i = 0; i < _gearValues.Length; i++)
            {
                if (_frontWheels[0].rpm * _gearValues[i] < _maxEngineRPM)
                {
                    temp = i;
                    break;
                }
            }
            _currentGear = temp;

        }

        if (_engineRPM < _maxEngineRPM)
        {
            temp = _currentGear;


            for (int i = _gearValues.Length - 1; i >= 0; i--)
            {
                if (_frontWheels[0].rpm * _gearValues[i] > _minEngineRPM)
                {
                    temp = i;
                    break;
                }

            }

            _currentGear = temp;

        }
    }

    /// <summary>
    /// Maps engine RPM to the running sound's pitch as |RPM|/2500 plus 0.4, capped at 1.6, so 1500
    /// RPM gives 1.0 and 5000 gives 1.6.
    /// </summary>
    void _Handle_EngineSound()
    {
        if (_engineON)
        {
            _audioIncreaseTimer = 0;
            _audioEngineRunning._pitchSound = Mathf.Abs(_engineRPM / _maxEngineRPM) + _audioMinPitch;
            if (_audioEngineRunning._pitchSound > _audioMaxPitch)
            {
                _audioEngineRunning._pitchSound = _audioMaxPitch;
            }
        }
    }

    /// <summary>
    /// Eases the steering limit toward a target set by speed bands of the frame's top speed, steers
    /// both front wheels by that limit times _inputWheelTurn, and passes the angle to the wheel
    /// script. With top speed 140 and speed 25, the target is 60/1.4, about 43 degrees. Handbrake
    /// halves full lock, and AI otherwise always uses full lock.
    /// </summary>
    void _Handle_Wheels()
    {
        if (!_vehicleIsEnabled || !_engineON)
            return;

        if (_playerControlling)
        {
            if (!_inputHandBreak)
            {
                if (_currentSpeed < _realMaxSpeed / 7)
                {
                    _currentTurning = Mathf.Lerp(_currentTurning, _wheelsTurn, Time.deltaTime * 5);
                }
                else if (_currentSpeed < _realMaxSpeed / 6)
                {
                    _currentTurning = Mathf.Lerp(_currentTurning, _wheelsTurn / 1.2f, Time.deltaTime * 5);
                }
                else if (_currentSpeed < _realMaxSpeed / 5)
                {
                    _currentTurning = Mathf.Lerp(_currentTurning, _wheelsTurn / 1.4f, Time.deltaTime * 5);
                }
                else if (_currentSpeed < _realMaxSpeed / 4)
                {
                    _currentTurning = Mathf.Lerp(_currentTurning, _wheelsTurn / 1.6f, Time.deltaTime * 5);
                }
                else if (_currentSpeed < _realMaxSpeed / 3)
                {
                    _currentTurning = Mathf.Lerp(_currentTurning, _wheelsTurn / 1.8f, Time.deltaTime * 5);
                }
                else if (_currentSpeed < _realMaxSpeed / 2)
                {
                    _currentTurning = Mathf.Lerp(_currentTurning, _wheelsTurn / 2.5f, Time.deltaTime * 5);
                }
                else
                {
                    _currentTurning = Mathf.Lerp(_currentTurning, _wheelsTurn / 5.0f, Time.deltaTime * 5);
                }
            }
            else
            {
                _currentTurning = Mathf.Lerp(_currentTurning, _wheelsTurn / 2, Time.deltaTime * 5);
            }
        }
        else
        {
            if (_inputHandBreak)
            {
                _currentTurning = Mathf.Lerp(_currentTurning, _wheelsTurn / 2, Time.deltaTime * 5);
            }
            else
            {
                _currentTurning = Mathf.Lerp(_currentTurning, _wheelsTurn, Time.deltaTime * 5);
            }
        }

        for (int i = 0; i < _frontWheels.Length; i++)
        {
            _frontWheels[i].steerAngle = _currentTurning * _inputWheelTurn;
        }

        _vehicleWheelScript._myTurningWheel = _frontWheels[0].steerAngle;
    }

    /// <summary>
    /// Doors and the trunk ease toward their open or closed rotation at a rate of 15 per second,
    /// following _doorsOpened and _trunkIsOpen.
    /// </summary>
    void _Handle_OpenningDoors()
    {
        if (_ignoreDoors)
            return;

        for (int i = 0; i < _doorsObjs.Length; i++)
        {
            if (_doorsOpened[i])
            {
                _doorsObjs[i].localRotation = Quaternion.Lerp(_doorsObjs[i].localRotation, _doorOpenedRotations[i], 15.0f * Time.deltaTime);
            }
            else
            {
                _doorsObjs[i].localRotation = Quaternion.Lerp(_doorsObjs[i].localRotation, _doorClosedRotations[i], 15.0f * Time.deltaTime);
            }
        }

        if (_doorTrunk != null)
        {
            if (_trunkIsOpen)
            {
                _doorTrunk.localRotation = Quaternion.Lerp(_doorTrunk.localRotation, _trunkOpenRotation, 15.0f * Time.deltaTime);
            }
            else
            {
                _doorTrunk.localRotation = Quaternion.Lerp(_doorTrunk.localRotation, _trunkClosedRotation, 15.0f * Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// Brake lights come on when throttle is negative while moving forward, or while the AI brakes,
    /// and go off once throttle is zero or positive. The no-brake-lights offence keeps them off.
    /// Reverse lights follow _goingReverse.
    /// </summary>
    void _Handle_CarLights()
    {
        if (!_vehicleIsEnabled || !_engineON)
            return;

        if (((!_goingReverse && _inputAcellerate < 0.0f && !_lightsBreakOn) || _aiCarBreaking) && !_criminal_hasNoBreakLights)
        {
            _Lights_BreakLightsToogle(true);
        }
        else if ((_lightsBreakOn && _inputAcellerate >= 0.0f) || _criminal_hasNoBreakLights)
        {
            _Lights_BreakLightsToogle(false);
        }

        if (_goingReverse && !_lightsRearOn)
        {
            _Lights_RearToogle(true);
        }
        else if (!_goingReverse && _lightsRearOn)
        {
            _Lights_RearToogle(false);
        }
    }

    /// <summary>
    /// Counts time while the local roll is between 80 and 280 degrees, meaning on the side or roof;
    /// after more than 3 seconds the car is set upright.
    /// </summary>
    void _Handle_IsCrashed()
    {
        if (!_vehicleIsEnabled || !_engineON)
            return;

        if (transform.localEulerAngles.z > 80 && transform.localEulerAngles.z < 280)
        {
            upSideDownTimer += Time.deltaTime;
        }
        else
        {
            upSideDownTimer = 0;
        }

        if (upSideDownTimer > timerToKnowIfItIsFlipped)
        {
            _FixCrashUpSideDown();
        }
    }

    /// <summary>
    /// While the siren sounds or a beep is active, three rays of 60 units (120 with the hard siren)
    /// are cast from _sirenRayCastWay to the left diagonal, straight ahead and the right diagonal.
    /// Each NPC vehicle hit is told it heard a police siren, without being forced; body and back
    /// colliders forward the message to their parent controller.
    /// </summary>
    void _Handle_SirenInteraction()
    {
        if (!_vehicleIsEnabled || !_engineON || !_hasDriver)
            return;

        if (!_sirenAudioOn && !_sirenBeepOn)
            return;

        RaycastHit hit;
        Vector3 forward;
        Vector3 diagonalCast;
        float _forRay = _sirenRadiusCheck;

        if (_sirenAudioHard)
        {
            _forRay = _sirenRadiusCheck * 2;
        }

        forward = _sirenRayCastWay.forward;

        // Forward plus the local (-1,0,1) direction points about 27 degrees left of straight
        // ahead; the third ray mirrors it to the right.
        diagonalCast = forward + _sirenRayCastWay.TransformDirection(new Vector3(-1, 0, 1));
        if (Physics.Raycast(_sirenRayCastWay.position, diagonalCast, out hit, _forRay))
        {
            Debug.DrawLine(_sirenRayCastWay.position, hit.point);
            if (hit.transform.tag == GameManager.Instance._tagVehicleNpc)
            {
                hit.transform.SendMessage("_AI_HeardPoliceSiren", false);
            }
            else if (hit.transform.tag == GameManager.Instance._tagVehicleBody || hit.transform.tag == GameManager.Instance._tagVehicleBack)
            {
                hit.transform.SendMessageUpwards("_AI_HeardPoliceSiren", false, SendMessageOptions.DontRequireReceiver);
            }
        }
        diagonalCast = forward;
        if (Physics.Raycast(_sirenRayCastWay.position, diagonalCast, out hit, _forRay))
        {
            Debug.DrawLine(_sirenRayCastWay.position, hit.point);
            if (hit.transform.tag == GameManager.Instance._tagVehicleNpc)
            {
                hit.transform.SendMessage("_AI_HeardPoliceSiren", false);
            }
            else if (hit.transform.tag == GameManager.Instance._tagVehicleBody || hit.transform.tag == GameManager.Instance._tagVehicleBack)
            {
                hit.transform.SendMessageUpwards("_AI_HeardPoliceSiren", false, SendMessageOptions.DontRequireReceiver);
            }
        }
        diagonalCast = forward + _sirenRayCastWay.TransformDirection(new Vector3(1, 0, 1));
        if (Physics.Raycast(_sirenRayCastWay.position, diagonalCast, out hit, _forRay))
        {
            Debug.DrawLine(_sirenRayCastWay.position, hit.point);
            if (hit.transform.tag == GameManager.Instance._tagVehicleNpc)
            {
                hit.transform.SendMessage("_AI_HeardPoliceSiren", false);
            }
            else if (hit.transform.tag == GameManager.Instance._tagVehicleBody || hit.transform.tag == GameManager.Instance._tagVehicleBack)
            {
                hit.transform.SendMessageUpwards("_AI_HeardPoliceSiren", false, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Plays the reversing sound while in reverse and stops it otherwise; cars without that sound
    /// skip this.
    /// </summary>
    void _Handle_BackTruckSound()
    {
        if (!_vehicleIsEnabled || !_engineON)
            return;

        if (_audioTruckBackward != null)
        {
            if (_goingReverse)
            {
                _Audio_BackTruck_Play();
            }
            else
            {
                _Audio_BackTruck_Stop();
            }
        }
    }

    /// <summary>
    /// Rebuilds both friction curves whenever _frictionDriftingPower changes, which includes the
    /// first run because the last value starts at 0. Drifting friction is then applied to all four
    /// wheels during player handbrake or a crash skid. Afterwards friction climbs back, the
    /// extremum value by 4000 per second, so going from 2000 to 20000 takes 4.5 seconds before it
    /// snaps to normal.
    /// </summary>
    void _Handle_HandBreakSkidding()
    {
        if (!_vehicleIsEnabled || !_engineON)
            return;

        if (_frictionLastDriftPower != _frictionDriftingPower)
        {
            _frictionDrifting.asymptoteSlip = _frictionAsymptoteSlip / _frictionDriftingPower;
            _frictionDrifting.asymptoteValue = _frictionAsymptoteValue / _frictionDriftingPower;
            _frictionDrifting.extremumSlip = _frictionExtremumSlip / _frictionDriftingPower;
            _frictionDrifting.extremumValue = _frictionExtremumValue / _frictionDriftingPower;
            _frictionDrifting.stiffness = _frictionStiffeness / _frictionDriftingPower;

            _frictionNormal.asymptoteSlip = _frictionAsymptoteSlip;
            _frictionNormal.asymptoteValue = _frictionAsymptoteValue;
            _frictionNormal.extremumSlip = _frictionExtremumSlip;
            _frictionNormal.extremumValue = _frictionExtremumValue;
            _frictionNormal.stiffness = _frictionStiffeness;

            _frictionCurrent = _frictionNormal;

            _frictionLastDriftPower = _frictionDriftingPower;
        }

        if ((_inputHandBreak && _playerControlling) || _crashTimerToSkid > 0)
        {
            _frictionCurrent = _frictionDrifting;

            for (int i = 0; i < 2; i++)
            {
                _frontWheels[i].sidewaysFriction = _frictionCurrent;
                _backWheels[i].sidewaysFriction = _frictionCurrent;
            }
        }
        else
        {
            if (_frictionCurrent.extremumValue < _frictionNormal.extremumValue)
            {
                _frictionCurrent.asymptoteSlip += 0.2f * Time.deltaTime;
                _frictionCurrent.asymptoteValue += 1000.0f * Time.deltaTime;
                _frictionCurrent.extremumSlip += 0.2f * Time.deltaTime;
                _frictionCurrent.extremumValue += 4000.0f * Time.deltaTime;
                _frictionCurrent.stiffness += 0.2f * Time.deltaTime;

                if (_frictionCurrent.extremumValue > _frictionNormal.extremumValue)
                {
                    _frictionCurrent = _frictionNormal;
                }
            }

            for (int i = 0; i < 2; i++)
            {
                _frontWheels[i].sidewaysFriction = _frictionCurrent;
                _backWheels[i].sidewaysFriction = _frictionCurrent;
            }
        }
    }

    /// <summary>
    /// Counts down the post-crash skid time set by _VehicleCrashedWithAnother.
    /// </summary>
    void _Handle_CarCrashedToVehicle()
    {
        if (_crashTimerToSkid > 0)
            _crashTimerToSkid -= Time.deltaTime;
    }

    /// <summary>
    /// Sweeps every wiper about its local z at 60 degrees per second. It reverses at 60 degrees and
    /// again on the return near 0, where angles above 340 count as just below 0; the first wiper's
    /// angle decides for all of them.
    /// </summary>
    void _Handle_GlassCleaners()
    {
        if (!_glassCleanerIsOn || !_hasDriver)
            return;
        if(_glassCleaners.Length <= 0)
            return;


        if (_glassCleanerDirection == 1)
        {
            if (_glassCleaners[0].localRotation.eulerAngles.z >= _glassCleanersAngleMax && _glassCleaners[0].localRotation.eulerAngles.z < 340)
            {
                _glassCleanerDirection = -1;
            }
        }
        else
        {
            if (_glassCleaners[0].localRotation.eulerAngles.z <= 1 || (_glassCleaners[0].localRotation.eulerAngles.z > 340 && _glassCleaners[0].localRotation.eulerAngles.z < 360))
            {
                _glassCleanerDirection = 1;
            }
        }

        

        for (int i = 0; i < _glassCleaners.Length; i++)
        {
            _glassCleaners[i].Rotate( Vector3.forward * Time.deltaTime * _glassCleanerDirection * _glassCleanerCleanSpeed, Space.Self);
        }

    }

    /// <summary>
    /// Starts one second of skid friction. A fleeing car also counts the hit, and at the database's
    /// minimum number of hits its driver starts abandoning it.
    /// </summary>
    void _VehicleCrashedWithAnother()
    {
        _crashTimerToSkid = 1f;

        if (_criminal_isRunningFromPolice && !_aiPreparingForAbandonVehicle)
        {
            _criminal_hitTimesByPolice++;
            if (_criminal_hitTimesByPolice >= DBManager.Instance._illegalActs_vehicles_minHitToMakeStop)
            {
                _AI_Criminal_WillAbandonVehicle_Step1();
            }
        }
    }

    /// <summary>
    /// Rights the car while keeping its heading, lifts it 0.5 units and clears all motion.
    /// </summary>
    void _FixCrashUpSideDown()
    {
        transform.rotation = Quaternion.LookRotation(transform.forward);
        transform.position += (Vector3.up * 0.5f);
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
        upSideDownTimer = 0;
    }

    void _EngineSoundTrigger()
    {
        _audioEngineStarting._Play();
    }

    /// <summary>
    /// Plays the start sound, freezes inputs for a second, and switches the engine on one second
    /// later through _EngineSetOn.
    /// </summary>
    public void _EngineTurnOn()
    {
        _FreezeAction_AddTimer();
        _EngineSoundTrigger();
        Invoke("_EngineSetOn", 1f);
    }

    /// <summary>
    /// Turns the engine on at once, releasing the parking brakes and starting the running sound.
    /// </summary>
    public void _EngineSetOn()
    {
        _engineON = true;

        _Physics_SetReal();

        _Lights_RearToogle(false);
        _Lights_BreakLightsToogle(false);
        _audioEngineRunning._Play();
    }

    /// <summary>
    /// Does nothing if the engine is already off, unless forceOff is set. It clears reverse, brake
    /// and indicator state and applies the parking brakes. It also restores normal friction,
    /// because _Handle_HandBreakSkidding no longer runs once the engine is off.
    /// </summary>
    public void _EngineSetOff(bool forceOff)
    {
        if (!_engineON && !forceOff)
            return;

        _FreezeAction_AddTimer();

        _engineON = false;

        _Physics_SetUnreal();

        _goingReverse = false;
        _lightsBreakOn = false;
        _lightsRearOn = false;
        _lightsDirectionLeft = false;
        _lightsDirectionRight = false;

        _Lights_RearToogle(false);
        _Lights_BreakLightsToogle(false);
        _audioEngineRunning._Stop();
        _audioEngineEnding._Play();

        if (_audioTruckBackward != null)
            _Audio_BackTruck_Stop();


        _frictionCurrent = _frictionNormal;

        for (int i = 0; i < 2; i++)
        {
            _frontWheels[i].sidewaysFriction = _frictionCurrent;
            _backWheels[i].sidewaysFriction = _frictionCurrent;
        }
    }

    /// <summary>
    /// Opens door 0. With closeWithDelay, the door closes after 1.1 seconds and the close sound
    /// plays at 1.5 seconds, while the door is still easing shut.
    /// </summary>
    void _Door_OpenDriver(bool closeWithDelay)
    {
        _audioDoorOpen._Play();
        _doorsOpened[0] = true;
        if (closeWithDelay)
        {
            Invoke("_Door_PlayCloseSound", 1.5f);
            Invoke("_Door_CloseDriver", 1.1f);
        }
    }

    void _Door_PlayCloseSound()
    {
        _audioDoorClose._Play();
    }

    void _Door_CloseDriver()
    {
        _doorsOpened[0] = false;
    }

    /// <summary>
    /// Back doors always close on their own with the same 1.1 and 1.5 second timings.
    /// </summary>
    void _Door_OpenBackLeft()
    {
        _audioDoorOpen._Play();
        _doorsOpened[2] = true;
        Invoke("_Door_PlayCloseSound", 1.5f);
        Invoke("_Door_CloseBackLeft", 1.1f);
    }

    void _Door_CloseBackLeft()
    {
        _doorsOpened[2] = false;
    }

    void _Door_OpenBackRight()
    {
        _audioDoorOpen._Play();
        _doorsOpened[3] = true;
        Invoke("_Door_PlayCloseSound", 1.5f);
        Invoke("_Door_CloseBackRight", 1.1f);
    }

    void _Door_CloseBackRight()
    {
        _doorsOpened[3] = false;
    }

    void _Audio_CancelCollide()
    {
        _audioCollided = false;
    }

    /// <summary>
    /// Checks the audio source first, so the sound is not restarted every frame while reversing.
    /// </summary>
    void _Audio_BackTruck_Play()
    {
        if (!_audioTruckBackward.audio.isPlaying)
        {
            _audioTruckBackward._Play();
        }
    }

    void _Audio_BackTruck_Stop()
    {
        if (_audioTruckBackward.audio.isPlaying)
        {
            _audioTruckBackward._Stop();
        }
    }

    /// <summary>
    /// Headlights, extras, brake-light objects and beams all follow the switch; switching off also
    /// returns the headlights to low beam.
    /// </summary>
    void _Lights_NormalToogle(bool option)
    {
        _lightsOn = option;
        if (!_lightsOn)
            _Lights_SetIntensity(false);

        for (int i = 0; i < _lightsOnNormal.Length; i++)
        {
            _lightsOnNormal[i].SetActive(_lightsOn);
        }
        for (int i = 0; i < _lightsExtras.Length; i++)
        {
            _lightsExtras[i].SetActive(_lightsOn);
        }
        for (int i = 0; i < _lightsOnBreak.Length; i++)
        {
            _lightsOnBreak[i].SetActive(_lightsOn);
        }
        for (int i = 0; i < _lightsBeam.Length; i++)
        {
            _lightsBeam[i].SetActive(_lightsOn);
        }
    }

    /// <summary>
    /// Applies low or high range and intensity to every headlight's Light component.
    /// </summary>
    void _Lights_SetIntensity(bool setHigh)
    {
        _lightsHighOn = setHigh;

        for (int i = 0; i < _lightsOnNormal.Length; i++)
        {
            if (!_lightsHighOn)
            {
                _lightsOnNormal[i].light.range = _lightsLowRange;
                _lightsOnNormal[i].light.intensity = _lightsLowIntensiry;
            }
            else
            {
                _lightsOnNormal[i].light.range = _lightsHighRange;
                _lightsOnNormal[i].light.intensity = _lightsHighIntensiry;
            }
        }
    }

    void _Lights_RearToogle(bool option)
    {
        _lightsRearOn = option;

        for (int i = 0; i < _lightsOnRear.Length; i++)
        {
            _lightsOnRear[i].SetActive(_lightsRearOn);
        }
    }

    /// <summary>
    /// With headlights off, brake-light objects are shown only while braking. With headlights on
    /// they stay visible, and braking only raises their intensity from 1.8 to 3.
    /// </summary>
    void _Lights_BreakLightsToogle(bool option)
    {
        _lightsBreakOn = option;
        if (!_lightsOn && _lightsBreakOn)
        {
            for (int i = 0; i < _lightsOnBreak.Length; i++)
            {
                _lightsOnBreak[i].SetActive(true);
            }
        }
        else if (!_lightsOn)
        {
            for (int i = 0; i < _lightsOnBreak.Length; i++)
            {
                _lightsOnBreak[i].SetActive(false);
            }
        }

        for (int i = 0; i < _lightsOnBreak.Length; i++)
        {
            if (!_lightsBreakOn)
                _lightsOnBreak[i].light.intensity = _lightsBreakNormal;
            else
                _lightsOnBreak[i].light.intensity = _lightsBreakBreaking;
        }
    }

    /// <summary>
    /// Hazard mode drives all direction lights together and clears the single-side flags; the side
    /// toggles refuse to change anything while it is on.
    /// </summary>
    void _Lights_WarningToogle(bool option)
    {
        _lightsDirectionWarning = option;
        for (int i = 0; i < _lightsDirection.Length; i++)
        {
            _lightsDirection[i].enabled = option;
        }
        if (_lightsDirectionWarning)
        {
            _lightsDirectionLeft = false;
            _lightsDirectionRight = false;
        }
    }

    /// <summary>
    /// The left indicator uses direction lights 0 and 1 and is ignored while hazards are on.
    /// </summary>
    void _Lights_DirectionLeft(bool option)
    {
        if (_lightsDirectionWarning)
            return;
        _lightsDirectionLeft = option;

        _lightsDirection[0].enabled = _lightsDirectionLeft;
        _lightsDirection[1].enabled = _lightsDirectionLeft;

    }

    /// <summary>
    /// The right indicator uses direction lights 2 and 3.
    /// </summary>
    void _Lights_DirectionRight(bool option)
    {
        if (_lightsDirectionWarning)
            return;
        _lightsDirectionRight = option;

        _lightsDirection[2].enabled = _lightsDirectionRight;
        _lightsDirection[3].enabled = _lightsDirectionRight;
    }

    /// <summary>
    /// Vehicles without a siren sound also ignore siren light requests.
    /// </summary>
    public void _Siren_LightsToogle(bool option)
    {
        if (_audioSiren == null)
            return;

        _sirenLightsOn = option;
        for (int i = 0; i < _sirenLights.Length; i++)
        {
            _sirenLights[i].SetActive(_sirenLightsOn);
        }
    }

    void _Siren_AudioToogle(bool option)
    {
        if (_audioSiren == null)
            return;

        _sirenAudioOn = option;
        if (option)
        {
            _audioSiren._Play();
        }
        else
        {
            _audioSiren._Stop();
            if (_audioSirenHARD != null)
                _audioSirenHARD._Stop();
        }
    }

    /// <summary>
    /// The hard siren only starts while the normal siren is on, and it replaces it: switching it on
    /// stops the normal sound. Switching it off stops the hard sound and resumes the normal one if
    /// the siren is still on.
    /// </summary>
    void _SirenHARD_AudioToogle(bool option)
    {
        if (_audioSiren == null || _audioSirenHARD == null)
            return;

        if (_sirenAudioOn && option)
        {
            if (!_sirenAudioHard)
            {
                _audioSirenHARD._Play();

                _sirenAudioHard = true;
                if (_audioSiren.audio.isPlaying)
                {
                    _audioSiren._Stop();
                }
            }
        }
        else
        {
            if (_sirenAudioHard)
                _audioSirenHARD._Stop();
            _sirenAudioHard = false;

            if (!_audioSiren.audio.isPlaying && _sirenAudioOn)
                _audioSiren._Play();
        }
    }

    /// <summary>
    /// Plays one beep and keeps _sirenBeepOn set for one second, which lets
    /// _Handle_SirenInteraction cast its rays during that time.
    /// </summary>
    void _Siren_BeepToogle(bool option)
    {
        if (_audioBeepSiren == null)
            return;
        _sirenBeepOn = option;
        if (option)
        {
            _audioBeepSiren._Play();
        }

        Invoke("_Siren_BeepOff", 1f);
    }

    void _Siren_BeepOff()
    {
        _sirenBeepOn = false;
    }

    /// <summary>
    /// In horn mode the siren clip is played once instead of being toggled.
    /// </summary>
    void _Horn_AudioToogle()
    {
        if (_audioSiren == null)
            return;
        _audioSiren._Play();
    }
    /// <summary>
    /// Adds a signed amount and clamps the result to 0..100; reaching 0 forces the engine off.
    /// </summary>
    public void _Fuel_Set(float amount)
    {
        _fuel += amount;
        if (_fuel <= 0)
        {
            _fuel = 0;

            if (_engineON)
            {
                _EngineSetOff(true);
            }
        }

        if (_fuel > 100f)
        {
            _fuel = 100f;
        }
    }


    /// <summary>
    /// Clamped like fuel. At 0 the engine is forced off and the siren sound and lights switch off;
    /// smoke is refreshed after every change.
    /// </summary>
    public void _Damage_Set(float amount)
    {
        _damage += amount;
        if (_damage <= 0)
        {
            _damage = 0;

            if (_engineON)
            {
                _EngineSetOff(true);
            }
            _Siren_AudioToogle(false);
            _Siren_LightsToogle(false);
        }

        if (_damage > 100f)
        {
            _damage = 100f;
        }

        _Particle_DamageSmoke();
    }

    /// <summary>
    /// Smoke rate steps with damage: under 30 gives 100, under 50 gives 50, under 70 gives 10, and
    /// otherwise particles stop.
    /// </summary>
    void _Particle_DamageSmoke()
    {
        if (_damage < 30)
        {
            for (int i = 0; i < _damageParticles.Length; i++)
            {
                _damageParticles[i].Play();
                _damageParticles[i].emissionRate = 100;
            }
        }
        else if (_damage < 50)
        {
            for (int i = 0; i < _damageParticles.Length; i++)
            {
                _damageParticles[i].Play();
                _damageParticles[i].emissionRate = 50;
            }
        }
        else if (_damage < 70)
        {
            for (int i = 0; i < _damageParticles.Length; i++)
            {
                _damageParticles[i].Play();
                _damageParticles[i].emissionRate = 10;
            }
        }
        else
        {
            for (int i = 0; i < _damageParticles.Length; i++)
            {
                _damageParticles[i].Stop();
                _damageParticles[i].emissionRate = 0;
            }
        }

    }

    /// <summary>
    /// Unlike _Graphics_SetON and _Graphics_SetOFF, this leaves _graphicsOn unchanged.
    /// </summary>
    public void _Graphics_SetVisible(bool value)
    {
        for (int i = 0; i < _aiGraphicsVehicle.Length; i++)
        {
            _aiGraphicsVehicle[i].enabled = value;
        }
    }

    /// <summary>
    /// _graphicsOn gates the AI headlights in _Handle_AI_Inputs.
    /// </summary>
    public void _Graphics_SetON()
    {
        for (int i = 0; i < _aiGraphicsVehicle.Length; i++)
        {
            _aiGraphicsVehicle[i].enabled = true;
        }
        _graphicsOn = true;
    }

    public void _Graphics_SetOFF()
    {
        for (int i = 0; i < _aiGraphicsVehicle.Length; i++)
        {
            _aiGraphicsVehicle[i].enabled = false;
        }
        _graphicsOn = false;
    }

    /// <summary>
    /// Makes the body kinematic and clears all motor torque; _PhysicsEnableBack only restores
    /// non-kinematic physics.
    /// </summary>
    public void _PhysicsToIdle()
    {
        rigidbody.isKinematic = true;

        for (int i = 0; i < _frontWheels.Length; i++)
        {
            _frontWheels[i].motorTorque = 0;
        }
        for (int i = 0; i < _backWheels.Length; i++)
        {
            _backWheels[i].motorTorque = 0;
        }
    }

    public void _PhysicsEnableBack()
    {
        rigidbody.isKinematic = false;
    }

    public void _GlassCleaner_SetON()
    {
        _glassCleanerIsOn = true;
    }

    public void _GlassCleaner_SetOFF()
    {
        _glassCleanerIsOn = false;
        for (int i = 0; i < _glassCleaners.Length; i++)
        {
            _glassCleaners[i].localRotation = Quaternion.Euler(_glassEulerAnglesStart);
        }

    }

    /// <summary>
    /// Enabling stores the current speed as the cruise target; disabling keeps the old value.
    /// </summary>
    public void _CruiseModeSet(bool valor)
    {
        _cruiseControlIsOn = valor;
        if (valor)
        {
            _cruiseSpeed = _currentSpeed;
        }
    }

    #region VEHICLE WHEEL CUSTOM
    public void _Customize_ChangeWheel_Increment()
    {

    }

    public void _Customize_ChangeLightbarType_Increment()
    {

    }

    public void _Customize_ChangeLightbarColor1_Increment()
    {

    }

    public void _Customize_ChangeLightbarColor2_Increment()
    {

    }

    public void _Customize_ChangeCarColor_Increment()
    {
    }
    #endregion

    /// <summary>
    /// Registers this car as the player's vehicle in GameManager and keeps it across scene loads.
    /// </summary>
    public void _SetPlayerVehicle()
    {
        GameManager.Instance._vehicleInUse = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Player handling runs only for a non-AI car during play, and not while the player uses a
    /// computer. Fuel is burned only from here, so AI cars never use fuel.
    /// </summary>
    void _Handle_Player()
    {
        if (GameManager.Instance == null)
            return;
        if (_aiActivated || GameManager.Instance._gameState != _eGameState.playing)
            return;

        if (PlayerController.Instance._isUsingComputer)
            return;

        _Handle_PlayerInputs();
        _Handle_Fuel();
    }

    /// <summary>
    /// With damage above 0, the light and siren keys work even when parked. With the engine off or
    /// no driver, only starting or exiting is allowed. While driving, it sets throttle, steering
    /// and handbrake, and allows stopping or siren exits below speed 20.
    /// </summary>
    void _Handle_PlayerInputs()
    {
        if (!_playerControlling)
            return;

        if (_damage > 0)
        {
            if (InputsManager.Instance._vehicleLightsNormalTrigger)
            {
                _Lights_NormalToogle(!_lightsOn);
            }

            if (InputsManager.Instance._vehicleLightsHighTrigger && _lightsOn)
            {
                _Lights_SetIntensity(!_lightsHighOn);
            }

            if (InputsManager.Instance._vehicleWarningLightsTrigger)
            {
                _Lights_WarningToogle(!_lightsDirectionWarning);
            }

            if (InputsManager.Instance._vehicleSirenLightTrigger)
            {
                _Siren_LightsToogle(!_sirenLightsOn);
            }

            if (InputsManager.Instance._vehicleSirenSoundTrigger)
            {
                if (_sirenIsHorn)
                {
                    _Horn_AudioToogle();
                }
                else
                {
                    _Siren_AudioToogle(!_sirenAudioOn);
                }
            }

            if (InputsManager.Instance._vehicleSirenBeep && !_sirenAudioOn)
            {
                _Siren_BeepToogle(true);
            }

            if (_audioSirenHARD != null)
            {
                if (InputsManager.Instance._vehicleSirenSoundHARD && _sirenAudioOn)
                {
                    _SirenHARD_AudioToogle(true);
                }
                else if (_audioSirenHARD.audio.isPlaying)
                {
                    _SirenHARD_AudioToogle(false);
                }
            }
        }

        // In the stopped state, inputs are zeroed and velocity is cleared every frame. Starting
        // needs fuel and damage above 0 and no remaining freeze time.
        if (!_vehicleIsEnabled || !_engineON || !_hasDriver)
        {
            _inputAcellerate = 0f;
            _inputWheelTurn = 0f;
            rigidbody.velocity = Vector3.zero;
            if (_vehicleIsEnabled && _hasDriver && _freezeInputsTimer <= 0)
            {
                if (InputsManager.Instance._vehicleEngineTrigger && !_engineON && _fuel > 0 && _damage > 0)
                {
                    _EngineTurnOn();
                }
                if (InputsManager.Instance._vehicleInteract)
                {
                    _Interact_PlayerGetOut(true,false);
                }
            }
            return;
        }

        // Switching one indicator on switches the other off.
        if (InputsManager.Instance._vehicleDirectionLightsLeft)
        {
            _Lights_DirectionLeft(!_lightsDirectionLeft);
            if (_lightsDirectionLeft)
                _Lights_DirectionRight(false);
        }

        if (InputsManager.Instance._vehicleDirectionLightsRight)
        {
            _Lights_DirectionRight(!_lightsDirectionRight);
            if (_lightsDirectionRight)
                _Lights_DirectionLeft(false);
        }

        // The free camera reads the debug axes instead of the vehicle axes; any reverse input
        // cancels cruise control.
        if (CameraManager.Instance._getCameraMode == _eCameraType.freeCam)
        {
            _inputAcellerate = InputsManager.Instance._debugInputVerticalWS;
            _inputWheelTurn = InputsManager.Instance._debugInputHorizontalAD;

            if (_cruiseControlIsOn && InputsManager.Instance._debugInputVerticalWS < 0)
            {
                _CruiseModeSet(false);
            }
        }
        else
        {
            _inputAcellerate = InputsManager.Instance._vehicleVertical;
            _inputWheelTurn = InputsManager.Instance._vehicleHorizontal;

            if (_cruiseControlIsOn && InputsManager.Instance._vehicleVertical < 0)
            {
                _CruiseModeSet(false);
            }
        }

        _inputHandBreak = InputsManager.Instance._vehicleHandBreak;


        // Below speed 20, the engine key stops the engine. The interact key exits only while the
        // siren sound or lights are on, drawing the gun when the sound is on.
        if (_currentSpeed < 20f)
        {
            if (InputsManager.Instance._vehicleEngineTrigger && _freezeInputsTimer <= 0)
            {
                _EngineSetOff(false);
            }
            if (_sirenAudioOn && _engineON && InputsManager.Instance._vehicleInteract && _freezeInputsTimer <= 0)
            {
                _EngineSetOff(false);
                _Interact_PlayerGetOut(false, true);
            }
            if (_sirenLightsOn && _engineON && InputsManager.Instance._vehicleInteract && _freezeInputsTimer <= 0)
            {
                _EngineSetOff(false);
                _Interact_PlayerGetOut(false, false);
            }
        }

        if (InputsManager.Instance._vehicleCruiseControl)
        {
            _CruiseModeSet(!_cruiseControlIsOn);
        }
    }

    /// <summary>
    /// Burns fuel while the engine runs: the full rate below a fifth of top speed and half the rate
    /// above it, so a rate of 0.5 uses 0.25 per second at high speed.
    /// </summary>
    void _Handle_Fuel()
    {
        if (!_vehicleIsEnabled || !_engineON || !_canUseFuel)
            return;

        if (_fuel <= 0)
            return;

        if (_currentSpeed < (_vehicleData._maxSpeed / 5))
        {
            _Fuel_Set(-(Time.deltaTime * _vehicleData._fuelDecrease));
        }
        else
        {
            _Fuel_Set(-(Time.deltaTime * (_vehicleData._fuelDecrease / 2)));
        }
    }

    /// <summary>
    /// When the player gets in, the driver door opens and closes on its own and control passes to
    /// player input; the engine is started separately with the engine key.
    /// </summary>
    public void _Interact_PlayerDrive()
    {
        SystemManager._SaveLog(gameObject.name, "Preparing to drive vehicle...", false);
        _FreezeAction_AddTimer();
        _Door_OpenDriver(true);

        _hasDriver = true;
        _playerControlling = true;

        _aiTimerForWheelParticles = 0;
    }

    /// <summary>
    /// Returns false when both back seats are taken. Otherwise it opens the requested side's door
    /// and seats the NPC 0.8 seconds later in the first free seat, left before right.
    /// </summary>
    public bool _Interact_PlayerPutArrestedInside(NpcController npcToPut, int side)
    {
        if (_npcAtBackLeftInVehicle != null && _npcAtBackRightInVehicle != null)
            return false;

        if (side == 0)
        {
            _Door_OpenBackLeft();
        }
        else
        {
            _Door_OpenBackRight();
        }

        _aiTimerForWheelParticles = 0;

        _npcTemporary = npcToPut;
        Invoke("_Interact_SetArrestedPersonsInside", 0.8f);
        return true;
    }

    /// <summary>
    /// Seats the pending NPC; if both seats filled up in the meantime, it logs an error and drops
    /// the reference.
    /// </summary>
    void _Interact_SetArrestedPersonsInside()
    {
        if (_npcAtBackLeftInVehicle == null)
        {
            _npcTemporary._VehiclePassenger_SetAtBack(this, 0);
            _npcAtBackLeftInVehicle = _npcTemporary;
        }
        else if (_npcAtBackRightInVehicle == null)
        {
            _npcTemporary._VehiclePassenger_SetAtBack(this, 1);
            _npcAtBackRightInVehicle = _npcTemporary;
        }
        else
        {
            SystemManager._SaveLog(gameObject.name, "NO SPACE LEFT FOR ARRESTED PERSON!!!", true);
        }

        _npcTemporary = null;

        SystemManager._SaveLog(gameObject.name, "An NPC is now at back of this vehicle", false);
    }

    /// <summary>
    /// Returns the NPC from seat 0 (left) or 1 (right), or null for an empty seat or any other side
    /// value. The seat is freed at once and the NPC is sent out 0.5 seconds later.
    /// </summary>
    public NpcController _Interact_PlayerGetArrestedFromInside(int side)
    {
        if (_npcAtBackLeftInVehicle == null && side == 0)
            return null;
        if (_npcAtBackRightInVehicle == null && side == 1)
            return null;
        if (side != 0 && side != 1)
            return null;

        if (side == 0)
        {
            _Door_OpenBackLeft();
        }
        else
        {
            _Door_OpenBackRight();
        }

        _aiTimerForWheelParticles = 0;

        if (side == 0)
        {
            _npcTemporary = _npcAtBackLeftInVehicle;
            _npcAtBackLeftInVehicle = null;
        }
        else
        {
            _npcTemporary = _npcAtBackRightInVehicle;
            _npcAtBackRightInVehicle = null;
        }

        Invoke("_Interact_SetArrestedPersonsOutside", 0.5f);
        return _npcTemporary;
    }

    void _Interact_SetArrestedPersonsOutside()
    {
        _npcTemporary._VehiclePassenger_GetOut(this);
        _npcTemporary = null;

        SystemManager._SaveLog(gameObject.name, "An NPC is now OUT of this vehicle", false);
    }


    /// <summary>
    /// Hands control back to the player character; the siren sound stops, but the siren lights stay
    /// as they are.
    /// </summary>
    void _Interact_PlayerGetOut(bool closeDoor, bool drawGun)
    {
        SystemManager._SaveLog(gameObject.name, "Preparing to exit vehicle...", false);
        _FreezeAction_AddTimer();
        _Door_OpenDriver(closeDoor);

        _hasDriver = false;
        _playerControlling = false;

        _Siren_AudioToogle(false);

        PlayerController.Instance._Vehicle_StopDriving(drawGun);
    }

    /// <summary>
    /// True when any offence flag is set; the fined, checked and radar flags do not count.
    /// </summary>
    public bool _criminal_needToBeApprehended
    {
        get
        {
            if(_criminal_hasBrokenLights || _criminal_hasLicenseExpired || _criminal_hasNoBreakLights ||  _criminal_isInHighSpeed || _criminal_isRunningFromPolice || _criminal_haveIllegalPlate || _criminal_passOnRedLight)
                return true;

            return false;
        }
    }

    #region VEHICLE AI
    /// <summary>
    /// Brings a pooled car to life as AI: visible after 1 second, physics on and a random colour.
    /// Unless it is a cutscene car, it also gets a driver NPC from CityManager, a weather check and
    /// an offence roll after 0.5 seconds. The waypoint setup methods switch the engine on 0.2
    /// seconds after they are called.
    /// </summary>
    public void _AI_EnableVehicle(float distanceFromSpawn)
    {
        _vehicleIsEnabled = true;
        _aiActivated = true;
        _hasDriver = true;
        _aiMaxDistanceFromSpawn = distanceFromSpawn;
        Invoke("_Graphics_SetON", 1f);
        rigidbody.centerOfMass = _centerOfMass.localPosition;

        rigidbody.isKinematic = false;

        _audioEngineRunning._Play();

        _aiTimerForWheelParticles = 2;

        BroadcastMessage("_MakeRandomColor", SendMessageOptions.DontRequireReceiver);

        if (tag == GameManager.Instance._tagVehicleCutScene)
            return;


        GameObject go = CityManager.Instance._Vehicles_GetNextNpcToDrive(this);
        NpcController npc = go.GetComponent<NpcController>();

        npc._EnableNPC(_aiMaxDistanceFromSpawn);
        npc._Vehicle_SetAsDriversDirect(this);

        _OnCheckForWeather();

        Invoke("_AI_Criminal_CreateIllegalSituation", 0.5f);
        Invoke("_AI_CheckVehicleNearBy", 0.5f);
    }

    void _AI_CheckVehicleNearBy()
    {
        bool passed = false;

        if (passed)
        {
            _AI_DisableVehicle();
        }
    }

    /// <summary>
    /// Resets all AI, waypoint and offence state and releases the driving NPC. It cancels every
    /// pending Invoke on this component, such as door closes, engine starts and abandon steps, and
    /// stops wheel effects. The car then goes back to the CityManager pool, or is destroyed when it
    /// has no pooling system.
    /// </summary>
    public void _AI_DisableVehicle()
    {
        if (_neverDestroyFromDistance)
            Destroy(gameObject);

        if (tag != GameManager.Instance._tagVehicleCutScene && _aiNpcDriving != null && _hasDriver)
        {
            _aiNpcDriving._DisableNPC();
            _aiNpcDriving = null;
        }

        _vehicleIsEnabled = false;
        _hasDriver = false;
        _aiActivated = false;

        for (int i = 0; i < _doorsOpened.Length; i++)
        {
            _doorsOpened[i] = false;
        }

        _aiWillCooperateWithSiren = true;
        _aiCheckingNextWp = false;
        _aiOpenWayForCriminals = false;
        _aiPreparingForAbandonVehicle = false;

        _waypointFollowing = false;
        _waypointDestination = null;
        _waypointCurrent = null;
        _waypointLast = null;

        _criminal_alreadyChecked = false;
        _criminal_hasBrokenLights = false;
        _criminal_hasLicenseExpired = false;
        _criminal_hasNoBreakLights = false;
        _criminal_haveIllegalPlate = false;
        _criminal_isInHighSpeed = false;
        _criminal_isRunningFromPolice = false;
        _criminal_passOnRedLight = false;
        _criminal_isFined = false;
        _criminal_alreadyCaughtByRadar = false;
        _criminal_hitTimesByPolice = 0;

        if (tag == GameManager.Instance._tagVehicleNpc)
        {
            _Graphics_SetOFF();
        }
        // The pooling system is told there is one spawned vehicle fewer before the object returns
        // to the pool.
        if (_aiPoolingSystem != null)
        {
            _aiPoolingSystem.SendMessage("_Vehicle_DecrementSpawned");
        }
        rigidbody.velocity = Vector3.zero;
        rigidbody.isKinematic = true;
        CancelInvoke();
        _vehicleWheelScript._ParticlesForceOff();
        _vehicleWheelScript._Skidding_ForceTurnOff();
        _vehicleWheelScript._OffRoad_ForceTurnOff();

        if (_aiPoolingSystem != null)
        {
            CityManager.Instance._Vehicle_ObjReturnToPool(this);
        }
        else
        {
            Destroy(gameObject);
            SystemManager._SaveLog(gameObject.name, "Vehicle does not have any pooling, it will destroy", false);
        }
    }

    /// <summary>
    /// AI runs during play and cutscenes; the wheel-particle timer set on spawn counts down here.
    /// </summary>
    void _Handle_AI()
    {
        if (!_aiActivated)
            return;

        if (GameManager.Instance._gameState != _eGameState.playing && GameManager.Instance._gameState != _eGameState.cutScene)
            return;

        if (_aiTimerForWheelParticles > 0)
            _aiTimerForWheelParticles -= Time.deltaTime;

        _Handle_AI_Inputs();
        _Handle_AI_Waypoints();
        _Handle_AI_DirectionalLights();
        _Handle_AI_PoolingObj();
        _Handle_AI_CollisionsCasts();
        _Handle_AI_PoliceSirenOpenWay();
        _Handle_AI_RunningFromPolice();
    }

    /// <summary>
    /// Pooled AI cars farther from the camera than their spawn distance are disabled; the player's
    /// car and cars marked never to be destroyed by distance are kept.
    /// </summary>
    void _Handle_AI_PoolingObj()
    {
        if (_playerControlling)
            return;
        if (!_vehicleIsEnabled)
            return;

        if (_neverDestroyFromDistance)
            return;

        if (_aiPoolingSystem != null)
        {

            _aiDistanceFromSpawn = Vector3.Distance(transform.position, CameraManager.Instance.transform.position);
            if (_aiDistanceFromSpawn > _aiMaxDistanceFromSpawn)
            {
                _AI_DisableVehicle();
            }
        }
    }

    /// <summary>
    /// Builds AI throttle, steering and brakes toward _waypointCurrent. Steering aims at the
    /// waypoint's horizontal offset, its local x divided by its distance: 5 right and 5 ahead gives
    /// about 0.71, blended at rate 2, or 6 while speeding or fleeing. After that, drunk wobble,
    /// giving way, abandoning and braking override throttle in that order.
    /// </summary>
    void _Handle_AI_Inputs()
    {
        if (_playerControlling)
            return;

        if (!_waypointFollowing)
            return;

        if (!_vehicleIsEnabled || !_engineON || !_hasDriver)
        {
            _inputAcellerate = 0f;
            _inputWheelTurn = 0f;
            rigidbody.velocity = Vector3.zero;
            return;
        }

        // AI headlights follow darkness, unless the broken-lights offence is set or the car is
        // hidden.
        if (GameManager.Instance._isItDark && !_criminal_hasBrokenLights && _graphicsOn)
        {
            if (!_lightsOn)
                _Lights_NormalToogle(true);
        }
        else
        {
            if (_lightsOn)
                _Lights_NormalToogle(false);
        }

        if (_lastWheelRPM >= 0f && _frontWheels[0].rpm < -20f)
        {
            _lastWheelRPM = -1;
            _goingReverse = true;
        }
        else if (_lastWheelRPM < 0f && _frontWheels[0].rpm > 0)
        {
            _lastWheelRPM = 1;
            _goingReverse = false;
        }

        // With no current waypoint the car is disabled and nothing else runs this frame.
        if (_AI_CheckWaypointBug())
            return;

        Vector3 relativePos = transform.InverseTransformPoint(new Vector3(_waypointCurrent.position.x, transform.position.y, _waypointCurrent.position.z));
        if (_criminal_isInHighSpeed || _criminal_isRunningFromPolice)
        {
            _inputWheelTurn = Mathf.Lerp(_inputWheelTurn, relativePos.x / relativePos.magnitude, _aiTurnSmooth * 3 * Time.deltaTime);
        }
        else
        {
            _inputWheelTurn = Mathf.Lerp(_inputWheelTurn, relativePos.x / relativePos.magnitude, _aiTurnSmooth * Time.deltaTime);
        }

        if (_inputWheelTurn > 1f)
            _inputWheelTurn = 1f;
        if (_inputWheelTurn < -1f)
            _inputWheelTurn = -1f;

        float manualSpeed = 0f;
        // A drunk driver who is not giving way, speeding or fleeing gets a 0.2 nudge against its
        // current steering every 2 seconds, with 0.3 less throttle on that frame.
        if (_aiNpcDriving != null && !_aiOpenWayForPolice && _aiNpcDriving._criminal_hasHighAlcohol && !_criminal_isInHighSpeed && !_criminal_isRunningFromPolice)
        {
            _drunkTurnTimer -= Time.deltaTime;
            if (_drunkTurnTimer <= 0f)
            {
                if (_inputWheelTurn > 0)
                    _inputWheelTurn -= 0.2f;
                else
                    _inputWheelTurn += 0.2f;

                _drunkTurnTimer = 2f;
                manualSpeed = -0.3f;
            }
        }


        // While giving way and the wait lasts, the car drives on at 0.8 throttle, or 1 when
        // speeding or fleeing, which also raises its max throttle. It steers right at 0.5 for the
        // turn time. Once the wait runs out, it stops and brakes.
        if (_aiOpenWayForPolice)
        {
            _aiOpenWayCurrentWait -= Time.deltaTime;
            if (_aiOpenWayCurrentWait <= 0)
            {
                _aiOpenWayCurrentWait = 0;
                _inputAcellerate = 0f;
                _aiCarBreaking = true;
            }
            else
            {
                if (_aiOpenWayTurnTimer > 0)
                {
                    _inputWheelTurn = 0.5f;
                    _aiOpenWayTurnTimer -= Time.deltaTime;
                }

                _inputAcellerate = 0.8f;

                if (_criminal_isInHighSpeed || _criminal_isRunningFromPolice)
                {
                    _inputAcellerate = 1f;
                    _aiMaxAccelerate = 1f;
                }
            }
        }

        // A driver about to abandon the car stops and brakes.
        if (_aiPreparingForAbandonVehicle)
        {
            _inputAcellerate = 0f;
            _aiCarBreaking = true;
        }

        // Braking adds 950 brake torque per second to every wheel, up to 2000, and eases throttle
        // toward zero; while still driving aside it brakes at half rate and keeps throttle.
        // Without braking, torque is released three times faster, at 2850 per second. Throttle is
        // then the max, or a third of it when steering is beyond the turn limit, plus any drunk
        // adjustment.
        if (_aiCarBreaking)
        {
            float tempForce = _aiBreakForce;
            if (!_aiOpenWayForPolice || _aiOpenWayCurrentWait <= 0)
            {
                _inputAcellerate = Mathf.Lerp(_inputAcellerate, 0f, 10f * Time.deltaTime);
            }
            else
            {
                tempForce = _aiBreakForce / 2;
            }

            for (int i = 0; i < _frontWheels.Length; i++)
            {
                _frontWheels[i].brakeTorque += tempForce * Time.deltaTime;

                if (_frontWheels[i].brakeTorque > 2000)
                {
                    _frontWheels[i].brakeTorque = 2000;
                }
            }
            for (int i = 0; i < _backWheels.Length; i++)
            {
                _backWheels[i].brakeTorque += tempForce * Time.deltaTime;

                if (_backWheels[i].brakeTorque > 2000)
                {
                    _backWheels[i].brakeTorque = 2000;
                }
            }
        }
        else
        {
            for (int i = 0; i < _frontWheels.Length; i++)
            {
                _frontWheels[i].brakeTorque -= (_aiBreakForce * 3) * Time.deltaTime;

                if (_frontWheels[i].brakeTorque < 0)
                {
                    _frontWheels[i].brakeTorque = 0;
                }
            }

            for (int i = 0; i < _backWheels.Length; i++)
            {
                _backWheels[i].brakeTorque -= (_aiBreakForce * 3) * Time.deltaTime;

                if (_backWheels[i].brakeTorque < 0)
                {
                    _backWheels[i].brakeTorque = 0;
                }
            }

            if (!_aiOpenWayForPolice)
            {
                _inputAcellerate = 0;
                if (Mathf.Abs(_inputWheelTurn) > _aiTurnSpeedLimit)
                {
                    _inputAcellerate = _aiMaxAccelerate / 3;
                }
                else
                {
                    _inputAcellerate = _aiMaxAccelerate;
                }

                _inputAcellerate += manualSpeed;
            }
        }

        if (_waypointCurrent == null)
        {
            _inputAcellerate = 0;
        }

        _debugAiBreakForce = _frontWheels[0].brakeTorque;
    }

    /// <summary>
    /// When the current waypoint is within 3 units, a coroutine picks the next one;
    /// _aiCheckingNextWp blocks new picks until it finishes.
    /// </summary>
    void _Handle_AI_Waypoints()
    {
        if (_playerControlling)
            return;

        if (!_waypointFollowing)
            return;

        if (!_vehicleIsEnabled || !_engineON || !_hasDriver)
            return;

        if (_aiCheckingNextWp)
            return;

        _aiDistanceToWaypoint = Vector3.Distance(transform.position, _waypointCurrent.position);
        if (_aiDistanceToWaypoint < _aiWaypointMinDistance)
        {
            StartCoroutine(_Waypoint_SetCurrent());
        }
    }

    /// <summary>
    /// Sets _aiCarBreaking from three short rays each frame, clearing it first so braking stops as
    /// soon as the path is clear. Diagonal rays reach 4.5 units and brake at any range for police,
    /// player, driveable cars and vehicle colliders, but for NPCs, cutscene cars and props only
    /// within 2 units. The forward ray reaches 3.5 units, also reacts to NPC cars and stops at
    /// barriers when traffic lights apply. A fleeing car does not brake for police or props.
    /// </summary>
    void _Handle_AI_CollisionsCasts()
    {
        if (!_vehicleIsEnabled || !_engineON || !_hasDriver)
            return;

        if (_playerControlling)
            return;

        if (!_waypointFollowing)
            return;

        if (!_aiTurnOnColliderCheck)
            return;

        _aiCarBreaking = false;
        _debugAiCollidedObjName = string.Empty;
        RaycastHit hit;
        Vector3 forward;
        Vector3 diagonalCast;

        forward = _aiColliderRayStarter.TransformDirection(Vector3.forward);
        diagonalCast = forward + _aiColliderRayStarter.TransformDirection(new Vector3(-.5f, 0, .5f));
        Debug.DrawLine(_aiColliderRayStarter.position, diagonalCast);
        if (Physics.Raycast(_aiColliderRayStarter.position, diagonalCast, out hit, _aiColliderRayDistance))
        {
            Debug.DrawLine(_aiColliderRayStarter.position, hit.point);
            if (hit.transform.tag == GameManager.Instance._tagVehiclePolice || hit.transform.tag == GameManager.Instance._tagPlayer || hit.transform.tag == GameManager.Instance._tagVehicleDriveable || hit.transform.tag == GameManager.Instance._tagColliderForVehicle)
            {
                _debugAiCollidedObjName = hit.transform.name;
                if (hit.transform.tag == GameManager.Instance._tagProps || hit.transform.tag == GameManager.Instance._tagVehiclePolice)
                {
                    if (_criminal_isRunningFromPolice)
                    {
                        _aiCarBreaking = false;
                    }
                    else
                        _aiCarBreaking = true;
                }
                else
                    _aiCarBreaking = true;
            }
            else if (hit.transform.tag == GameManager.Instance._tagNpc || hit.transform.tag == GameManager.Instance._tagVehicleCutScene || hit.transform.tag == GameManager.Instance._tagProps)
            {
                _debugAiCollidedObjName = hit.transform.name;
                if (hit.distance < 2)
                {
                    if (hit.transform.tag == GameManager.Instance._tagProps || hit.transform.tag == GameManager.Instance._tagVehiclePolice)
                    {
                        if (_criminal_isRunningFromPolice)
                        {
                            _aiCarBreaking = false;
                        }
                        else
                            _aiCarBreaking = true;
                    }
                    else
                        _aiCarBreaking = true;
                }
            }

        }

        diagonalCast = forward;
        Debug.DrawLine(_aiColliderRayStarter.position, diagonalCast);
        if (Physics.Raycast(_aiColliderRayStarter.position, diagonalCast, out hit, (_aiColliderRayDistance - 1)))
        {
            Debug.DrawLine(_aiColliderRayStarter.position, hit.point);
            if (hit.transform.tag == GameManager.Instance._tagVehicleNpc || hit.transform.tag == GameManager.Instance._tagVehiclePolice || hit.transform.tag == GameManager.Instance._tagNpc || hit.transform.tag == GameManager.Instance._tagPlayer || hit.transform.tag == GameManager.Instance._tagVehicleDriveable || hit.transform.tag == GameManager.Instance._tagVehicleCutScene || hit.transform.tag == GameManager.Instance._tagProps || hit.transform.tag == GameManager.Instance._tagColliderForVehicle)
            {
                _debugAiCollidedObjName = hit.transform.name;

                if (hit.transform.tag == GameManager.Instance._tagProps || hit.transform.tag == GameManager.Instance._tagVehiclePolice)
                {
                    if (_criminal_isRunningFromPolice)
                    {
                        _aiCarBreaking = false;
                    }
                    else
                        _aiCarBreaking = true;
                }
                else
                    _aiCarBreaking = true;
            }
            else if (_aiStopAtTrafficLights && hit.transform.tag == GameManager.Instance._tagCarBarrier && !_criminal_isRunningFromPolice)
            {
                _debugAiCollidedObjName = hit.transform.name;
                _aiCarBreaking = true;
            }


        }


        diagonalCast = forward + _aiColliderRayStarter.TransformDirection(new Vector3(.5f, 0, .5f));
        Debug.DrawLine(transform.position, diagonalCast);
        if (Physics.Raycast(_aiColliderRayStarter.position, diagonalCast, out hit, _aiColliderRayDistance))
        {
            Debug.DrawLine(_aiColliderRayStarter.position, hit.point);
            if (hit.transform.tag == GameManager.Instance._tagVehiclePolice || hit.transform.tag == GameManager.Instance._tagNpc || hit.transform.tag == GameManager.Instance._tagPlayer || hit.transform.tag == GameManager.Instance._tagVehicleDriveable || hit.transform.tag == GameManager.Instance._tagVehicleCutScene || hit.transform.tag == GameManager.Instance._tagProps || hit.transform.tag == GameManager.Instance._tagColliderForVehicle)
            {
                if (hit.transform.tag == GameManager.Instance._tagVehiclePolice || hit.transform.tag == GameManager.Instance._tagPlayer || hit.transform.tag == GameManager.Instance._tagVehicleDriveable || hit.transform.tag == GameManager.Instance._tagColliderForVehicle)
                {
                    _debugAiCollidedObjName = hit.transform.name;
                    if (hit.transform.tag == GameManager.Instance._tagProps || hit.transform.tag == GameManager.Instance._tagVehiclePolice)
                    {
                        if (_criminal_isRunningFromPolice)
                        {
                            _aiCarBreaking = false;
                        }
                        else
                            _aiCarBreaking = true;
                    }
                    else
                        _aiCarBreaking = true;
                }
                else if (hit.transform.tag == GameManager.Instance._tagNpc || hit.transform.tag == GameManager.Instance._tagVehicleCutScene || hit.transform.tag == GameManager.Instance._tagProps)
                {
                    _debugAiCollidedObjName = hit.transform.name;
                    if (hit.distance < 2)
                    {
                        if (hit.transform.tag == GameManager.Instance._tagProps || hit.transform.tag == GameManager.Instance._tagVehiclePolice)
                        {
                            if (_criminal_isRunningFromPolice)
                            {
                                _aiCarBreaking = false;
                            }
                            else
                                _aiCarBreaking = true;
                        }
                        else
                            _aiCarBreaking = true;

                    }
                }
            }
        }
    }

    /// <summary>
    /// Once the side is known and the waypoint is within 21 units (seven times the reach distance),
    /// the matching indicator is switched on and the side is reset to none, so this fires once.
    /// Speeding or fleeing cars never signal.
    /// </summary>
    void _Handle_AI_DirectionalLights()
    {
        if (_playerControlling)
            return;

        if (!_waypointFollowing)
            return;

        if (!_vehicleIsEnabled || !_engineON || !_hasDriver)
            return;

        if (_criminal_isRunningFromPolice || _criminal_isInHighSpeed)
            return;

        if (_waypointSideToGo != _eSideToGo.front && _aiDistanceToWaypoint < _aiWaypointMinDistance * 7)
        {
            if (_waypointSideToGo == _eSideToGo.left)
            {
                _Lights_DirectionLeft(true);
                _waypointSideToGo = _eSideToGo.none;
            }
            else if (_waypointSideToGo == _eSideToGo.right)
            {
                _Lights_DirectionRight(true);
                _waypointSideToGo = _eSideToGo.none;
            }
        }
    }

    /// <summary>
    /// Counts down the giving-way time. While the heard police unit is within 15 units, the timer
    /// is held at 3 seconds; at zero the reaction is cancelled.
    /// </summary>
    void _Handle_AI_PoliceSirenOpenWay()
    {
        if (_playerControlling)
            return;

        if (!_aiOpenWayForPolice)
            return;

        if (_aiOpenWayCurrentTimer > 0)
        {
            _aiOpenWayCurrentTimer -= Time.deltaTime;
            if (_aiPoliceUnitHeard != null && Vector3.Distance(transform.position, _aiPoliceUnitHeard.position) < _aiMaxDistanceFromPoliceBlitz)
            {
                _aiOpenWayCurrentTimer = 3;
            }

            if (_aiOpenWayCurrentTimer <= 0)
            {
                _AI_CancelPoliceSiren();
            }
        }
    }

    /// <summary>
    /// A fleeing AI car casts the same three rays as the siren check from its obstacle-ray origin
    /// and warns each NPC car it hits that a criminal is coming.
    /// </summary>
    void _Handle_AI_RunningFromPolice()
    {
        if (!_criminal_isRunningFromPolice)
            return;

        if (!_vehicleIsEnabled || !_engineON || !_hasDriver)
            return;

        if (_playerControlling)
            return;

        RaycastHit hit;
        Vector3 forward;
        Vector3 diagonalCast;
        float _forRay = _sirenRadiusCheck;

        if (_sirenAudioHard)
        {
            _forRay = _sirenRadiusCheck * 2;
        }

        forward = _aiColliderRayStarter.forward;

        diagonalCast = forward + _aiColliderRayStarter.TransformDirection(new Vector3(-1, 0, 1));
        if (Physics.Raycast(_aiColliderRayStarter.position, diagonalCast, out hit, _forRay))
        {
            Debug.DrawLine(_aiColliderRayStarter.position, hit.point);
            if (hit.transform.tag == GameManager.Instance._tagVehicleNpc)
            {
                hit.transform.SendMessage("_AI_HeardCriminalVehicleComing");
            }
            else if (hit.transform.tag == GameManager.Instance._tagVehicleBody || hit.transform.tag == GameManager.Instance._tagVehicleBack)
            {
                hit.transform.SendMessageUpwards("_AI_HeardCriminalVehicleComing", SendMessageOptions.DontRequireReceiver);
            }
        }
        diagonalCast = forward;
        if (Physics.Raycast(_aiColliderRayStarter.position, diagonalCast, out hit, _forRay))
        {
            Debug.DrawLine(_aiColliderRayStarter.position, hit.point);
            if (hit.transform.tag == GameManager.Instance._tagVehicleNpc)
            {
                hit.transform.SendMessage("_AI_HeardCriminalVehicleComing");
            }
            else if (hit.transform.tag == GameManager.Instance._tagVehicleBody || hit.transform.tag == GameManager.Instance._tagVehicleBack)
            {
                hit.transform.SendMessageUpwards("_AI_HeardCriminalVehicleComing", SendMessageOptions.DontRequireReceiver);
            }
        }
        diagonalCast = forward + _aiColliderRayStarter.TransformDirection(new Vector3(1, 0, 1));
        if (Physics.Raycast(_aiColliderRayStarter.position, diagonalCast, out hit, _forRay))
        {
            Debug.DrawLine(_aiColliderRayStarter.position, hit.point);
            if (hit.transform.tag == GameManager.Instance._tagVehicleNpc)
            {
                hit.transform.SendMessage("_AI_HeardCriminalVehicleComing");
            }
            else if (hit.transform.tag == GameManager.Instance._tagVehicleBody || hit.transform.tag == GameManager.Instance._tagVehicleBack)
            {
                hit.transform.SendMessageUpwards("_AI_HeardCriminalVehicleComing", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Sets the destination by index and starts at the nearest waypoint, taking the first one
    /// within 3 units at once. An index past the end of the list disables the car. The engine
    /// switches on 0.2 seconds later.
    /// </summary>
    public void _Waypoint_SetDestination(int destId)
    {
        int tot = CityManager.Instance._vehicleWaypointsList.Length;

        if (destId >= tot)
        {

            SystemManager._SaveLog(gameObject.name, "VEHICLE " + transform.name + " DID NOT FIND WAYPOINT " + destId, true);
            _AI_DisableVehicle();
            return;
        }

        _waypointDestination = CityManager.Instance._vehicleWaypointsList[destId].transform;


        int idToLoad = 0;
        float distTemp = 9999f;
        for (int i = 0; i < tot; i++)
        {
            float distT = Vector3.Distance(transform.position, CityManager.Instance._vehicleWaypointsList[i].transform.position);
            if (distT < distTemp || distT <= 3)
            {
                distTemp = distT;
                idToLoad = i;
                if (distT <= 3)
                    break;
            }

        }

        _waypointCurrent = CityManager.Instance._vehicleWaypointsList[idToLoad].transform;

        _waypointFollowing = true;
        Invoke("_EngineSetOn", 0.2f);
    }

    /// <summary>
    /// Advances _waypointCurrent. A special route steps through its list and disables the car at
    /// the end. Otherwise, with no side branches the car goes straight or is disabled at a dead
    /// end. With the destination ahead on the same road it goes straight. Else it takes the branch
    /// on the destination's side, falling back to front. Two seconds later _Waypoint_CheckNextSide
    /// picks the indicator.
    /// </summary>
    IEnumerator _Waypoint_SetCurrent()
    {
        if (_waypointSpecialActive)
        {
            _waypointSpecialCurrentId++;
            if (_waypointSpecialCurrentId >= _waypointsSpecialLoaded.Count)
            {
                _AI_DisableVehicle();
                yield break;
            }
            _waypointCurrent = _waypointsSpecialLoaded[_waypointSpecialCurrentId];
            yield break;
        }

        // The checking flag stops _Handle_AI_Waypoints from starting another coroutine while this
        // one waits a frame.
        _aiDistanceToWaypoint = 0f;
        _aiCheckingNextWp = true;
        WaypointNpc currentWp = _waypointCurrent.GetComponent<WaypointNpc>();
        WaypointNpc tempNodeFinal = _waypointDestination.GetComponent<WaypointNpc>();

        if (_waypointCurrent != null)
        {
            _waypointLast = _waypointCurrent;
        }

        if (currentWp._roadDirection_left == null && currentWp._roadDirection_right == null)
        {
            if (currentWp._roadDirection_front == null)
            {
                _AI_DisableVehicle();
            }
            else
            {
                _waypointCurrent = currentWp._roadDirection_front;
            }
            yield return null;
        }
        else
        {
            // The destination in this car's local space: negative x is to its left and negative z
            // behind. Whether it is ahead or behind, the branch is chosen by x alone.
            Vector3 relativePos = transform.InverseTransformPoint(new Vector3(_waypointDestination.transform.position.x, transform.position.y, _waypointDestination.transform.position.z));


            if (tempNodeFinal._roadId == currentWp._roadId && relativePos.z >= 0f)
            {
                _waypointCurrent = currentWp._roadDirection_front;
                yield return null;
            }
            else if (relativePos.z >= 0f)
            {
                if (relativePos.x < 0f)
                {
                    if (currentWp._roadDirection_left != null)
                    {
                        _waypointCurrent = currentWp._roadDirection_left;
                        yield return null;
                    }
                    else
                    {
                        _waypointCurrent = currentWp._roadDirection_front;
                        yield return null;
                    }
                }
                else if (relativePos.x >= 0f)
                {
                    if (currentWp._roadDirection_right != null)
                    {
                        _waypointCurrent = currentWp._roadDirection_right;
                        yield return null;
                    }
                    else
                    {
                        _waypointCurrent = currentWp._roadDirection_front;
                        yield return null;
                    }
                }
            }
            else if (relativePos.z < 0f)
            {
                if (relativePos.x < 0f)
                {
                    if (currentWp._roadDirection_left != null)
                    {
                        _waypointCurrent = currentWp._roadDirection_left;
                        yield return null;
                    }
                    else
                    {
                        _waypointCurrent = currentWp._roadDirection_front;
                        yield return null;
                    }
                }
                else if (relativePos.x >= 0f)
                {
                    if (currentWp._roadDirection_right != null)
                    {
                        _waypointCurrent = currentWp._roadDirection_right;
                        yield return null;
                    }
                    else
                    {
                        _waypointCurrent = currentWp._roadDirection_front;
                        yield return null;
                    }
                }
            }
        }
        Invoke("_Waypoint_CheckNextSide", 2);
        _aiCheckingNextWp = false;
        yield return new WaitForFixedUpdate();
    }

    /// <summary>
    /// Repeats the branch choice of _Waypoint_SetCurrent for the new current waypoint, without
    /// moving, to decide which indicator to use; both indicators are switched off first.
    /// </summary>
    void _Waypoint_CheckNextSide()
    {
        if (_waypointCurrent == null)
            return;

        _waypointSideToGo = _eSideToGo.none;
        _Lights_DirectionLeft(false);
        _Lights_DirectionRight(false);

        WaypointNpc currentWp = _waypointCurrent.GetComponent<WaypointNpc>();
        WaypointNpc tempNodeFinal = _waypointDestination.GetComponent<WaypointNpc>();


        if (_waypointCurrent == null)
        {
            _waypointSideToGo = _eSideToGo.front;
            return;
        }

        if (currentWp._roadDirection_left == null && currentWp._roadDirection_right == null)
        {
            _waypointSideToGo = _eSideToGo.front;
            return;
        }

        Vector3 relativePos = transform.InverseTransformPoint(new Vector3(_waypointDestination.transform.position.x, transform.position.y, _waypointDestination.transform.position.z));

        if (tempNodeFinal._roadId == currentWp._roadId && relativePos.z >= 0f)
        {
            _waypointSideToGo = _eSideToGo.front;
            return;
        }
        else if (relativePos.z >= 0f)
        {
            if (relativePos.x < 0f)
            {
                if (currentWp._roadDirection_left != null)
                {
                    _waypointSideToGo = _eSideToGo.left;
                    return;
                }
                else
                {
                    _waypointSideToGo = _eSideToGo.front;
                    return;
                }
            }
            else if (relativePos.x >= 0f)
            {
                if (currentWp._roadDirection_right != null)
                {
                    _waypointSideToGo = _eSideToGo.right;
                    return;
                }
                else
                {
                    _waypointSideToGo = _eSideToGo.front;
                    return;
                }
            }
        }
        else if (relativePos.z < 0f)
        {
            if (relativePos.x < 0f)
            {
                if (currentWp._roadDirection_left != null)
                {
                    _waypointSideToGo = _eSideToGo.left;
                    return;
                }
                else
                {
                    _waypointSideToGo = _eSideToGo.front;
                    return;
                }
            }
            else if (relativePos.x >= 0f)
            {
                if (currentWp._roadDirection_right != null)
                {
                    _waypointSideToGo = _eSideToGo.right;
                    return;
                }
                else
                {
                    _waypointSideToGo = _eSideToGo.front;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Parses a comma-separated route of waypoint numbers: "3a5" adds waypoints 3, 4 and 5, "5r3"
    /// adds 5, 4 and 3, and a plain number adds just that one. Each waypoint is found by name as
    /// the waypoint prefix plus its number. The route starts at the first entry and the engine
    /// switches on 0.2 seconds later.
    /// </summary>
    public void _WaypointSpecial_SetDestination(string waypointPath)
    {
        _waypointSpecialCurrentId = 0;
        _waypointsSpecialLoaded = new List<Transform>();

        string[] routeTemp = waypointPath.Split(',');
        for (int i = 0; i < routeTemp.Length; i++)
        {
            string[] rangeRoute = routeTemp[i].Split('a');
            if (rangeRoute.Length > 1)
            {
                int firstId = int.Parse(rangeRoute[0]);
                int finalId = int.Parse(rangeRoute[1]);

                for (int k = firstId; k <= finalId; k++)
                {
                    Transform wp = GameObject.Find(CityManager.Instance._vehicleWaypointsName + k).transform;
                    _waypointsSpecialLoaded.Add(wp);
                }
            }
            else
            {
                string[] rangeRouteRev = routeTemp[i].Split('r');
                if (rangeRouteRev.Length > 1)
                {
                    int firstId = int.Parse(rangeRouteRev[0]);
                    int finalId = int.Parse(rangeRouteRev[1]);

                    for (int k = firstId; k >= finalId; k--)
                    {
                        Transform wp = GameObject.Find(CityManager.Instance._vehicleWaypointsName + k).transform;
                        _waypointsSpecialLoaded.Add(wp);
                    }
                }
                else
                {
                    Transform wp = GameObject.Find(CityManager.Instance._vehicleWaypointsName + routeTemp[i]).transform;
                    _waypointsSpecialLoaded.Add(wp);
                }
            }
        }

        _waypointCurrent = _waypointsSpecialLoaded[0];

        _waypointFollowing = true;
        Invoke("_EngineSetOn", 0.2f);
    }

    /// <summary>
    /// A driver who will not cooperate, and is not forced to, flees instead. Below speed 5 it is
    /// marked fleeing and starts abandoning the car at once; otherwise it is only marked fleeing. A
    /// cooperating driver gives way for 5 seconds, resetting the wait and the 0.6-second turn only
    /// if it was not already giving way.
    /// </summary>
    public void _AI_HeardPoliceSiren(bool forcedToCooperate)
    {
        if (!_hasDriver)
            return;

        if ((!_aiWillCooperateWithSiren && !forcedToCooperate) && !_aiPreparingForAbandonVehicle)
        {
            if (_currentSpeed < 5)
            {
                if (!_criminal_isRunningFromPolice)
                {
                    _AI_Criminal_IsNowRunningFromPolice();
                    _AI_Criminal_WillAbandonVehicle_Step1();
                }
            }
            else
            {
                if (!_criminal_isRunningFromPolice)
                    _AI_Criminal_IsNowRunningFromPolice();
            }
            return;
        }

        if (!_aiOpenWayForPolice)
        {
            _aiOpenWayCurrentWait = _aiOpenWayWaitTimer;
            _aiOpenWayTurnTimer = 0.6f;
        }

        _aiOpenWayForPolice = true;
        _aiOpenWayCurrentTimer = 5f;
        _aiPoliceUnitHeard = PlayerController.Instance.transform;
    }

    public void _AI_CancelPoliceSiren()
    {
        _aiOpenWayCurrentTimer = 0;
        _aiOpenWayForPolice = false;
        _aiPoliceUnitHeard = null;
    }

    /// <summary>
    /// Disables the car and returns true when it has no current waypoint.
    /// </summary>
    bool _AI_CheckWaypointBug()
    {
        if (_waypointCurrent == null)
        {
            _AI_DisableVehicle();
            return true;
        }

        return false;
    }

    /// <summary>
    /// When an NPC gets in, the driver door opens, the engine starts after 1 second plus the
    /// 1-second start delay, and any siren reaction is cleared after 2 seconds.
    /// </summary>
    public void _AI_EnterAndDriveVehicle(NpcController driverNpc)
    {
        _FreezeAction_AddTimer();
        _Door_OpenDriver(true);

        _hasDriver = true;
        _playerControlling = false;
        _aiNpcDriving = driverNpc;

        _aiTimerForWheelParticles = 0;

        Invoke("_EngineTurnOn", 1f);
        Invoke("_AI_CancelPoliceSiren", 2f);
    }

    /// <summary>
    /// Resumes AI driving without opening a door or starting the engine, clearing the siren
    /// reaction after 2 seconds.
    /// </summary>
    public void _AI_GoBackDrivingNormally()
    {
        _FreezeAction_AddTimer();

        _hasDriver = true;
        _playerControlling = false;

        _aiTimerForWheelParticles = 0;

        Invoke("_AI_CancelPoliceSiren", 2f);
    }

    /// <summary>
    /// Assigns the driver at once, with no door, engine or timer effects.
    /// </summary>
    public void _AI_SetDriveVehicleDirect(NpcController driverNpc)
    {

        _hasDriver = true;
        _playerControlling = false;
        _aiNpcDriving = driverNpc;

        _aiTimerForWheelParticles = 0;
    }

    /// <summary>
    /// A running-away exit never has hands up; the driver NPC performs the actual exit.
    /// </summary>
    public void _AI_VehicleGetOut(bool outWithHandsUp, bool makeItRunAway)
    {
        SystemManager._SaveLog(gameObject.name, "NPC will get out of car", false);
        _FreezeAction_AddTimer();
        _Door_OpenDriver(true);

        _hasDriver = false;
        _playerControlling = false;

        if (makeItRunAway)
        {
            outWithHandsUp = false;
        }

        _aiNpcDriving._Vehicle_StopDriving(outWithHandsUp,makeItRunAway);
    }

    /// <summary>
    /// Rolls each offence once with an integer from 0 to 99 against its database percentage, so 10
    /// gives a 10-in-100 chance. An offender then rolls to refuse cooperation, with 20 points off
    /// when none of expired licence, speeding or illegal plate applies: a chance of 50 becomes 30,
    /// so rolls 0 to 29 flee. Non-offenders always cooperate.
    /// </summary>
    public void _AI_Criminal_CreateIllegalSituation()
    {
        int perNum = UnityEngine.Random.Range(0, 100);
        if (perNum < DBManager.Instance._illegalActs_vehicles_brokenLights)
        {
            _criminal_hasBrokenLights = true;
        }

        perNum = UnityEngine.Random.Range(0, 100);
        if (perNum < DBManager.Instance._illegalActs_vehicles_noBreakLights)
        {
            _criminal_hasNoBreakLights = true;
        }

        perNum = UnityEngine.Random.Range(0, 100);
        if (perNum < DBManager.Instance._illegalActs_vehicles_hasLicenseExpired)
        {
            _criminal_hasLicenseExpired = true;
        }

        perNum = UnityEngine.Random.Range(0, 100);
        if (perNum < DBManager.Instance._illegalActs_vehicles_isInHighSpeed)
        {
            _criminal_isInHighSpeed = true;
        }

        perNum = UnityEngine.Random.Range(0, 100);
        if (perNum < DBManager.Instance._illegalActs_vehicles_hasIllegalPlate)
        {
            _criminal_haveIllegalPlate = true;
        }

        if (_criminal_hasBrokenLights || _criminal_hasNoBreakLights || _criminal_hasLicenseExpired || _criminal_isInHighSpeed || _criminal_haveIllegalPlate || _criminal_isRunningFromPolice)
        {
            float perNum2 = UnityEngine.Random.Range(0, 100);
            float perChanceToRun = DBManager.Instance._illegalActs_vehicles_chanceToRun;

            //RUNAWAY CALCULATOR
            if (!_criminal_hasLicenseExpired && !_criminal_isInHighSpeed && !_criminal_haveIllegalPlate)
            {
                perChanceToRun -= 20;
            }

            if (perNum2 < perChanceToRun)
            {
                _aiWillCooperateWithSiren = false;
            }
        }
        else
        {
            _aiWillCooperateWithSiren= true;
        }
    }

    public void _AI_Criminal_PoliceChecked()
    {
        _criminal_alreadyChecked = true;
    }

    /// <summary>
    /// A ticket marks the fine and ends the speeding offence, which also removes the speed bonus
    /// and the faster steering.
    /// </summary>
    public void _AI_Criminal_ApplyTicket()
    {
        _criminal_isFined = true;

        if (_criminal_isInHighSpeed)
        {
            _criminal_isInHighSpeed = false;
        }
    }

    public void _AI_Criminal_CaughtByRadar()
    {
        _criminal_alreadyCaughtByRadar = true;
    }

    /// <summary>
    /// Marks the car as fleeing and records the player as the police unit.
    /// </summary>
    public void _AI_Criminal_IsNowRunningFromPolice()
    {
        _criminal_isRunningFromPolice = true;
        _aiPoliceUnitHeard = PlayerController.Instance.transform;
        SystemManager._SaveLog(gameObject.name, "vehicle is now running from police", false);
    }

    /// <summary>
    /// Skipped if the driver already tried to run. Otherwise the car stops fleeing and is forced to
    /// give way. After 1 second the engine switches off, and after another second a database
    /// percentage roll decides whether the driver surrenders with hands up or runs.
    /// </summary>
    public void _AI_Criminal_WillAbandonVehicle_Step1()
    {
        if (_aiNpcDriving._criminal_triedToRunAway)
            return;

        SystemManager._SaveLog(gameObject.name, "driver will abandon the vehicle", false);
        _criminal_isRunningFromPolice = false;
        _aiPreparingForAbandonVehicle = true;
        _AI_HeardPoliceSiren(true);
        _aiPoliceUnitHeard = PlayerController.Instance.transform;

        Invoke("_AI_Criminal_WillAbandonVehicle_Step2", 1f);

    }

    void _AI_Criminal_WillAbandonVehicle_Step2()
    {
        SystemManager._SaveLog(gameObject.name, "driver now has engine OFF to abandon vehicle", false);
        _EngineSetOff(false);
        Invoke("_AI_Criminal_WillAbandonVehicle_Step3", 1f);
    }

    void _AI_Criminal_WillAbandonVehicle_Step3()
    {
        _aiPreparingForAbandonVehicle = false;

        SystemManager._SaveLog(gameObject.name, "driver will now decide if it will surrender or abandon vehicle", false);
        float perNumTowardPolice = UnityEngine.Random.Range(0, 100);
        if (perNumTowardPolice < DBManager.Instance._illegalActs_vehicles_chanceToSurrenderAfterStop)
        {
            _AI_VehicleGetOut(true, false);
        }
        else
        {
            _AI_VehicleGetOut(false, true);
        }
    }

    /// <summary>
    /// Towing simply disables the car.
    /// </summary>
    public void _AI_EmergencyCall_Tow()
    {
        _AI_DisableVehicle();
    }

    /// <summary>
    /// Gives way to an oncoming fleeing car as it would to a siren, for 5 seconds, setting
    /// _aiOpenWayForCriminals when newly started; fleeing or driverless cars ignore it.
    /// </summary>
    public void _AI_HeardCriminalVehicleComing()
    {
        if (_criminal_isRunningFromPolice || !_hasDriver)
            return;

        if (!_aiOpenWayForPolice)
        {
            _aiOpenWayCurrentWait = _aiOpenWayWaitTimer;
            _aiOpenWayTurnTimer = 0.6f;
            _aiOpenWayForCriminals = true;
        }

        _aiOpenWayForPolice = true;
        _aiOpenWayCurrentTimer = 5f;
        _aiPoliceUnitHeard = PlayerController.Instance.transform;
    }

    /// <summary>
    /// If already giving way, a roll of 0 to 39 (40 in 100) makes the driver switch off and run
    /// away on foot; otherwise the giving-way time is set to 3 seconds. If not, it starts giving
    /// way for 4 seconds, resetting the wait and a 0.5-second turn unless the car is speeding.
    /// </summary>
    public void _PoliceAction_CallEvent_Panic()
    {
        if (_criminal_isRunningFromPolice || !_hasDriver)
            return;

        if (_aiOpenWayForPolice)
        {
            float per = UnityEngine.Random.Range(0, 100);

            if (per < 40)
            {
                _EngineSetOff(false);
                _AI_VehicleGetOut(false, true);
            }
            else
                _aiOpenWayCurrentTimer = 3f;
            return;
        }

        if (!_aiOpenWayForPolice && !_criminal_isInHighSpeed)
        {
            _aiOpenWayCurrentWait = _aiOpenWayWaitTimer;
            _aiOpenWayTurnTimer = 0.5f;
        }
        _aiOpenWayForPolice = true;
        _aiOpenWayCurrentTimer = 4f;
        _aiPoliceUnitHeard = PlayerController.Instance.transform;
    }
    #endregion
}
