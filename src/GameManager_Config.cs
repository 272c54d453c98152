using UnityEngine;
using System.Collections.Generic;

public partial class GameManager : MonoBehaviour 
{
	//##################################
	private static GameManager instance;
	public static GameManager Instance
	{
		get{ return instance; }
	}
	
	//##################################
	[Header("TEST")]
	public bool _quickTest = false;//just for test each scene
	public _eGender _quickTestCharacter = _eGender.male;
	public _eVehiclePoliceType _quickTestVehiclePolice = _eVehiclePoliceType.copaSedan;
	public _eVehicleCivilianType _quickTestVehicleCivilian = _eVehicleCivilianType.civilian1_normalSedan;
	
	[Header("SETUPS")]
	public bool _realisticMode;
	public _eGameState _gameState = _eGameState.notStarted;
	public bool _canCreateMissions;
	public bool _isInTutorial;
	
	
	//##################################
	bool _newDay;
	/// <summary>
	/// An hour lower than this value means the clock wrapped past midnight, which advances the day.
	/// </summary>
	public float _lastSavedHour;//used to compare hour change	
	public _eDayWeather _weatherCurrent;
	[SerializeField] private float _weatherTimerChange;
	public bool _dayTimeRunning;
	
	//##################################
	public MapControlData[] _mapControlDatas;//_eSpawnPlaces len	
	
	
	
	//##################################
	//##################################
	public bool _loadCustomDataFromDB = true;
	/// <summary>
	/// Stays true until Start runs _MakeFirstConfigs. While it is true, _Game_OnSceneChanged does
	/// not schedule _Game_StartNORMAL.
	/// </summary>
	private bool _firstConfig = true;
	[SerializeField] private UserData _userData;
	public bool _playerIsNotTheFocus;//if is TRUE camera wont follow player, wont let player move, and will only player interacting, not yet working	
	
	//##################################
	[HideInInspector] public bool _createPlayerFromGameManager = true;
	
	/// <summary>
	/// Indexed by (int)_eGender, so the order must follow that enum.
	/// </summary>
	[SerializeField] private GameObject[] _prefabsPlayerController;
	/// <summary>
	/// Indexed by (int)_eVehiclePoliceType, so the order must follow that enum.
	/// </summary>
	[SerializeField] private GameObject[] _prefabsPoliceVehicles;
	/// <summary>
	/// Indexed by (int)_eVehicleCivilianType, so the order must follow that enum.
	/// </summary>
	[SerializeField] private GameObject[] _prefabsCivilianVehicles;
	
	/// <summary>
	/// Whenever a new police or civilian vehicle is created, the previous one is destroyed and this
	/// reference is replaced.
	/// </summary>
	public VehicleCarController _vehicleInUse;
	/// <summary>
	/// Must be assigned, because _Game_Play always calls _Vehicle_SetMarker, which dereferences it.
	/// </summary>
	public KGFMapIcon _vehicleMarker;
	
	public GameObject _fxGunShoot;	
	public GameObject _fxGunBullet;
	public GameObject _fxVehicleHit;
	/// <summary>
	/// Indexed by (int)_eHitType. Start instantiates every listed hit type once, so each one needs
	/// a prefab.
	/// </summary>
	public GameObject[] _fxHitTypes;

	public GameObject _evidenceGun;	
	public GameObject _evidenceDrugSack;	
	public GameObject _evidenceCocaine;
	public GameObject _evidenceWallet;
	
	
	/// <summary>
	/// The tutorial always instantiates element 0.
	/// </summary>
	public GameObject[] _cutScenes;//cutScenes
	
	
	
	
	
	
	
	
	
	
	
	//##################################	
	//##################################
	public _eDutyMode _dutyMode = _eDutyMode.offDuty;//current duty mode	
	/// <summary>
	/// Counts down by real seconds times _dutyShiftSpeedPass. Sleeping removes 60 per game hour, so
	/// 600 equals ten game hours.
	/// </summary>
	public float _dutyShiftTime;//time left until the shift is over (when its on duty, player must report his actions before next duty starts)
	
	public bool _dutyCheckingReport = false;//if player is now checking his report from last duty
	public bool _dutyWaitingEndReport = false;//if player is waiting for end report

