/*
 * Runs the police game's mission flow as a single object that survives scene loads, and keeps the
 * daily report that scoring events feed. Each frame, Update checks input for cycling the current
 * mission, fails missions whose time is up, counts down to the next random dispatch call, checks
 * the lose-by-score threshold and, on a timer, points the map marker at a mission criminal.
 * Passive missions are spawned from prefab lists and finish when their counters reach their
 * targets. Direct missions go through two steps: _Mission_PrepareDirect picks an entry from the
 * list for the loaded map and plays its radio call, then accept or refuse settles it. Every award
 * or penalty goes through GameManager's score call and, for most of them, a report counter.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MissionManager : MonoBehaviour {
	/// <summary>
	/// Returns the single instance set in Awake; it stays null until the first MissionManager has
	/// woken.
	/// </summary>
	public static MissionManager Instance {
		get {
			return instance;
		}
	}
	private static MissionManager instance;
	
	/// <summary>
	/// Last mission ID handed out; Awake sets it to -1, so the first ID from _getNextMissionID is
	/// 0.
	/// </summary>
	private int _nextMissionID;
	
	/// <summary>
	/// Prefabs for parked vehicles that can get tickets; _MissionNeutral_CreateVehiclesForTicket
	/// takes them in turn and wraps back to the first.
	/// </summary>
	public GameObject[] _vehiclesForTickets;
	/// <summary>
	/// Filled from objects with the ticket-position tag each time ticket vehicles are created; the
	/// array index becomes each spawned vehicle's _uniqueID.
	/// </summary>
	[HideInInspector] public GameObject[] _vehiclesTicketsRandomPositions;
	/// <summary>
	/// Replaced with a new list on each creation pass, so it only holds vehicles from the latest
	/// pass.
	/// </summary>
	[HideInInspector] public List<GameObject> _vehiclesTicketsRandomCreated;
	
	/// <summary>
	/// Entries are looked up by casting an _eMissionID to int in _Mission_StartPassive, so this
	/// list's order must match those enum values.
	/// </summary>
	public List<MissionSeparator> _missionsPassives;
	
	/// <summary>
	/// One list per map scene; _Mission_PrepareDirect picks among them by the loaded level, and a
	/// level matching none of them leaves the temporary list empty.
	/// </summary>
	public List<MissionSeparator> _missionsDirectMapCenter;
	public List<MissionSeparator> _missionsDirectMapNorth;
	public List<MissionSeparator> _missionsDirectMapSouth;
	public List<MissionSeparator> _missionsDirectMapNorthwest;
	public List<MissionSeparator> _missionsDirectMapNortheast;
	public List<MissionSeparator> _missionsDirectMapEast;
	public List<MissionSeparator> _missionsDirectMapWest;
	
	/// <summary>
	/// _Handle_LoseCondition makes the player lose once the score drops strictly below this value.
	/// </summary>
	public float _scoreMaxNegative = -2000f;
	/// <summary>
	/// Charged once for every mission still running when _Mission_CloseAllMissions runs without
	/// forceDestroy.
	/// </summary>
	[SerializeField] private float _scorePenaultyIfLose = -50f;
	[SerializeField] private float _scorePenaultyIfKillSuspect = -50f;
	[SerializeField] private float _scorePenaultyIfAimGunWithoutReason = -100f;
	[SerializeField] private float _scorePenaultyIfArrestInnocent = -300f;
	[SerializeField] private float _scorePenaultyIfWrongShot = -500f;
	[SerializeField] private float _scorePenaultyPoliceAbuse = -100f;
	[SerializeField] private float _scorePenaultyLetDrunkDriverGo = -100f;
	[SerializeField] private float _scorePenaultyLetCriminalGo = -200f;
	[SerializeField] private float _scorePenaultyAbandonedInjuredOnStreet = -200f;
	[SerializeField] private float _scorePenaultyBreakDoor = -20f;
	[SerializeField] private float _scorePenaultyTooMuchTimeOffDuty = -500f;
	[SerializeField] private float _scorePenaultyTowOwnVehicle = -100f;
	[SerializeField] private float _scorePenaultyRevive = -200f;
	
	/// <summary>
	/// Given when the arrest used radio dispatch; the larger value below is the default when it did
	/// not.
	/// </summary>
	[SerializeField] private float _scoreGoodIfArrestBandit = 50f;
	[SerializeField] private float _scoreGoodIfArrestBanditAndTransported = 100f;
	[SerializeField] private float _scoreGoodIfFoundIllegalObj = 30f;
	[SerializeField] private float _scoreGoodIfFoundProblemsInVehicle = 40f;
	[SerializeField] private float _scoreGoodRescuedPerson = 30f;
	[SerializeField] private float _scoreGoodTowedVehicle = 30f;
	[SerializeField] private float _scoreGoodCollectedEvidence = 30f;
	
	
	
	/// <summary>
	/// Both ticket checks use these two values: the good one for a correct ticket and the bad one
	/// for a wrong ticket.
	/// </summary>
	public float _ticketGoodScore = 50f;
	public float _ticketBadScore = -50f;

	
	public string _victimName = "VICTIM_";
	public string _criminalName = "CRIMINAL_";
	public string _npcCuriousName = "CURIOUS_";
	
	/// <summary>
	/// One shared radio voice player; setting a new clip and playing it replaces whatever it was
	/// saying.
	/// </summary>
	public AudioObjConfig _audioRadioCentral;
	public GameObject[] _npcsVictimsPrefabs;
	public GameObject[] _npcsCriminalsPrefabs;
	public GameObject[] _itemsPrefabs;
	
	/// <summary>
	/// Bounds in seconds for the wait between random direct missions, drawn with the float
	/// Random.Range, so both ends can come up.
	/// </summary>
	public float _missionsRandom_timeBetweenEach_min = 60f;
	public float _missionsRandom_timeBetweenEach_max = 300f;
	/// <summary>
	/// Counts down only while above zero, so random direct missions never start until
	/// _Mission_PrepareSceneForMissions has set it.
	/// </summary>
	public float _missionsRandom_currentStartTimer;
	
	public Transform _missionPoliceStationArrested;
	
	/// <summary>
	/// Moved to the target position and switched on together with _missionMarkerIcon;
	/// _Mission_DisableMarker turns both off.
	/// </summary>
	public Transform _missionDirTarget;
	public Vector3 _missionMarkerExtraPlayerPos;
	public KGFMapIcon _missionMarkerIcon;
	
	/// <summary>
	/// Base period in seconds between radio updates; each reset adds an integer offset drawn at
	/// random.
	/// </summary>
	public float _radioUpdates_frequency = 180f;
	public float _radioUpdates_timer;
	/// <summary>
	/// Set when the radio timer expires and cleared once a criminal target is found, so the radio
	/// inform plays at most once for each expiry.
	/// </summary>
	private bool _radioUpdates_called;
	
	/// <summary>
	/// Holds the direct mission ID offered by the last prepare call until it is refused; accepting
	/// leaves it set so the start log can print it.
	/// </summary>
	public _eMissionID _missionDirect_ID;
	/// <summary>
	/// Points to one of the per-map lists, not to a copy; _Mission_StartDirect reads it together
	/// with _missionDirect_choosen, so a prepare call has to come before the start.
	/// </summary>
	public List<MissionSeparator> _missionDirect_TempList;
	public int _missionDirect_choosen;
	public bool _missionWaitingAcceptance;
	
	
	/// <summary>
	/// Daily counters; _Report_Reset replaces the object, and the penalty, award and finish methods
	/// add to it.
	/// </summary>
	public ReportData _reportDaily;

	
	/// <summary>
	/// Both scene events run the same handler, which picks the next current mission again and
	/// refreshes the marker for the scene now loaded.
	/// </summary>
	void OnEnable(){
		GameManager._OnSceneWillChange += _OnSceneCheck;
		GameManager._OnSceneChanged += _OnSceneCheck;
	}
	/// <summary>
	/// Removes the handlers, so an instance that is disabled or destroyed, such as a duplicate
	/// removed in Awake, no longer gets scene events.
	/// </summary>
	void OnDisable(){
		GameManager._OnSceneWillChange -= _OnSceneCheck;
		GameManager._OnSceneChanged -= _OnSceneCheck;
	}
	/// <summary>
	/// Singleton setup: a second copy destroys its own GameObject and returns before it can replace
	/// the instance or reset the ID counter.
	/// </summary>
	void Awake () {
		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		
		instance = this;
		
		// Keeps the manager and its mission lists alive across scene changes.
		DontDestroyOnLoad(gameObject);
		
		_nextMissionID = -1;
		
		// Hides the marker from the start so nothing points anywhere before a mission exists.
		_Mission_DisableMarker();
		
	} //END Awake
	void Start() {
		
		// The integer Random.Range excludes its upper end, so the offset is -20 to 29; with the
		// default 180 the first update comes after 160 to 209 seconds.
		_radioUpdates_timer = (_radioUpdates_frequency + UnityEngine.Random.Range(-20, 30));
		
		
		
		_Report_Reset();
		
		
		// In quick-test mode the scene is set up for missions at once; otherwise setup waits for
		// an external call to _Mission_PrepareSceneForMissions.
		if (GameManager.Instance._quickTest){
			_Mission_PrepareSceneForMissions();
		} //END IF
		
	} //END Start
	/// <summary>
	/// Runs every frame; most handlers do nothing unless the game state is playing.
	/// </summary>
	void Update(){
		
		_Handle_Inputs();
		
		_Handle_MissionsDeadlines();
		
		_Handle_MissionsRandomDirects();
		
		_Handle_LoseCondition();
		
		_Handle_RadioUpdate();
		
		
		
	} //END Update
	/// <summary>
	/// Cycles the current mission on the change input, but only when there is more than one mission
	/// to cycle through.
	/// </summary>
	private void _Handle_Inputs(){
		
		if (GameManager.Instance._gameState != _eGameState.playing) return;
		
		
		if (InputsManager.Instance._missionChange && GameManager.Instance._Mission_GetList.Count > 1){
			_Mission_GetNextCurrent();
		} //END IF
		
	} //END _Handle_Inputs
	
	/// <summary>
	/// Fails every mission whose time left is zero or less, sending it to the passive or direct
	/// finish routine by type; the check pauses while a city event is being presented.
	/// </summary>
	private void _Handle_MissionsDeadlines(){
		
		if (GameManager.Instance._gameState != _eGameState.playing) return;
		
		if (GameManager.Instance._cityEventPresenting) return;
		
		
		for (int i=0; i < GameManager.Instance._Mission_GetList.Count; ++i) {
			MissionBehavior mission = GameManager.Instance._Mission_GetList[i];
			float timeLeft = GameManager.Instance._Mission_GetTimeLeft(i);
			
			// Zero counts as expired, so a mission with no time left fails on the same frame it
			// reaches zero.
			if ((timeLeft <= 0)){
				
				if (mission._missionData._missionType == _eMissionType.passive){
					_Mission_FinishPassive(false, mission._missionData);
				} else {
					_Mission_FinishDirect(false, mission);
				} //END IF
				
			} //END IF
			
			
		} //END FOR
		
		
	} //END _Handle_MissionsDeadlines
	/// <summary>
	/// Counts down to the next random direct mission; any of the guards below (off duty, busy with
	/// an activity, a city event, player dead) freezes the countdown for that frame instead of
	/// resetting it.
	/// </summary>
	private void _Handle_MissionsRandomDirects(){
		
		if (GameManager.Instance._gameState != _eGameState.playing) return;
		
		if (GameManager.Instance._dutyMode != _eDutyMode.onDuty) return;
		
		if (GameManager.Instance._playerIsChattingWithNpc) return;
		
		if (GameManager.Instance._playerIsRefuelingVehicle) return;
		
		if (GameManager.Instance._playerIsFixingVehicle) return;
		
		if (GameManager.Instance._playerIsCheckingParkedVehicles) return;
		
		if (GameManager.Instance._playerIsCheckingFoodCart) return;
		
		if (GameManager.Instance._playerIsAtHospital) return;
		
		if (GameManager.Instance._playerIsAtPoliceStation) return;
		
		if (GameManager.Instance._playerIsUsingMobilePhone) return;
		
		if (GameManager.Instance._playerIsTryingToCallSomeone) return;
		
		if (GameManager.Instance._playerIsUsingRadioDispatch) return;
		
		if (GameManager.Instance._playerIsCallingOnRadio) return;
		
		if (GameManager.Instance._playerIsCheckingVehicle) return;
		
		if (GameManager.Instance._playerIsCheckingDoor) return;
		
		if (GameManager.Instance._playerIsCheckingVehicleToBuy) return;
		
		if (GameManager.Instance._playerBoughtVehicle) return;
		
		if (GameManager.Instance._playerWillCustomizeVehicle) return;
		
		if (GameManager.Instance._cityEventPresenting) return;
		
		if (GameManager.Instance._cityEventInProgress) return;
		
		if (GameManager.Instance._cityEventInProgress) return;
		
		if (GameManager.Instance._isPlayerDead) return;
		
		// A timer at or below zero means no countdown is running; only the setup method or the
		// reset below starts it again.
		if (_missionsRandom_currentStartTimer > 0F){
			
			_missionsRandom_currentStartTimer -= Time.deltaTime;
			
			if (_missionsRandom_currentStartTimer <= 0F){
				
				SystemManager._SaveLog(name, "Starting random direct mission...");
				
				// The timer resets before the mission cap is checked, so when the cap is reached
				// this cycle is skipped and the next try waits a whole new interval.
				_missionsRandom_currentStartTimer = UnityEngine.Random.Range(_missionsRandom_timeBetweenEach_min, _missionsRandom_timeBetweenEach_max);
				
				// Realistic mode allows up to three running missions before a new call is refused;
				// other modes allow two. Example: with two running in normal mode, the return
				// below skips the call.
				if (GameManager.Instance._realisticMode){
					
					if (GameManager.Instance._Mission_GetList.Count >= 3) return;
					
				} else {
					
					if (GameManager.Instance._Mission_GetList.Count >= 2) return;
					
				}
				
				// Passing none makes the prepare step pick an entry at random from the loaded
				// map's list.
				_Mission_PrepareDirect(_eMissionID.none);
				
			} //END IF
			
		} //END IF
		
		
		
	} //END _Handle_MissionsRandomDirects
	
	
	
	
	
	/// <summary>
	/// Checks the score against _scoreMaxNegative every frame while playing; with the default
	/// -2000, a score of -2000 does not lose and -2001 does.
	/// </summary>
	private void _Handle_LoseCondition(){
		
		if (GameManager.Instance._gameState != _eGameState.playing) return;
		
		if (GameManager.Instance._getUserData_score < _scoreMaxNegative){
			GameManager.Instance._Player_LOSEByScore();
		} //END IF
		
	} //END _Handle_LoseCondition
	
	/// <summary>
	/// Counts the radio timer down while on duty and outside city event presentation; when it
	/// expires it sets the called flag and retargets the marker.
	/// </summary>
	private void _Handle_RadioUpdate(){
		
		if (GameManager.Instance._gameState != _eGameState.playing) return;
		
		if (GameManager.Instance._dutyMode != _eDutyMode.onDuty) return;
		
		if (GameManager.Instance._cityEventPresenting) return;
		
		
		if (GameManager.Instance._Mission_GetList.Count >= 0){
		
			_radioUpdates_timer -= Time.deltaTime;
			
		
			if (_radioUpdates_timer <= 0F){
				
				_radioUpdates_called = true;
				
				// Reset with an integer offset of -10 to 29, so with the default 180 the next
				// update comes after 170 to 209 seconds.
				_radioUpdates_timer = (_radioUpdates_frequency + UnityEngine.Random.Range(-10, 30));
				
				_Mission_SetMarkerToNearestCriminal();
				
			} //END IF
			
		} //END IF
		
		
	} //END _Handle_RadioUpdate
	
	
	
	
	/// <summary>
	/// Handler for both scene events.
	/// </summary>
	private void _OnSceneCheck(){
		
		_Mission_GetNextCurrent();
		
	} //END OnSceneCheck
	/// <summary>
	/// Sets up a newly loaded scene: fresh ticket vehicles, a passive mission if none is running
	/// and the player is on duty, and a new random-mission countdown.
	/// </summary>
	public void _Mission_PrepareSceneForMissions(){
		
		SystemManager._SaveLog(name, "Preparing missions for new scene loaded");
		
		// Runs first so the ticket vehicles exist before any passive ticket mission depends on
		// them.
		_MissionNeutral_CreateVehiclesForTicket();
		
		bool hasPassiveMission = false;
		
		// Stops at the first passive mission found; one is enough to skip creating another.
		for (int i=0; i < GameManager.Instance._Mission_GetList.Count; ++i) {
			if (GameManager.Instance._Mission_GetList[i]._missionData._missionType == _eMissionType.passive){
				hasPassiveMission = true;
				break;
			}
		} //END FOR
		
		if (!hasPassiveMission){
			
			if (GameManager.Instance._dutyMode == _eDutyMode.onDuty){
				
				// Invoked by name with a two-second delay, so renaming _Mission_StartRandomPassive
				// would silently stop the call.
				Invoke("_Mission_StartRandomPassive", 2F);
				
			} //END SE ON DUTY
			
		} //END IF
		
		
		// Starts the countdown here; until this runs, _Handle_MissionsRandomDirects does nothing
		// because the timer stays at zero.
		_missionsRandom_currentStartTimer = UnityEngine.Random.Range(_missionsRandom_timeBetweenEach_min, _missionsRandom_timeBetweenEach_max);
		
	} //END _Mission_PrepareSceneForMissions
	
	/// <summary>
	/// Advances GameManager's current mission and shows the marker at that mission's marker only
	/// when it has one and its scene is the loaded level; in every other case the marker stays
	/// hidden.
	/// </summary>
	public void _Mission_GetNextCurrent(){
		
		_Mission_DisableMarker();
		
		// The marker is turned off before this step, so a mission without a valid marker never
		// keeps the previous one.
		GameManager.Instance._Mission_SetNextCurrent();
		
		
		if (GameManager.Instance._Mission_GetCurrent != -1){
			
			MissionData mission = GameManager.Instance._Mission_GetActive;
			// A mission set in another scene keeps its marker reference, but no marker is shown
			// until that scene is loaded.
			if ((mission._missionMarker != null) && (mission._sceneToHappen == Application.loadedLevel)){
				_Mission_SetMarkerDestiny(mission._missionMarker);
			} else {
				_Mission_DisableMarker();
			} //END IF
			
		} else {
			
			_Mission_DisableMarker();
			
		} //END IF
		
		
	} //END _Mission_GetNextCurrent
	
	
	/// <summary>
	/// Destroys vehicles left over from an earlier pass, then may spawn a ticket vehicle at each
	/// position tagged for the loaded scene, cycling through the prefabs in order.
	/// </summary>
	public void _MissionNeutral_CreateVehiclesForTicket(){
		
		// A new list is made on every call, so earlier references to the old list are no longer
		// updated.
		_vehiclesTicketsRandomCreated = new List<GameObject>();
		
		//Destruo os carros das tickets que porventura possam ter ficado presos...
		GameObject[] ticketsPassivesPrevious = GameObject.FindGameObjectsWithTag(GameManager.Instance._tagVehicleForTicket);
		for (int i=0; i < ticketsPassivesPrevious.Length; ++i){
			Destroy(ticketsPassivesPrevious[i]);
		} //END FOR
		
		
		// Positions are found by tag each time; each one needs a SceneToValid component, which
		// decides whether it belongs to the loaded level.
		_vehiclesTicketsRandomPositions = GameObject.FindGameObjectsWithTag(GameManager.Instance._tagTicketPosition);
		
		Debug.Log("CRIANDO RANDOM VEHICLES");
		
		int vehiclePrefabNr = 0;
		for (int i=0; i < _vehiclesTicketsRandomPositions.Length; ++i){
			SceneToValid position = _vehiclesTicketsRandomPositions[i].GetComponent<SceneToValid>();
			
			// Positions tagged for other scenes are skipped, yet still take up their index, so
			// spawned vehicle IDs can have gaps.
			if (Application.loadedLevel == (int)position._sceneToValid){
			
				// The integer Random.Range returns 1 through 9 here, and values 5 through 9 pass
				// the test below, so five of the nine outcomes spawn a vehicle.
				float rand = UnityEngine.Random.Range(1, 10);
				if (rand >= 5){ //50% de chance de criar um carro para ser ticketado...
					
					Transform goPos = _vehiclesTicketsRandomPositions[i].transform;
					// The prefab index only moves forward when a vehicle is actually spawned, so
					// prefabs are used in order whichever positions are skipped.
					GameObject newVehicle = (GameObject)Instantiate(_vehiclesForTickets[vehiclePrefabNr],
									goPos.position,	goPos.rotation);
									
					newVehicle.tag = GameManager.Instance._tagVehicleForTicket;
					
					VehicleParkedController vehicleScript = newVehicle.GetComponent<VehicleParkedController>();
					// The position's array index becomes the vehicle ID, so IDs stay the same
					// across passes for the same scene layout.
					vehicleScript._uniqueID = i;
					
					_vehiclesTicketsRandomCreated.Add(newVehicle);
					
					++vehiclePrefabNr;
					if (vehiclePrefabNr >= _vehiclesForTickets.Length) vehiclePrefabNr = 0;
				
				}
				
			} //END if
		} //END FOR
		
		SystemManager._SaveLog(name, "Random vehicles for neutral missions, created!");
		
	} //END _MissionNeutral_CreateVehiclesForTicket
	
	
	
	/// <summary>
	/// With forceDestroy, missions are cleared with no penalty; without it, each running mission
	/// costs _scorePenaultyIfLose. Example: three running missions at -50 each give -150 and the
	/// canceled-missions message.
	/// </summary>
	public void _Mission_CloseAllMissions(bool forceDestroy){
		
		if (forceDestroy){
			
			AudioManager.Instance._StopMusic();
			_Mission_DisableMarker();
			GameManager.Instance._Mission_RemoveAll();
			return;
			
		} else {
			
			// The penalty is totaled before RemoveAll, while the list still holds every running
			// mission.
			List<MissionBehavior> currentMissionsRunning = GameManager.Instance._Mission_GetList;
			
			float totalPenaulty = 0F;
			foreach (MissionBehavior itemMission in currentMissionsRunning) {
				totalPenaulty += _scorePenaultyIfLose;
			} //END FOREACH
			
			GameManager.Instance._Mission_RemoveAll();
			
			
			// With no missions running the total stays zero, so neither the message nor a score
			// change appears.
			if (totalPenaulty != 0F){
				GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.thereAreMissionsCanceled);
				GameManager.Instance._Player_ChangeScore(totalPenaulty);
			} //END IF
			
			
			

			AudioManager.Instance._StopMusic();
			_Mission_DisableMarker();
			
		} //END IF
		
		SystemManager._SaveLog(name, "All missions closed");
		
	} //END _Mission_CloseAllMissions
	
	
	
	
	/// <summary>
	/// Each penalty method shows its message with the score text from entry 30 of the texts list
	/// followed by the value, which already has its minus sign, then applies the value and counts
	/// one report entry of its type.
	/// </summary>
	public void _Mission_Penaulty_GunAimToInocent(){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youCannotAimGunWithoutReason, " (" + TextsManager._textsList[30] + ": " + _scorePenaultyIfAimGunWithoutReason.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scorePenaultyIfAimGunWithoutReason);
		_Report_UpdateData(_eReportDataType._badActions_gunAimToInnocent);
	} //END _Mission_Penaulty_GunAimToInocent
	public void _Mission_Penaulty_ArrestInocent(){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youArrestedAnInnocentPerson, " (" + TextsManager._textsList[30] + ": " + _scorePenaultyIfArrestInnocent.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scorePenaultyIfArrestInnocent);
		_Report_UpdateData(_eReportDataType._badActions_arrestInnocent);
	} //END _Mission_Penaulty_ArrestInocent
	public void _Mission_Penaulty_WrongShot(){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.beSureWhyYouAreShooting, " (" + TextsManager._textsList[30] + ": " + _scorePenaultyIfWrongShot.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scorePenaultyIfWrongShot);
		_Report_UpdateData(_eReportDataType._badActions_shotToInnocents);
	} //END _Mission_Penaulty_WrongShot
	
	public void _Mission_Penaulty_PoliceAbuse(){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.thisIsAbuseOfAuthority, " (" + TextsManager._textsList[30] + ": " + _scorePenaultyPoliceAbuse.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scorePenaultyPoliceAbuse);
		_Report_UpdateData(_eReportDataType._badActions_policeAbuse);
	} //END _Mission_Penaulty_PoliceAbuse
	
	public void _Mission_Penaulty_LetDrunkDriverGoAway(){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youLetSomeoneConsideredDrunkToDrive, " (" + TextsManager._textsList[30] + ": " + _scorePenaultyLetDrunkDriverGo.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scorePenaultyLetDrunkDriverGo);
		_Report_UpdateData(_eReportDataType._badActions_letDrunkDriverGoAway);
	} //END _Mission_Penaulty_LetDrunkDriverGoAway
	
	public void _Mission_Penaulty_LetCriminalGoAway(){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youLetCriminalGoAway, " (" + TextsManager._textsList[30] + ": " + _scorePenaultyLetCriminalGo.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scorePenaultyLetCriminalGo);
		_Report_UpdateData(_eReportDataType._badActions_letCriminalGoAway);
	} //END _Mission_Penaulty_LetCriminalGoAway
	
	public void _Mission_Penaulty_AbandonedInjuredPerson(){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youAbandonedSomeoneInjured, " (" + TextsManager._textsList[30] + ": " + _scorePenaultyAbandonedInjuredOnStreet.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scorePenaultyAbandonedInjuredOnStreet);
		_Report_UpdateData(_eReportDataType._badActions_abandonedInjuredPerson);
	} //END _Mission_Penaulty_AbandonedInjuredPerson
	
	public void _Mission_Penaulty_BreakBuildingDoor(){
		// Shows only the score text with no message of its own, and counts a report entry like the
		// others.
		GameManager.Instance._Game_ShowGenericMsgOnScreen(" (" + TextsManager._textsList[30] + ": " + _scorePenaultyBreakDoor.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scorePenaultyBreakDoor);
		_Report_UpdateData(_eReportDataType._badActions_breakBuildingDoor);
	} //END _Mission_Penaulty_BreakBuildingDoor
	
	/// <summary>
	/// Applies the penalty and message but adds no report entry, unlike the other penalties.
	/// </summary>
	public void _Mission_Penaulty_TooMuchTimeOffDuty(){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youHaveSpentTooMuchTimeRestingOffDuty, " (" + TextsManager._textsList[30] + ": " + _scorePenaultyTooMuchTimeOffDuty.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scorePenaultyTooMuchTimeOffDuty);
	} //END _Mission_Penaulty_TooMuchTimeOffDuty
	
	public void _Mission_Penaulty_TowOwnVehicle(){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youShouldBeMoreCareful, " (" + TextsManager._textsList[30] + ": " + _scorePenaultyTowOwnVehicle.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scorePenaultyTowOwnVehicle);
		_Report_UpdateData(_eReportDataType._badActions_towOwnVehicle);
	} //END _Mission_Penaulty_TowOwnVehicle
	
	/// <summary>
	/// Counted as a bad action in the report, with the healed message.
	/// </summary>
	public void _Mission_Penaulty_Revive(){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youAreNowHealed, " (" + TextsManager._textsList[30] + ": " + _scorePenaultyRevive.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scorePenaultyRevive);
		_Report_UpdateData(_eReportDataType._badActions_revives);
	} //END _Mission_Penaulty_Revive
	
	
	
	
	/// <summary>
	/// The caller chooses which message names the object found; the score is the same for any
	/// object.
	/// </summary>
	public void _Mission_GoodScore_FoundIllegalObj(_eHudHelpMsgs objFound){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(objFound, " (" + TextsManager._textsList[30] + ": +" + _scoreGoodIfFoundIllegalObj.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scoreGoodIfFoundIllegalObj);
		_Report_UpdateData(_eReportDataType._goodActions_foundIllegalObj);
	} //END _Mission_GoodScore_FoundIllegalObj
	
	/// <summary>
	/// The transported arrest gives more by default; using radio dispatch lowers it to
	/// _scoreGoodIfArrestBandit, 50 instead of 100 with the defaults.
	/// </summary>
	public void _Mission_GoodScore_ArrestCriminal(bool usedRadioDispatch){
		
		float score = _scoreGoodIfArrestBanditAndTransported;
		if (usedRadioDispatch){
			score = _scoreGoodIfArrestBandit;
		} //END IF
		
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.goodWorkOneLessOnStreets, " (" + TextsManager._textsList[30] + ": +" + score.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(score);
		_Report_UpdateData(_eReportDataType._goodActions_arrestCriminal);
	} //END _Mission_GoodScore_ArrestCriminal
	
	public void _Mission_GoodScore_VehicleChecked(){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.foundProblemsOnVehicle, " (" + TextsManager._textsList[30] + ": +" + _scoreGoodIfFoundProblemsInVehicle.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scoreGoodIfFoundProblemsInVehicle);
		_Report_UpdateData(_eReportDataType._goodActions_vehicleChecked);
	} //END _Mission_GoodScore_VehicleChecked
	
	/// <summary>
	/// The score is multiplied by the count, for example 3 people at 30 each give 90, while the
	/// report counts one rescue event whatever the count.
	/// </summary>
	public void _Mission_GoodScore_RescuedPeople(int qtyPeopleRescued){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.theAmbulanceRescuedAllInjuredPersonNearBy, " (" + TextsManager._textsList[30] + ": +" + _scoreGoodRescuedPerson.ToString() + " x" + qtyPeopleRescued.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scoreGoodRescuedPerson * qtyPeopleRescued);
		_Report_UpdateData(_eReportDataType._goodActions_rescuedPeople);
	} //END _Mission_GoodScore_RescuedPeople
	
	/// <summary>
	/// Works like the rescue award: score per vehicle times the count, and one report entry.
	/// </summary>
	public void _Mission_GoodScore_VehiclesTowed(int qty){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.allVehiclesNearByWereTowed, " (" + TextsManager._textsList[30] + ": +" + _scoreGoodTowedVehicle.ToString() + " x" + qty.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scoreGoodTowedVehicle * qty);
		_Report_UpdateData(_eReportDataType._goodActions_vehiclesTowed);
	} //END _Mission_GoodScore_VehiclesTowed
	
	/// <summary>
	/// Also called on every speed check applied, so each speed check gives the ticket award.
	/// </summary>
	public void _Mission_GoodScore_TicketForVehicle(){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youMadeCorrectTicket, " (" + TextsManager._textsList[30] + ": +" + _ticketGoodScore.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_ticketGoodScore);
		_Report_UpdateData(_eReportDataType._goodActions_ticketForVehicle);
	} //END _Mission_GoodScore_TicketForVehicle
	
	public void _Mission_GoodScore_CollectedEvidence(){
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.evidence, " (" + TextsManager._textsList[30] + ": +" + _scoreGoodCollectedEvidence.ToString() + ")");
		GameManager.Instance._Player_ChangeScore(_scoreGoodCollectedEvidence);
		_Report_UpdateData(_eReportDataType._goodActions_collectedEvidence);
	} //END _Mission_GoodScore_CollectedEvidence
	
	
	
	/// <summary>
	/// Picks a random victim prefab (the integer Random.Range excludes the array length) and spawns
	/// it at the world origin; the caller places it.
	/// </summary>
	public GameObject _Mission_CreateVictim(){
		
		int randVictim = UnityEngine.Random.Range(0, _npcsVictimsPrefabs.Length);
		GameObject newVictim = (GameObject)Instantiate(_npcsVictimsPrefabs[randVictim], Vector3.zero, Quaternion.identity);
		return newVictim;
		
	} //END _Mission_CreateVictim
	
	/// <summary>
	/// Draws from the victim prefab array, the same pool as _Mission_CreateVictim.
	/// </summary>
	public GameObject _Mission_CreateCuriousNpc(){
		
		int rand = UnityEngine.Random.Range(0, _npcsVictimsPrefabs.Length);
		GameObject newNpc = (GameObject)Instantiate(_npcsVictimsPrefabs[rand], Vector3.zero, Quaternion.identity);
		return newNpc;
		
	} //END _Mission_CreateCuriousNpc
	
	/// <summary>
	/// Same as the victim spawn, drawing from the criminal prefab array.
	/// </summary>
	public GameObject _Mission_CreateCriminal(){
		
		int randCriminal = UnityEngine.Random.Range(0, _npcsCriminalsPrefabs.Length);
		GameObject newCriminal = (GameObject)Instantiate(_npcsCriminalsPrefabs[randCriminal], Vector3.zero, Quaternion.identity);
		return newCriminal;
		
	} //END _Mission_CreateCriminal
	
	
	
	
	
	
	
	/// <summary>
	/// Reading this property changes state: every read hands out a new ID, so it has to be read
	/// exactly once for each mission.
	/// </summary>
	private int _getNextMissionID {
		get {
			++_nextMissionID;
			return _nextMissionID;
		} //END get
	} //END _getNextMissionID
	
	
	
	/// <summary>
	/// Casts the mission ID to an index into AudioManager's radio voices, so that array has to
	/// follow the _eMissionID order.
	/// </summary>
	public void _Audio_PlayRadioMission(_eMissionID mission){
		_audioRadioCentral._audioClip = AudioManager.Instance._radioVoices[(int)mission];
		_audioRadioCentral._Play();
	} //END _Audio_PlayRadioMission
	
	public void _Audio_PlayRadioInform(int nr){
		_audioRadioCentral._audioClip = AudioManager.Instance._radioVoicesInforms[nr];
		_audioRadioCentral._Play();
	} //END _Audio_PlayRadioInform
	
	/// <summary>
	/// Plays inform clip 1 and shows the matching police subtitle; _Mission_DirectACCEPT calls it
	/// by name five seconds after accepting.
	/// </summary>
	public void _Audio_PlayRadioAcceptMission(){
		_audioRadioCentral._audioClip = AudioManager.Instance._radioVoicesInforms[1];
		_audioRadioCentral._Play();
		
		GameManager.Instance._Game_ShowSubtitleText(TextsManager._policeTexts[44]);
	} //END _Audio_PlayRadioAcceptMission
	
	
	
	/// <summary>
	/// Copies the target position once; the marker does not follow the object if it moves later.
	/// </summary>
	public void _Mission_SetMarkerDestiny(Transform objToTarget){
		_missionDirTarget.position = objToTarget.position;
		_missionDirTarget.gameObject.SetActive(true);
		_missionMarkerIcon.SetVisibility(true);
	} //END _Mission_SetMarkerDestiny
	
	/// <summary>
	/// Despite the name, no distances are compared: it takes the first NPC with the mission
	/// criminal flag found more than 8 units from the player, in the order FindGameObjectsWithTag
	/// returns them.
	/// </summary>
	public void _Mission_SetMarkerToNearestCriminal(){
		
		Transform itemToCheck = null;
		
		if (GameManager.Instance._Mission_GetList.Count > 0){
			
			GameObject[] npcsFound = GameObject.FindGameObjectsWithTag(GameManager.Instance._tagNpc);
			
			for (int i=0; i < npcsFound.Length; ++i) {
				
				NpcController npcScript = npcsFound[i].GetComponent<NpcController>();
				
				// Every NPC with the tag needs an NpcController, since its flag is read with no
				// null check.
				if (npcScript._missionCriminal){
					
					float dist = Vector3.Distance(PlayerController.Instance.transform.position, npcScript.transform.position);
					// Criminals within 8 units are skipped, so the marker is not put on someone
					// the player is already next to.
					if (dist > 8F){
						itemToCheck = npcsFound[i].transform;
						
						// The inform clip and text only play when the radio timer set the flag;
						// the flag is cleared once a target is found, so calls from elsewhere stay
						// quiet.
						if (_radioUpdates_called){
							_Audio_PlayRadioInform(0);
							GameManager.Instance._Game_ShowGenericMsgOnScreen(TextsManager._policeTexts[45]);
						} //END IF
						_radioUpdates_called = false;
						
						break;
					} //END IF
					
				} //END IF
				
			} //END FOR
			
		} //END IF
		
		
		// With no target found the marker keeps its previous state and the called flag stays set
		// for the next attempt.
		if (itemToCheck == null) return;
		
		
		
		_missionDirTarget.position = itemToCheck.position;
		_missionDirTarget.gameObject.SetActive(true);
		_missionMarkerIcon.SetVisibility(true);
		
		SystemManager._SaveLog(name, "MISSION MARKER set TO CRIMINAL");
		
		
	} //END _Mission_SetMarkerToNearestCriminal
	
	
	public void _Mission_DisableMarker(){
		_missionDirTarget.gameObject.SetActive(false);
		_missionMarkerIcon.SetVisibility(false);
	} //END _Mission_DisableMarker
	
	
	
	/// <summary>
	/// Picks a random passive mission type and a random variation of it, gives it the next mission
	/// ID, registers it with GameManager and refreshes the current mission.
	/// </summary>
	private void _Mission_StartRandomPassive () {
		
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youHaveNewMission);
		
		
		// Both picks use the integer Random.Range, whose upper end is excluded, so every index
		// stays within its list or array.
		int mainMissionPrefab = UnityEngine.Random.Range(0, _missionsPassives.Count);
		int variationPrefab = UnityEngine.Random.Range(0, _missionsPassives[mainMissionPrefab]._missionsVariationsPrefab.Length);
		GameObject missionNew = (GameObject)Instantiate(_missionsPassives[mainMissionPrefab]._missionsVariationsPrefab[variationPrefab],	Vector3.zero,	Quaternion.identity);
		
		MissionBehavior missionBehav = missionNew.GetComponent<MissionBehavior>();
		// The mission is prepared with its ID before GameManager registers it, so it has its ID
		// once it joins the list.
		missionBehav._PrepareMission(_getNextMissionID);
		
		GameManager.Instance._Mission_AddNew(missionBehav);
		
		_Mission_GetNextCurrent();
		
		SystemManager._SaveLog(name, "Passive mission created");
		
	} //END _Mission_StartRandomPassive
	
	/// <summary>
	/// Like the random start, except the enum value is cast to an index into _missionsPassives, so
	/// that list has to follow the _eMissionID order.
	/// </summary>
	public void _Mission_StartPassive (_eMissionID specificID) {
		
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youHaveNewMission);
		
		
		int mainMissionPrefab = (int)specificID;
		int variationPrefab = UnityEngine.Random.Range(0, _missionsPassives[mainMissionPrefab]._missionsVariationsPrefab.Length);
		GameObject missionNew = (GameObject)Instantiate(_missionsPassives[mainMissionPrefab]._missionsVariationsPrefab[variationPrefab],	Vector3.zero,	Quaternion.identity);
		
		MissionBehavior missionBehav = missionNew.GetComponent<MissionBehavior>();
		missionBehav._PrepareMission(_getNextMissionID);
		
		GameManager.Instance._Mission_AddNew(missionBehav);
		
		_Mission_GetNextCurrent();
		
		
		
		SystemManager._SaveLog(name, "Passive mission created: " + specificID.ToString());
		
	} //END _Mission_StartPassive
	
	
	
	
	#region CHECK PASSIVES/DIRECTS
	
	/// <summary>
	/// Finishes as successful each passive mission whose applied count has reached its target for
	/// its kind: tickets, breathalyzers, speed checks or road checks.
	/// </summary>
	public void _Mission_CheckCompletedPassiveMissions(){
		
		List<MissionBehavior> currentMissionsRunning = GameManager.Instance._Mission_GetList;
		for (int i=0; i < currentMissionsRunning.Count; ++i) {
			
			MissionData missionData = currentMissionsRunning[i]._missionData;
			
			if (missionData._missionType == _eMissionType.passive){
				
				bool isComplete = false;
				
				// Only valid tickets count toward the ticket target; wrong tickets count for
				// nothing here.
				if (missionData._missionId == _eMissionID.passiveTickets){
					
					if (missionData._ticketsAppliedValid >= missionData._ticketsToApply){
						isComplete = true;
					} //END IF
					
				} else if (missionData._missionId == _eMissionID.passiveBreathalyzers){
					
					if (missionData._breathalyzersApplied >= missionData._breathalyzersToApply){
						isComplete = true;
					} //END IF
					
				} else if (missionData._missionId == _eMissionID.passiveSpeedCheck){
					
					if (missionData._speedCheckApplied >= missionData._speedCheckToApply){
						isComplete = true;
					} //END IF
					
				} else if (missionData._missionId == _eMissionID.passiveRoadCheck){
					
					if (missionData._roadChecksApplied >= missionData._roadCheckToApply){
						isComplete = true;
					} //END IF
					
				} //END IF
				
				
				// Passive missions of any other ID never finish through this check.
				if (isComplete){
					_Mission_FinishPassive(true, missionData);
				} //END IF
				
			} //END IF
			
		} //END FOR
		
	} //END _Mission_CheckCompletedPassiveMissions
	
	
	
	
	/// <summary>
	/// On success, adds the mission's complete score, stats, sound and report; on failure, shows
	/// the mission title and counts a loss. Both paths then remove the mission by ID and pick the
	/// next current one.
	/// </summary>
	public void _Mission_FinishPassive(bool success, MissionData missionToFinish){
		if (success){
			GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.missionComplete, " (" + TextsManager._textsList[30] + ": +" + missionToFinish._completeScore.ToString() + ")");
			GameManager.Instance._Player_ChangeScore(missionToFinish._completeScore);
			GameManager.Instance._Stats_SetMissionsCompleted(1F);
			AudioManager.Instance._PlayGeneric(_eSounds.sfx_missionMusic1);
			_Report_UpdateMissionsSolved();
			_Report_UpdateScore(missionToFinish._completeScore);
		} else {
			// The title is found by casting the mission ID, so the mission title table has to
			// follow the _eMissionID order.
			GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.missionFailed, ": " + TextsManager._missionTexts_titles[(int)missionToFinish._missionId]);
			GameManager.Instance._Stats_SetMissionsFailed(1F);
			_Report_UpdateMissionsLost();
		} //END IF
		
		// Removal comes before choosing the next current mission, so the finished mission cannot
		// be picked again.
		GameManager.Instance._Mission_RemoveByID(missionToFinish._uniqueID);
		
		_Mission_GetNextCurrent();
		
		SystemManager._SaveLog(name, "PASSIVE MISSION " + missionToFinish._uniqueID + " COMPLETED with SUCCESS? " + success.ToString());
		
	} //END _Mission_FinishPassive
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Judges a ticket by the vehicle's tag: vehicles spawned by
	/// _MissionNeutral_CreateVehiclesForTicket carry the ticket tag and score as correct; any other
	/// parked vehicle scores as wrong.
	/// </summary>
	public void _Mission_CheckTicketApplied_ParkedVehicle(VehicleParkedController vehicle){
		
		float score = 0F;
		string aux = string.Empty;
		
		// Tags are set when the vehicles spawn, so a parked vehicle placed any other way always
		// counts as a wrong ticket.
		if (vehicle.tag == GameManager.Instance._tagVehicleForTicket){
			
			GameManager.Instance._Mission_TicketedVehicle(true);
			
			score = _ticketGoodScore;
			aux = " (" + TextsManager._textsList[30] + ": +" + score.ToString() + ")";
			
			GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youMadeCorrectTicket, aux);
			GameManager.Instance._Player_ChangeScore(score);
			
		} else {
			
			GameManager.Instance._Mission_TicketedVehicle(false);
			
			score = _ticketBadScore;
			aux = " (" + TextsManager._textsList[30] + ": " + score.ToString() + ")";
			
			GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youMadeIncorrectTicket, aux);
			GameManager.Instance._Player_ChangeScore(score);
			
		} //END IF
		
		// Completion is checked two seconds later by name, giving the message time to show before
		// any mission-complete message.
		Invoke("_Mission_CheckCompletedPassiveMissions", 2F);
		
	} //END _Mission_CheckTicketApplied_ParkedVehicle
	
	/// <summary>
	/// Scores a road-check ticket: correct for a criminal already checked, or for a driver checked
	/// and found with high alcohol; wrong otherwise. A vehicle already fined is ignored entirely.
	/// </summary>
	public void _Mission_CheckTicketApplied_RoadCheck(VehicleCarController vehicle){
		
		float score = 0F;
		string aux = string.Empty;
		
		// Returning here stops a second ticket on the same vehicle from changing the score again.
		if (vehicle._criminal_isFined) return;
		
		// The outer test sends a vehicle with neither a checked criminal nor an AI driver straight
		// to the wrong-ticket path.
		if ((vehicle._criminal_needToBeApprehended && vehicle._criminal_alreadyChecked) || (vehicle._aiNpcDriving != null)) {
			
			// When the first condition holds, the driver test is skipped, so a vehicle with no AI
			// driver only gets here through that first condition.
			if ((vehicle._criminal_needToBeApprehended && vehicle._criminal_alreadyChecked) ||
				(vehicle._aiNpcDriving._criminal_hasHighAlcohol && vehicle._aiNpcDriving._criminal_hasAlreadyCheckedIfDrunk)){
			
				GameManager.Instance._Mission_TicketedVehicle(true);
				
				score = _ticketGoodScore;
				aux = " (" + TextsManager._textsList[30] + ": +" + score.ToString() + ")";
				
				GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youMadeCorrectTicket, aux);
				GameManager.Instance._Player_ChangeScore(score);
				
			} else {
				
				GameManager.Instance._Mission_TicketedVehicle(false);
				
				score = _ticketBadScore;
				aux = " (" + TextsManager._textsList[30] + ": " + score.ToString() + ")";
				
				GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youMadeIncorrectTicket, aux);
				GameManager.Instance._Player_ChangeScore(score);
				
			}
			
		} else {
			
			GameManager.Instance._Mission_TicketedVehicle(false);
			
			score = _ticketBadScore;
			aux = " (" + TextsManager._textsList[30] + ": " + score.ToString() + ")";
			
			GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youMadeIncorrectTicket, aux);
			GameManager.Instance._Player_ChangeScore(score);
			
		} //END IF
		
		// Marks the vehicle with the ticket whether it was correct or wrong.
		vehicle._AI_Criminal_ApplyTicket();
		
		Invoke("_Mission_CheckCompletedPassiveMissions", 2F);
		
	} //END _Mission_CheckTicketApplied_RoadCheck
	
	
	/// <summary>
	/// Counts the breathalyzer use at once and checks completion two seconds later.
	/// </summary>
	public void _Mission_CheckBreathalyzerApplied(){
		
		GameManager.Instance._Mission_UsedBreathalyzer();
		
		Invoke("_Mission_CheckCompletedPassiveMissions", 2F);
	} //END _Mission_CheckBreathalyzerApplied
	
	/// <summary>
	/// A speed check counts toward the mission and also gives the ticket award each time.
	/// </summary>
	public void _Mission_CheckSpeedCheckApplied(){
		
		GameManager.Instance._Mission_AppliedSpeedCheck();
		
		_Mission_GoodScore_TicketForVehicle();
		
		Invoke("_Mission_CheckCompletedPassiveMissions", 2F);
		
	} //END _Mission_CheckSpeedCheckApplied
	
	/// <summary>
	/// Same pattern as the breathalyzer: count now, check completion after two seconds.
	/// </summary>
	public void _Mission_CheckRoadCheckApplied(){
		
		GameManager.Instance._Mission_AppliedRoadCheck();
		
		Invoke("_Mission_CheckCompletedPassiveMissions", 2F);
	} //END _Mission_CheckRoadCheckApplied
	
	#endregion
	
	
	
	
	
	/// <summary>
	/// Offers a direct mission: chooses an entry from the loaded map's list, stores its index and
	/// ID, marks the offer as waiting and plays its radio call. The mission itself is only created
	/// when it is accepted.
	/// </summary>
	public void _Mission_PrepareDirect(_eMissionID specificID = _eMissionID.none){
		
		_missionDirect_TempList = new List<MissionSeparator>();
		_missionDirect_choosen = -1;
		
		
		// Each map scene has its own list, so the same mission ID can use different prefabs on
		// different maps.
		if (Application.loadedLevel == (int)_eScenes.MapCenter){
			_missionDirect_TempList = _missionsDirectMapCenter;
		} else if (Application.loadedLevel == (int)_eScenes.MapSouth){
			_missionDirect_TempList = _missionsDirectMapSouth;
		} else if (Application.loadedLevel == (int)_eScenes.MapNorth){
			_missionDirect_TempList = _missionsDirectMapNorth;
		} else if (Application.loadedLevel == (int)_eScenes.MapNorthwest){
			_missionDirect_TempList = _missionsDirectMapNorthwest;
		} else if (Application.loadedLevel == (int)_eScenes.MapNortheast){
			_missionDirect_TempList = _missionsDirectMapNortheast;
		} else if (Application.loadedLevel == (int)_eScenes.MapEast){
			_missionDirect_TempList = _missionsDirectMapEast;
		} else if (Application.loadedLevel == (int)_eScenes.MapWest){
			_missionDirect_TempList = _missionsDirectMapWest;
		}
		
		
		// With none, the entry is random; the integer Random.Range excludes the count, so the
		// index stays in range.
		if (specificID == _eMissionID.none){
			
			_missionDirect_choosen = UnityEngine.Random.Range(0, _missionDirect_TempList.Count);
			
			specificID = _missionDirect_TempList[_missionDirect_choosen]._missionType;
			
			
		} else {
			
			// Takes the first entry with the requested ID; later entries with the same ID are
			// never chosen this way.
			for (int i = 0; i < _missionDirect_TempList.Count; ++i) {
				if (_missionDirect_TempList[i]._missionType == specificID){
					_missionDirect_choosen = i;
					specificID = _missionDirect_TempList[_missionDirect_choosen]._missionType;
					break;
				} //END IF
			} //END FOR
			
			//Se não achou a mission escolhida, resolve assim mesmo...
			if (_missionDirect_choosen == -1) {
				
				//Mas escolhe o primeiro...
				_missionDirect_choosen = 0;
				
			} //END IF
			
		} //END IF
		
		
		// When the requested ID was not found, this stores the requested ID while the prefab used
		// will be entry 0, so the radio call can name one mission and the prefab belong to
		// another.
		_missionDirect_ID = specificID;
		
		
		
		
		// Shows that an offer is waiting; the accept and refuse methods clear it.
		_missionWaitingAcceptance = true;
		
		
		SystemManager._SaveLog(name, "Checking start of mission: " + specificID.ToString());
		
		_Audio_PlayRadioMission(specificID);
		
	} //END _Mission_PrepareDirect
	
	/// <summary>
	/// Clears the waiting flag, creates the mission from the stored choice, cuts the dispatcher's
	/// call and plays the player's reply, with the acceptance call five seconds later.
	/// </summary>
	public void _Mission_DirectACCEPT(){
		
		_missionWaitingAcceptance = false;
		
		_Mission_StartDirect();
		
		// Stops the offer call, so the player's voice line does not overlap it.
		_audioRadioCentral._Stop();
		
		PlayerController.Instance._Audio_Voice(_eVoiceType.policeToRadio_centralCopyThatEtaDrivingTime);
		// Invoked by name, so renaming _Audio_PlayRadioAcceptMission would silently drop the
		// follow-up call.
		Invoke("_Audio_PlayRadioAcceptMission", 5F);
		
	} //END _Mission_DirectACCEPT
	
	/// <summary>
	/// Clears the offer without creating anything; the temporary list and index stay as they were
	/// until the next prepare.
	/// </summary>
	public void _Mission_DirectREFUSE(){
		
		_missionWaitingAcceptance = false;
		
		_missionDirect_ID = _eMissionID.none;
		
		_audioRadioCentral._Stop();
		
	} //END _Mission_DirectREFUSE
	
	/// <summary>
	/// Creates a random variation of the chosen entry, gives it the next ID, registers it, starts
	/// the on-duty music and makes the current mission selection run again.
	/// </summary>
	private void _Mission_StartDirect(){
		
		// Relies on _missionDirect_TempList and _missionDirect_choosen from the last prepare call.
		int variationPrefab = UnityEngine.Random.Range(0, _missionDirect_TempList[_missionDirect_choosen]._missionsVariationsPrefab.Length);
		GameObject missionNew = (GameObject)Instantiate(_missionDirect_TempList[_missionDirect_choosen]._missionsVariationsPrefab[variationPrefab],	Vector3.zero,	Quaternion.identity);
		
		MissionBehavior missionNewBehav = missionNew.GetComponent<MissionBehavior>();
		missionNewBehav._PrepareMission(_getNextMissionID);
		
		GameManager.Instance._Mission_AddNew(missionNewBehav);
		
		
		AudioManager.Instance._PlayMusic_OnDutyMission();
		
		GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youHaveNewMission);
		
		_Mission_GetNextCurrent();
		
		SystemManager._SaveLog(name, "DIRECT MISSION created: " + _missionDirect_ID.ToString());
		
	} //END _Mission_StartDirect
	
	
	public void _Mission_AddClueObj(MissionBehavior mission, _eMissionClueType clueType, _eItems itemCollected){
		
	} //END _Mission_AddClueObj
	
	
	
	
	
	/// <summary>
	/// Scans every running direct mission, not only the one passed in, and finishes each whose goal
	/// is met: criminal missions once enough criminals are taken, injured-person missions once all
	/// NPCs are rescued, burglary on a checked false alarm or on its criminals, and kidnapping on
	/// both victims and criminals.
	/// </summary>
	public void _Mission_UpdateDirectMission(MissionBehavior missionToCheck){
		
		List<MissionBehavior> currentMissionsRunning = GameManager.Instance._Mission_GetList;
		for (int i=0; i < currentMissionsRunning.Count; ++i) {
			
			MissionData missionData = currentMissionsRunning[i]._missionData;
			
			if (missionData._missionType == _eMissionType.direct){
				
				// Every mission ID in this group shares one rule: count criminals in custody until
				// the count reaches the number created in the scene.
				if ((missionData._missionId == _eMissionID.directDrunk) ||
					(missionData._missionId == _eMissionID.directThief) ||
					(missionData._missionId == _eMissionID.directVandalism) ||
					(missionData._missionId == _eMissionID.directAssault) ||
					(missionData._missionId == _eMissionID.directAccessory) ||
					(missionData._missionId == _eMissionID.directRobbery) ||
					(missionData._missionId == _eMissionID.directDrugPossession) ||
					(missionData._missionId == _eMissionID.directDrugTrafficking) ||
					(missionData._missionId == _eMissionID.directMurder)){
					
					// Moves at most one criminal per call from the list to the finalized count.
					// Example: with two criminals both in custody, the first call counts one and
					// the second call counts the other and finishes the mission.
					for (int j = 0; j < missionData._criminalsCreated.Count; ++j) {
						
						NpcController npc = missionData._criminalsCreated[j];
						
						if (npc._isInCustodyOrRescued){
							missionData._criminalsNpcsFinalized++;
							missionData._criminalsCreated.RemoveAt(j);
							break;
						}
						
					} //END FOR
					
					// Compares against the number created in the scene, not the list size, because
					// counted criminals are taken off the list.
					if (missionData._criminalsNpcsFinalized >= missionData._criminalsNpcsCreatedInScene){
						_Mission_FinishDirect(true, currentMissionsRunning[i]);
					} //END IF
					
					
				} else if (missionData._missionId == _eMissionID.directInjuredPerson){
					
					// Victims stay in their list, so this count is redone on every call; an empty
					// list gives 0 >= 0 and finishes the mission.
					int qtyFinished = 0;
					for (int j = 0; j < missionData._npcsCreated.Count; ++j) {
						
						NpcController npc = missionData._npcsCreated[j];
						
						if (npc._isInCustodyOrRescued){
							qtyFinished++;
						}
						
					} //END FOR
					
					if (qtyFinished >= missionData._npcsCreated.Count){
						_Mission_FinishDirect(true, currentMissionsRunning[i]);
					} //END IF
					
					
				} else if (missionData._missionId == _eMissionID.directBurglary){
					
					// A false alarm ends only after the player has checked the building; real
					// burglaries use the criminal count instead.
					if (missionData._falseAlarm){
						
						if (missionData._falseAlarm_checked){
							_Mission_FinishDirect(true, currentMissionsRunning[i]);
						} //END IF
						
					} else {
						
						for (int j = 0; j < missionData._criminalsCreated.Count; ++j) {
							
							NpcController npc = missionData._criminalsCreated[j];
							
							if (npc._isInCustodyOrRescued){
								missionData._criminalsNpcsFinalized++;
								missionData._criminalsCreated.RemoveAt(j);
								break;
							}
							
						} //END FOR
						
						if (missionData._criminalsNpcsFinalized >= missionData._criminalsNpcsCreatedInScene){
							_Mission_FinishDirect(true, currentMissionsRunning[i]);
						} //END IF
						
					}
					
					
				} else if (missionData._missionId == _eMissionID.directKidnapping){
					
					// Kidnapping needs both: all victims rescued, counted afresh each call, and
					// all criminals finalized, counted one per call as above.
					int qtyFinished = 0;
					for (int j = 0; j < missionData._npcsCreated.Count; ++j) {
						
						NpcController npc = missionData._npcsCreated[j];
						
						if (npc._isInCustodyOrRescued){
							qtyFinished++;
						}
						
					} //END FOR
					
					
					for (int j = 0; j < missionData._criminalsCreated.Count; ++j) {
						
						NpcController npc = missionData._criminalsCreated[j];
						
						if (npc._isInCustodyOrRescued){
							missionData._criminalsNpcsFinalized++;
							missionData._criminalsCreated.RemoveAt(j);
							break;
						}
						
					} //END FOR
					
					if ((qtyFinished >= missionData._npcsCreated.Count) && (missionData._criminalsNpcsFinalized >= missionData._criminalsNpcsCreatedInScene)){
						_Mission_FinishDirect(true, currentMissionsRunning[i]);
					} //END IF
					
					
				} //END IF
				
				
			} //END IF
			
		} //END FOR
		
		
	} //END _Mission_UpdateDirectMission
	
	
	
	/// <summary>
	/// Removes an NPC by uniqueID from the first mission list that holds it, checking criminals,
	/// then victims, then curious NPCs in each running mission, and returns at the first match.
	/// </summary>
	public void _Mission_RemoveNpcFromMission(NpcController npcToRemove){
		
		List<MissionBehavior> currentMissionsRunning = GameManager.Instance._Mission_GetList;
		for (int i=0; i < currentMissionsRunning.Count; ++i) {
			
			MissionData missionData = currentMissionsRunning[i]._missionData;
			
			SystemManager._SaveLog(name, "Checking MISSION: " + missionData._missionType.ToString() + ", to remove NPV");
			
			// Removing a criminal here does not change the finalized count, so a mission that
			// compares against the number created in the scene still waits for that many finalized
			// criminals.
			for (int j=0; j < missionData._criminalsCreated.Count; ++j) {
				
				NpcController npc = missionData._criminalsCreated[j];
				if (npc.uniqueID == npcToRemove.uniqueID){
					missionData._criminalsCreated.RemoveAt(j);
					
					SystemManager._SaveLog(name, "Npc CRIMINAL uniqueID " + npc.uniqueID.ToString() + " destroyed from scene");
					
					return;
					
				} //END IF
				
			} //END FOR
			
			
			for (int j=0; j < missionData._npcsCreated.Count; ++j) {
				
				NpcController npc = missionData._npcsCreated[j];
				if (npc.uniqueID == npcToRemove.uniqueID){
					missionData._npcsCreated.RemoveAt(j);
					
					SystemManager._SaveLog(name, "Npc VICTIM uniqueID " + npc.uniqueID.ToString() + " destroyed from scene");
					
					return;
					
				} //END IF
				
			} //END FOR
			
			
			for (int j=0; j < missionData._npcsCuriousCreated.Count; ++j) {
				
				NpcController npc = missionData._npcsCuriousCreated[j];
				if (npc.uniqueID == npcToRemove.uniqueID){
					missionData._npcsCuriousCreated.RemoveAt(j);
					
					SystemManager._SaveLog(name, "Npc CURIOUS uniqueID " + npc.uniqueID.ToString() + " destroyed from scene");
					
					return;
					
				} //END IF
				
			} //END FOR
			
		} //END FOR
		
	} //END _Mission_RemoveNpcFromMission
	
	
	
	
	/// <summary>
	/// Stores the text on each running mission whose uniqueID matches the given mission; the others
	/// are left as they are.
	/// </summary>
	public void _Mission_UpdateSuspectDetails_Direct(MissionBehavior missionToCheck, string description){
		
		List<MissionBehavior> currentMissionsRunning = GameManager.Instance._Mission_GetList;
		for (int i=0; i < currentMissionsRunning.Count; ++i) {
			
			MissionData missionData = currentMissionsRunning[i]._missionData;
			if (missionToCheck._missionData._uniqueID == missionData._uniqueID){
				missionData._criminalsTextDescription = description;
			} //END IF
			
		} //END FOR
		
		
	} //END _Mission_UpdateSuspectDetails_Direct
	
	/// <summary>
	/// True when GameManager's suspect details string differs from string.Empty.
	/// </summary>
	public bool _Mission_CheckIfHasSuspectDescription {
		get {
			
			string temp = GameManager.Instance._Mission_GetSuspectDetails;
			if (temp != string.Empty){
				return true;
			}
			
			return false;
			
		} //END GET
	} //END _Mission_CheckIfHasSuspectDescription
	
	
	
	
	/// <summary>
	/// On success, checks whether any victim or criminal of the mission has health under 100 and,
	/// if so, gives the lower injuries score and message; then updates stats and the report,
	/// removes the mission and selects the next current one.
	/// </summary>
	public void _Mission_FinishDirect(bool success, MissionBehavior missionToCheck){
		
		if (success){
			
			// Criminals already taken off _criminalsCreated are not checked, so only those still
			// listed can trigger the injuries score.
			bool hasInjuries = false;
			for (int i = 0; i < missionToCheck._missionData._npcsCreated.Count; ++i) {
				NpcController npcToCheck = missionToCheck._missionData._npcsCreated[i];
				if (npcToCheck._npcData._health < 100F){
					hasInjuries = true;
					break;
				} //END IF
			} //END FOR
			
			if (!hasInjuries){
				for (int i = 0; i < missionToCheck._missionData._criminalsCreated.Count; ++i) {
					NpcController npcToCheck = missionToCheck._missionData._criminalsCreated[i];
					if (npcToCheck._npcData._health < 100F){
						hasInjuries = true;
						break;
					} //END IF
				} //END FOR
			} //END IF
			
			
			
			float score = missionToCheck._missionData._completeScore;
			_eHudHelpMsgs msg = _eHudHelpMsgs.missionComplete;
			
			// Example: a complete score of 200 with an injuries score of 100 gives 100 when any
			// listed NPC is below full health.
			if (hasInjuries){
				score = missionToCheck._missionData._completeWithInjuriesScore;
				msg = _eHudHelpMsgs.missionCompleteWithInjuries;
			}
			
			GameManager.Instance._Game_ShowGenericMsgOnScreen(msg, " (" + TextsManager._textsList[30] + ": +" + score.ToString() + ")");
			GameManager.Instance._Player_ChangeScore(score);
			GameManager.Instance._Stats_SetMissionsCompleted(1F);
			AudioManager.Instance._PlayGeneric(_eSounds.sfx_missionMusic1);
			_Report_UpdateMissionsSolved();
			_Report_UpdateScore(score);
			
		} else {
			
			GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.missionFailed, ": " + TextsManager._missionTexts_titles[(int)missionToCheck._missionData._missionId]);
			GameManager.Instance._Stats_SetMissionsFailed(1F);
			_Report_UpdateMissionsLost();
			
		} //END IF
		
		// Removed by ID before choosing the next current mission, so the finished mission is no
		// longer a candidate.
		GameManager.Instance._Mission_RemoveByID(missionToCheck._missionData._uniqueID);
		
		_Mission_GetNextCurrent();
		
		// Selects the next current mission again one second later, after this immediate selection.
		Invoke("_Mission_GetNextCurrent", 1F);
		
		// The on-duty music stops only when no direct mission is left, so another running call
		// keeps it playing.
		if (!GameManager.Instance._Mission_IsThereDirectMission){
			AudioManager.Instance._StopMusic();
		}
		
		SystemManager._SaveLog(name, "DIRECT MISSION " + missionToCheck._missionData._uniqueID + " COMPLETED with SUCCESS? " + success.ToString());
		
	} //END _Mission_FinishDirect
	
	
	/// <summary>
	/// Sets the checked flag before the general update, so a checked false alarm finishes in that
	/// same update; the nothing-wrong message then shows after the mission-complete message.
	/// </summary>
	public void _Mission_UpdateDirectMission_BURGLARY(MissionBehavior missionToCheck, bool playerCheckedForMission){
		
		missionToCheck._missionData._falseAlarm_checked = playerCheckedForMission;
		
		_Mission_UpdateDirectMission(missionToCheck);
		
		//SE FOI ALARME FALSO E POLICIAL CHECOU O BUILDING, TERMINA A MISSION COM SUCESSO!!!
		if (missionToCheck._missionData._falseAlarm && playerCheckedForMission){
			
			GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.nothingIsWrongHere, string.Empty);
			
		} //END IF
		
	} //END _Mission_UpdateDirectMission_BURGLARY
	
	
	
	
	#region RELATORIOS
	
	/// <summary>
	/// Replaces the report object, so anyone still holding the old one keeps its old counts.
	/// </summary>
	public void _Report_Reset(){
		
		_reportDaily = new ReportData();
		
		SystemManager._SaveLog(name, "Report reseted");
		
	} //END _Report_Reset
	
	/// <summary>
	/// Only the mission finish methods add here; penalties and individual awards do not change this
	/// total.
	/// </summary>
	public void _Report_UpdateScore(float qty){
		
		_reportDaily._scoreGained += qty;
		
		SystemManager._SaveLog(name, "Report updated: " + qty.ToString() + " score");
		
	} //END _Report_UpdateScore
	
	public void _Report_UpdateMissionsSolved(){
		
		_reportDaily._missionCallsSolved++;
		
		SystemManager._SaveLog(name, "Report updated: +1 missions solved");
		
	} //END _Report_UpdateMissionsSolved
	
	public void _Report_UpdateMissionsLost(){
		
		_reportDaily._missionCallsLost++;
		
		SystemManager._SaveLog(name, "Report updated: +1 missions lost");
		
	} //END _Report_UpdateMissionsLost
	
	/// <summary>
	/// Casts the report type to an index into _reportsTypes, so that array has to cover every
	/// _eReportDataType value.
	/// </summary>
	public void _Report_UpdateData(_eReportDataType reportType, int qty = 1){
		
		_reportDaily._reportsTypes[(int)reportType] += qty;
		
		SystemManager._SaveLog(name, "Report updated: " + qty.ToString() + ", type: " + reportType.ToString());
		
	} //END _Report_UpdateData
	
	#endregion
	
	
	
	
	
} //END CLASS