	/// <summary>
	/// Holds whole hours, rounded in _Interact_SetSleepOn, and is zeroed after _Game_PassTime
	/// applies it.
	/// </summary>
	float _tempVarToPassTime = 0;//used to pass time when sleeping
	
	/// <summary>
	/// _Game_Play sets this to 0.5 seconds; it only counts down while positive.
	/// </summary>
	public float _inputsTimerLocked;//while above zero, in game inputs are ignored
	
	//##################################
	#region PLAYER INTERACTING WITH NPC	
	//##################################
	public bool _playerIsChattingWithNpc = false;//if player is chatting with NPC
	public NpcController _npcDataChatting;//NPC that the player is chatting with	
	public bool _playerIsTalkingSomething = false;//if player is speaking to npc (animation)	
	public bool _playerIsFriskingSomeone = false;//if player is frisking npc
	public bool _playerIsBreathalyzingSomeone = false;//if player is breathalyzing npc
	public VehicleCarController _carDataChatting;//vehicle of the NPC that the player is chatting with
	public bool _tempSendNpcOutWithHandsUp;//if NPC will get out of the vehicle with hands up
	public VehicleCarController _tempCarNpcGetsOut;//vehicle whose driver was asked to get out
		
	//##################################
	public string _tagPlayer = "Player";
	public string _tagProps = "prop";
	public string _tagNpc = "npc";
	public string _tagWaypointNpc = "waypointNpc";
	public string _tagVehicleBody = "vehicleBody";
	public string _tagVehicleNpc = "vehicleNpc";
	public string _tagTerrain = "terrain";
	public string _tagBuilding = "building";
	public string _tagVehiclePolice = "vehiclePolice";
	public string _tagLimbo = "limbo";
	public string _tagCarBarrier = "carBarrier";
	public string _tagSpawnSystem = "spawnSystem";
	public string _tagInteract = "interact";
	public string _tagAsphalt = "asphalt";
	public string _tagVehicleDriveable = "vehicleDriveable";
	public string _tagPropLight = "propLight";
	public string _tagParkPosition = "parkPosition";
	public string _tagVehicleParked = "vehicleParked";
	public string _tagSpawnVehicle = "spawnVehicle";
	public string _tagVehicleForTicket = "vehicleForTicket";
	public string _tagTicketPosition = "ticketPosition";
	public string _tagVehicleCutScene = "vehicleCutScene";
	public string _tagFadeText = "fadeText";
	public string _tagVehicleBack = "vehicleBack";
	public string _tagColliderForVehicle = "colliderForVehicle";
	public string _tagVehicleToSell = "vehicleToSell";
	public string _tagMarker = "marker";
	public string _tagCutScene = "cutScene";
	public string _tagEvidence = "evidence";
	public string _tagHouseInteract = "houseInteract";
	public string _tagVehicleCriminal = "vehicleCriminal";
	
	//##################################
	public int _layerNpcController = 8;//layer for npc characters
	public int _layerGround = 9;//layers to determine what is ground and wall
	public int _layerBuilding = 10;//layers to determine what is ground and wall
	public int _layerCriminal = 11;//layers to determine what is criminal
	public int _layerCantBeShot = 14;//layers to determine what is invisible to raycast if can be shooted
	
	//##################################
	[Space(20)]
	public bool _canPopulateCity = true;
	public float _dayCycleInRealTime = 1440;//how long will pass one day in game (in realtime seconds - default is 1440 secs = 24mins)
	/// <summary>
	/// Indexed by month minus one, so all 12 entries are needed. With an entry of 30, day 31 rolls
	/// over to day 1 of the next month; a 0 entry makes every new day start a new month.
	/// </summary>
	public int[] _monthlyMaxDays = new int[12];//max days per month
	public float _weatherTimeForChanging = 300; //when weather is not cleat, it will hold for this time, and start random again
	/// <summary>
	/// Compared with &lt;= against an integer draw of 0 to 99. A value of 30 gives 31%, 0 still
	/// gives 1%, and 100 or more always picks bad weather.
	/// </summary>
	public float _weatherChanceToRain = 30;//chance to rain or clear
	
	
	[Space(20)]
	public  float _dutyShiftSpeedPass = 1f;//how fast the shift will pass	
	public float _onDutyShiftTime = 600f;//shift can last max 10 hours (600 seconds in realtime - default is 10 mins)
	public float _offDutyShiftTime = 1440f;//how much they will wait until next shift (24 hours)
	
	
	[Space(20)]
	public float _energyRecover_whenSleeping = 17f;//when player wake up, how much energy he will gain
	public float _healthRecover_whenSleeping = 3f;//when player wake up, how much health he will gain
	/// <summary>
	/// Applied once per second. Sleeping multiplies it by whole hours instead, so 8 hours costs
	/// 0.64 hunger.
	/// </summary>
	public float _hungryNeedsDecreaseWithTime = -0.08f;//lowering every second
	public float _energyDecreaseWithTime = -0.05f;//lowering every second
	public float _stressDecreaseWithTime = -0.04f;//lowering every second	
	
	
	[Space(20)]
	public float _radiusToNpcLookForCriminal = 90f;//when player speak to suspect, it will detail and give direction where he is running
	
	[Space(20)]
	public float _fuelCost = 0.3f;//how much fuel will lose every second
	public float _fixVehicleCosts = 10.5f;//how much will cost for player to fix vehicle (calculate total damaged percent)
	public float _fixVehicleTowCost = 900f;
	public float _foodCost = 12;
	public float _foodHungerRecover = 40;
	public float _hospitalHealCost = 600;
	public float _hospitalHealRecover = 100;
	
	[Space(20)]
	public _eCityEvents _playerMobileCallTo = _eCityEvents.none;
	public float _goOutChanceWithMother = 50;//chance to player go out with someone
	public float _goOutCoolDownTimerWithMother = 120;//to can go out with same person again
	public float _goOutChanceWithBrother = 30;//chance to player go out with someone
	public float _goOutCoolDownTimerWithBrother = 130;//to can go out with same person again
	public float _goOutChanceWithGrandparents = 80;//chance to player go out with someone
	public float _goOutCoolDownTimerWithGrandparents = 300;//to can go out with same person again
	public float _goOutChanceWithFriends = 50;//chance to player go out with someone
	public float _goOutCoolDownTimerWithFriends = 200;//to can go out with same person again
	
	/// <summary>
	/// These count down only while playing with day time running and outside the tutorial.
	/// </summary>
	private float _goOutCdTimerMother;
	private float _goOutCdTimerBrother;
	private float _goOutCdTimerGrandparents;
	private float _goOutCdTimerFriends;
	
	#endregion
	//##################################
	#region PLAYER INTERACTING WITH OBJECTS
	//##################################
	public bool _playerIsRefuelingVehicle = false;//if player is now accessing refuel vehicle
	public VehicleCarController _vehicleRefuel;//vehicle to refuel
	public bool _vehicleBeenRefueled = false;
	
	public bool _playerIsFixingVehicle = false;//if player is now accessing fix vehicle
	public VehicleCarController _vehicleToFix;//vehicle to fix
	public bool _vehicleBeenFixing = false;
	
	public bool _playerIsCheckingParkedVehicles = false;//if player is checking a PARKED vehicle
	public VehicleParkedController _vehicleParkedToCheck;
	public bool _vehicleIsBeenTicketed = false;
	
	public bool _playerIsCheckingFoodCart = false;//if player is checking food cart
	public bool _playerIsEating = false;
	
	public bool _playerIsAtHospital = false;//if player is checking hospital healing	
	public bool _playerIsHealingAtHospital = false;
	
	public bool _playerIsAcessingPoliceVehicle = false;//when player is trying to change police vehicle options from the hud
	public VehicleCarController _policeVehicleForGui;
	
	public bool _playerIsAtPoliceStation = false;//if player is checking police station		
	
	public bool _playerIsUsingMobilePhone = false;//if player is using his phone (only available when OFF DUTY)	
	public bool _playerIsTryingToCallSomeone = false;//if player is calling someone
	
	public bool _playerIsUsingRadioDispatch = false;//if player is using his dispatch radio (only available when ON DUTY)	
	public bool _playerIsCallingOnRadio = false;//if player is calling someone on radio
	
	#endregion
	//##################################
	#region  PLAYER ATTACK SETUP
	//##################################
	[Space(20)][Header("ATTACK SETUP")]	
	public AttackData _weaponDataMelee;
	public AttackData _weaponDataGun;
	public AttackData _weaponDataShotgun;
	public AttackData _weaponDataSubmachine;
	public AttackData _weaponDataTaser;	
	#endregion
	
	//##################################
	#region VEHICLE CUSTOMIZE
	//##################################	
	[Space(20)][Header("VEHICLE CUSTOMIZE")]	
	public bool _playerWillCustomizeVehicle = false;//if player is customizing vehicle	
	#endregion
	
	//##################################
	#region DIFICULTYLEVEL - WARRANTS - SPICIAL TECHS
	//##################################
	[Space(20)][Header("OPTIONS: NPCS - VEHICLES - TRAFFIC ITEMS - WARRANT")]
	public bool _playerIsCheckingVehicle = false;//if player is approaching vehicle
	public GameObject[] _trafficItemsPrefab;
	/// <summary>
	/// Reset to 0 on every scene change.
	/// </summary>
	public int _trafficRadarsOnScene;
	public int _trafficConesOnScene;
	public int _trafficConesMax = 10;
	public int _trafficRadarsMax = 2;
	
	public bool _warrantIsAvailable = false;
	/// <summary>
	/// Each warrant timer counts down only while above 0, fires its transition once, and is then
	/// clamped to 0.
	/// </summary>
	public float _warrantCurrentTimeToMakeAvailable = 0;
	public float _warrantCurrentActiveTimer = 0;	
	public float _warrantTimeToMakeAvailable = 120;
	public float _warrantActiveTimer = 600;
	
	public bool _playerIsCheckingDoor = false;
	public InteractionType _doorInteracting;
	public bool _playerIsInteractingWithDoor;	
	#endregion
	
	public bool _playerIsAccessingOnlineStore = false;//player is looking to online store
	public bool _playerIsAccessingOnlineStore_houseItems = false;//player is looking to online store house items
	public List<EmailData> _emailsToReceive;
	
	
	//##################################
	#region VEHICLE STATS DATA
	//##################################
	
	public VehicleData[] _vehicleData_emergency;
	public VehicleData[] _vehicleData_civilian;	
	#endregion
	
	//##################################
	#region PLAYER BUYING VEHICLE
	//##################################
	public bool _playerIsCheckingVehicleToBuy = false;//if player is checking car
	public VehicleSellInteraction _vehicleToBuyInteraction;//vehicle to buy data
	public bool _playerBoughtVehicle = false;//after having checked new car and checking if bought

	#endregion
	//##################################
	#region PLAYER USING TAXI
	//##################################	
	public Transform[] _taxiDestinySpawns;//when player uses taxi, where he will show up at scene
	public Transform[] _taxiDestinySpawns_vehicles;//when player uses taxi, where he will show up at scene
	public _eCityDestinys _taxiDestiny = _eCityDestinys.none;//taxi destiny
	public float _taxiBaseCost = -20;
	#endregion
	
	//##################################
	#region  PLAYER: PROMOTION	
	//##################################
	[Space(20)][Header("PROMOTION")]
	public _ePlayerRanks _customizeRequiredRank = _ePlayerRanks.SeniorTrooper;//rank required to unlock customize vehicles	
	public int[] _ranksScoreRequirement;//exp needed to the next rank
	public int _rankMax = 15;
	#endregion
	
	//##################################
	[Space(20)]	
	public float _stressReplenish_nap= 10f;
	public float _stressReplenish_watchTv= 15f;
	public float _stressReplenish_takeShower= 5f;
	
	//##################################
	[Space(20)][Header("MAPS AND MISSIONS")]
	public bool _mapBig_playerChecking = false;//if player is checking his big screen map (GUI active)
	public bool _cityEventPresenting = false;//event happenning in the city
	public bool _cityEventInProgress = false;//event happenning in the city
	
	/// <summary>
	/// Must hold at least one texture, because the scene change picks an index from 0 to Length -
	/// 1.
	/// </summary>
	public Texture2D[] _loadPicturesToRandom;
	
	//##################################
	public InteractionHouse _houseInteractingObj;//if interacting with some furniture / obj
	
}
