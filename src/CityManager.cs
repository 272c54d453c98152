/*
 * Keeps the city populated with walking NPCs, AI-driven vehicles with pooled drivers, and parked
 * cars. Start calls _Reset, which raises the waypoint-search event right away and populates parked
 * vehicles one second later. Callers fill the NPC and vehicle waypoint arrays slot by slot, and
 * the ready flags flip once every slot is counted. Objects tagged as spawn systems receive
 * SendMessage calls to enable or destroy their objects. Those spawns then ask _canCreateNewNpc or
 * _canCreateNewVehicle before spawning, and they report each object through the increment and
 * decrement methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class CityManager : MonoBehaviour {
	/// <summary>
	/// Backing field for the singleton; the first CityManager to run Awake claims it.
	/// </summary>
	private static CityManager instance;
	public bool _doNotPopulateAtStart;

	public int _npcsMaxPermittedOnScene = 30;
	public Transform _parentForCreatedNpcs;
	public Transform _parentForCreatedVehicles;
	public Transform _parentForParkedVehicles;
	public int _nextUniqueID;
	public float _npcPoolingDistanceLimit = 100;
	public Transform _customizeVehicle_cameraPos;
	public Transform _customizeVehicle_carPos;


	public static CityManager Instance{
		get{
			return instance;
		}
	}

	void Awake(){
		//VERIFY THE SINGLETON
		if (instance != null) {
			// A duplicate removes its whole GameObject, not just this component, and returns so
			// that instance keeps pointing at the first manager.
			Destroy(this.gameObject);
			return;
		}
		instance = this;
	}

	// Use this for initialization
	void Start () {
		_Reset();
	}

	public void _Reset(){
		SystemManager._SaveLog(this.name, "RESETED", false);
		_SearchAllWaypoints ();
		// Invoke looks the method up by its string name, so renaming _ParkedVehicles_Populate
		// stops parked cars from spawning without any compile error.
		Invoke("_ParkedVehicles_Populate",1f);
	}
	
	#region SEARCH_all_waypoints
		public delegate void _OnSearchForWaypoints();
		/// <summary>
		/// Static event raised by _SearchAllWaypoints without a null check, so it needs at least
		/// one subscriber at that moment; with none, invoking the null delegate throws.
		/// </summary>
		public static event _OnSearchForWaypoints _OnSearchForWps;
		void _SearchAllWaypoints(){
			SystemManager._SaveLog(this.name, "Calling for check waypoints for NPCs and vehicles...", false);
			// Counters are zeroed before the event fires so that saves made in response are
			// counted from scratch; the waypoint arrays themselves are not reallocated here and
			// must already be sized.
			_npcWaypointsReaded = 0;
			_vehicleWaypointsReaded = 0;
			_OnSearchForWps();
		}
	#endregion

	#region NPC_control
		
		[System.NonSerialized]
		public bool								_npcsReadyToCreate;
		[System.NonSerialized]
		public List<NpcController>				_npcsOnScene;
		[System.NonSerialized]
		public int								_npcsCreated;
		
		[System.NonSerialized]
		public Transform[]						_npcWaypointsList;
		[System.NonSerialized]
		public int								_npcWaypointsReaded;
		[System.NonSerialized]
		public bool								_npcWaypointsAllReady;

		public string							_npcWaypointName = "WaypointNpc_";
		/// <summary>
		/// Stores one NPC waypoint at its index. An index at or past the array length is logged as
		/// an error and ignored. The ready flag turns on when the call count equals the array
		/// length, so a repeated index counts twice.
		/// </summary>
		public void _Npcs_SaveWaypoint(Transform wp, int arrayPos){
			if(_npcWaypointsList.Length<=arrayPos){
				SystemManager._SaveLog(this.name, "INVALID WAYPOINT ARRAY POS CALL at arrayPos: " + arrayPos.ToString() , true);
				return;
			}
			_npcWaypointsList[arrayPos] = wp;
			_npcWaypointsReaded ++;
			if(_npcWaypointsReaded == _npcWaypointsList.Length){
				_npcWaypointsAllReady = true;
			}
		}

		public void _Npcs_DestroyAll(){
			// Only the bookkeeping is reset here; each spawn destroys its own NPCs when it
			// receives _DestroyNpcs. _npcsReadyToCreate keeps its value.
			_npcsOnScene = new List<NpcController>();
			_npcsCreated = 0;
			GameObject[] spawns = GameObject.FindGameObjectsWithTag(GameManager.Instance._tagSpawnSystem);
			for(int a=0;a<spawns.Length;a++){
				spawns[a].SendMessage("_DestroyNpcs");
			}
			SystemManager._SaveLog(this.name, "All npcs on scene destroyed and spawns reseted" , false);
		}
		
		public void _Npcs_StartPopulate(){
			// When the game disallows population, nothing changes, including the ready flag and
			// the list.
			if(!GameManager.Instance._canPopulateCity){
				return;
			}
			_npcsOnScene = new List<NpcController>();
			GameObject[] spawns = GameObject.FindGameObjectsWithTag(GameManager.Instance._tagSpawnSystem);
			for(int a=0;a<spawns.Length;a++){
				spawns[a].SendMessage("_EnableSpawn_NPC");
			}
			// Set only after every spawn has been told to enable, so _canCreateNewNpc stays false
			// until then.
			_npcsReadyToCreate = true;
		}
		
		public void _Npcs_IncrementCount(NpcController temp){
			// _npcsCreated only grows, except in _Npcs_DestroyAll, and serves as a naming suffix;
			// the live count is _npcsOnScene.Count.
			_npcsCreated ++;
			_npcsOnScene.Add(temp);
		}

		/// <summary>
		/// Matches by GameObject name rather than by reference and removes only the first match; an
		/// NPC that is not listed is silently ignored.
		/// </summary>
		public void _Npcs_DecrementCount(NpcController temp){
			bool deleted = false;
			for(int a=0;a<_npcsOnScene.Count;a++){
				if(temp.name==_npcsOnScene[a].name){
					deleted = true;
					_npcsOnScene.RemoveAt(a);
					break;
				}
			}
			if(!deleted){
			}
		}

		public bool _canCreateNewNpc{
			get{
				if(!_npcsReadyToCreate){
					return false;
				}
				int _temp_maxAllowed = _npcsMaxPermittedOnScene;
				// Between late night and dawn the cap is halved with integer division, so a cap of
				// 30 becomes 15 and a cap of 31 also becomes 15.
				if(GameManager.Instance._gameDayTime == _eDayTime.lateNight || GameManager.Instance._gameDayTime == _eDayTime.midNight || GameManager.Instance._gameDayTime == _eDayTime.dawn){
					_temp_maxAllowed = _temp_maxAllowed/2;
				}
				if(_npcsOnScene.Count >= _temp_maxAllowed){
					return false;
				}
				return true;
			}
		}
		
		/// <summary>
		/// Gives an NPC a random gender-based full name, the next unique ID and a fresh set of chat
		/// text IDs. Any gender other than male draws from the female name pool.
		/// </summary>
		public void _Npc_SetID(NpcController npcController){
			if(npcController._gender == _eGender.male){
				npcController._npcData._name = TextsManager.Instance._getRandomFullName_male;
			}else{
				npcController._npcData._name = TextsManager.Instance._getRandomFullName_female;
			}
			// _nextUniqueID is a serialized public field, so numbering starts from the inspector
			// value and rises by one per call.
			npcController.uniqueID = _nextUniqueID;
			_nextUniqueID ++;

			_NpcChatData npcData = new _NpcChatData();
			if(npcController._missionVictim && npcController._mVictim_isInPanic){
					npcData._chatId_civilian_hello = TextsManager.Instance._getRandomChatTextId_helloFromVictim;
			}else{
					npcData._chatId_civilian_hello = TextsManager.Instance._getRandomChatTextId_hello;
			}
					npcData._chatId_civilian_didNotSeeSuspect = TextsManager.Instance._getRandomChatTextId_SuspectAcvitiy;
					npcData._chatId_civilian_sawSuspect = TextsManager.Instance._getRandomChatTextId_SAWSuspectAcvitiy;
					// The four suspect-answer slots draw from the same hello pool as the civilian
					// greeting.
					npcData._chatId_suspect_answerForDrugs = TextsManager.Instance._getRandomChatTextId_hello;
					npcData._chatId_suspect_answerForHidePlace = TextsManager.Instance._getRandomChatTextId_hello;
					npcData._chatId_suspect_answerForOtherCriminals = TextsManager.Instance._getRandomChatTextId_hello;
					npcData._chatId_suspect_surrender = TextsManager.Instance._getRandomChatTextId_hello;
			npcController._npcChatData = npcData;
		}
		
	#endregion
	
	#region VEHICLES_CONTROL
		public GameObject[]						_vehiclesPrefabsToCreate;
		[System.NonSerialized]
		public List<GameObject>				_vehiclesPoolList;
		[System.NonSerialized]
		public bool								_vehiclesReadyToCreate;
		[System.NonSerialized]
		public List<VehicleCarController>		_vehiclesOnScene;
		[System.NonSerialized]
		public int								_vehiclesCreated;		
		[System.NonSerialized]
		public Transform[]						_vehicleWaypointsList;
		[System.NonSerialized]
		public List<int>							_vehicleWaypointsDestinationOptions;
		[System.NonSerialized]
		public int								_vehicleNpcNextDestinationId;
		[System.NonSerialized]
		public int								_vehicleWaypointsReaded;
		[System.NonSerialized]
		public bool								_vehicleWaypointsAllReady;
		public int								_vehiclesMaxPermittedOnScene = 15;
		public string							_vehicleWaypointsName = "WaypointVehicle_";

		public GameObject[]						_vehicleNpcsToDrive;
		[System.NonSerialized]
		public List<GameObject>				_npcsToDrivePoolList;
		
		public delegate void _OnFinishedReadingVehicleWps();
		public static event _OnFinishedReadingVehicleWps _OnVehicleFinishedWpsReading;

		/// <summary>
		/// Minimum spacing in world units used by _Vehicles_IsAnyVehicleTooNear.
		/// </summary>
		float									_vehicleMinSpawnDistanceEachOther = 6;	
		
		/// <summary>
		/// Creates max+2 inactive vehicles, cycling through the prefabs in order. For example, with
		/// 15 allowed and 3 prefabs it builds 17 objects using prefabs 0,1,2,0,1,2 and so on. The
		/// lists are replaced without destroying objects from any earlier build.
		/// </summary>
		public void _VehicleBuildPoolList(){
			_vehiclesPoolList = new List<GameObject>();
			_vehiclesOnScene = new List<VehicleCarController>();
			
			int nextObj = 0;
			for(int x=0;x<_vehiclesMaxPermittedOnScene+2;x++){
				GameObject temp = (GameObject)Instantiate(_vehiclesPrefabsToCreate[nextObj], Vector3.zero, Quaternion.identity);
				temp.SetActive(false);
				temp.transform.parent = _parentForCreatedVehicles;
				_vehiclesPoolList.Add(temp);
				nextObj ++;
				if(nextObj >= _vehiclesPrefabsToCreate.Length){
					nextObj = 0;
				}
			}
		}
		
		/// <summary>
		/// Same bookkeeping as _Npcs_SaveWaypoint, but when the last slot is counted it also raises
		/// _OnVehicleFinishedWpsReading, which needs a subscriber at that point.
		/// </summary>
		public void _Vehicles_SaveWaypoint(Transform wp, int arrayPos){
			if(_vehicleWaypointsList.Length<=arrayPos){
				SystemManager._SaveLog(this.name, "INVALID WAYPOINT ARRAY POS CALL", true);
				return;
			}
			_vehicleWaypointsList[arrayPos] = wp;
			_vehicleWaypointsReaded ++;
			if(_vehicleWaypointsReaded == _vehicleWaypointsList.Length){
				_vehicleWaypointsAllReady = true;
				_OnVehicleFinishedWpsReading();
			}
		}
		
		public void _Vehicles_DestroyAll(){
			// Spawns answer _DestroyVehicles by destroying what is still in the shared pool; the
			// on-scene list here is only replaced.
			_vehiclesOnScene = new List<VehicleCarController>();
			_vehiclesCreated = 0;
			GameObject[] spawns = GameObject.FindGameObjectsWithTag(GameManager.Instance._tagSpawnSystem);
			for(int a=0;a<spawns.Length;a++){
				spawns[a].SendMessage("_DestroyVehicles");
			}
			SystemManager._SaveLog(this.name, "All vehicles on scene destroyed and spawns reseted" , false);
		}
		
		void _Vehicles_CreateNpcsToDrivePool(){
			if(!GameManager.Instance._canPopulateCity){
				return;
			}
			_npcsToDrivePoolList = new List<GameObject>();
			// Driver pool size is the vehicle cap plus 12, so 27 for the default of 15; prefabs
			// are cycled the same way as in _VehicleBuildPoolList.
			int toCreate = _vehiclesMaxPermittedOnScene + 12;
			int nextObj = 0;
			for(int x=0;x<toCreate;x++){
				GameObject temp = (GameObject)Instantiate(_vehicleNpcsToDrive[nextObj], Vector3.zero, Quaternion.identity);
				temp.SetActive(false);
				temp.transform.parent = _parentForCreatedNpcs;
				_npcsToDrivePoolList.Add(temp);
				nextObj ++;
				if(nextObj >= _vehicleNpcsToDrive.Length){
					nextObj = 0;
				}
			}
			SystemManager._SaveLog(this.name, "NPCs to drive pool list created!", false);
		}
		
		public void _Vehicles_StartPopulate(){
			if(!GameManager.Instance._canPopulateCity){
				return;
			}
			// Both pools are built before any spawn is enabled, and the ready flag is set last, so
			// the first spawn tick finds objects ready.
			_VehicleBuildPoolList();
			_Vehicles_CreateNpcsToDrivePool();
			GameObject[] spawns = GameObject.FindGameObjectsWithTag(GameManager.Instance._tagSpawnSystem);
			for(int a=0;a<spawns.Length;a++){
				spawns[a].SendMessage("_EnableSpawn_VEHICLE");
			}
			_vehiclesReadyToCreate = true;
		}
		
		public void _Vehicle_ObjRemoveFromPool(){
			// SpawnSystem reads the vehicle at index 0 before calling this, so both sides rely on
			// the front of the list being the object handed out.
			_vehiclesPoolList.RemoveAt(0);
		}
		
		//PUT VEHICLE BACK IN POOL
		public void _Vehicle_ObjReturnToPool(VehicleCarController carScript){
			// The car is parked off to the side at (-100,0,0) and stays active. The loop below
			// already removes it from the on-scene list, so the following _Vehicles_DecrementCount
			// call removes another entry only if the same controller was listed twice.
			carScript.transform.position = Vector3.zero + new Vector3(-100, 0, 0);
			carScript.transform.rotation = Quaternion.identity;
			_vehiclesPoolList.Add(carScript.gameObject);
			for(int a=0;a<_vehiclesOnScene.Count;a++){
				if(carScript == _vehiclesOnScene[a]){
					_vehiclesOnScene.RemoveAt(a);
					break;
				}
			}
			_Vehicles_DecrementCount(carScript);
		}
		
		public void _Vehicles_IncrementCount(VehicleCarController temp){
			_vehiclesCreated ++;
			_vehiclesOnScene.Add(temp);
		}
		
		public void _Vehicles_DecrementCount(VehicleCarController temp){
			bool deleted = false;
			for(int a=0;a<_vehiclesOnScene.Count;a++){
				if(temp==_vehiclesOnScene[a]){
					deleted = true;
					_vehiclesOnScene.RemoveAt(a);
					break;
				}
			}
			if(!deleted){
			}
		}
		
		/// <summary>
		/// Linear scan that stops at the first vehicle closer than
		/// _vehicleMinSpawnDistanceEachOther; with no vehicles on scene it returns false.
		/// </summary>
		public bool _Vehicles_IsAnyVehicleTooNear(Vector3 position){
			bool isTooNear = false;
			for(int a=0;a<_vehiclesOnScene.Count;a++){
				if(Vector3.Distance(_vehiclesOnScene[a].transform.position, position) < _vehicleMinSpawnDistanceEachOther){
					isTooNear = true;
					break;
				}
			}
			return isTooNear;
		}
	
		/// <summary>
		/// Takes the driver from the front of the pool; an empty pool throws on index 0. The name
		/// uses the current _vehiclesCreated value.
		/// </summary>
		public GameObject _Vehicles_GetNextNpcToDrive (VehicleCarController vehicleToDrive){
			GameObject newNpcDriver = _npcsToDrivePoolList[0];
			_npcsToDrivePoolList.RemoveAt (0);
			newNpcDriver.name = "NpcDriving_" + CityManager.Instance._vehiclesCreated;
			newNpcDriver.SetActive (true);
			NpcController npcController = newNpcDriver.GetComponent<NpcController> ();
			npcController._Vehicle_SetAsDriversDirect (vehicleToDrive);
			return newNpcDriver;
		}

		public void _Vehicles_ReturnNpcDriverToPool(NpcController npcDriver){
			// Deactivated and moved to the origin before it goes back to the end of the pool.
			npcDriver.gameObject.SetActive (false);
			npcDriver.transform.position = Vector3.zero;
			npcDriver.transform.rotation = Quaternion.identity;
			_npcsToDrivePoolList.Add (npcDriver.gameObject);
		}

		public bool _canCreateNewVehicle{
			get{
				if(!_vehiclesReadyToCreate){
					return false;
				}
				int _temp_maxAllowed = _vehiclesMaxPermittedOnScene;
				// Unlike the NPC cap, dawn is not halved here; during late night and midnight, 15
				// becomes 7.
				if(GameManager.Instance._gameDayTime == _eDayTime.lateNight || GameManager.Instance._gameDayTime == _eDayTime.midNight){
					_temp_maxAllowed = _temp_maxAllowed/2;
				}
				if(_vehiclesOnScene.Count >= _temp_maxAllowed){
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Reading this property has a side effect: each read returns the current option and
		/// advances a cursor that wraps. With options [4,9,2], successive reads give 4, 9, 2, 4. An
		/// empty option list throws.
		/// </summary>
		public int _vehicleGetDestinationID{
			get{
				int nextWpIndex = 0;
				nextWpIndex = _vehicleWaypointsDestinationOptions[_vehicleNpcNextDestinationId];
				_vehicleNpcNextDestinationId ++;
				if(_vehicleNpcNextDestinationId >= _vehicleWaypointsDestinationOptions.Count){
					_vehicleNpcNextDestinationId = 0;
				}
				return nextWpIndex;
			}
		}
	#endregion


	#region PARKED_VEHICLES
		
		public int _parkedVehiclesMax = 120;
		public float _parkedVehicleChancePerSpawn = 50.0f;
		public GameObject[]						_parkedVehiclesToCreate;
		
		[System.NonSerialized]
		public List<Transform>				_parkPositionsList;
		
		public void _ParkedVehicles_DestroyAll(){
			// Destroys every object carrying the parked tag, not only those created by
			// _ParkedVehicles_CreateAll.
			GameObject[] parked = GameObject.FindGameObjectsWithTag(GameManager.Instance._tagVehicleParked);
			for(int a=0; a<parked.Length; a++){
				Destroy(parked[a]);
			}
			SystemManager._SaveLog(this.name, "All Parked vehicles destroyed!" , false);
		}
		
		public void _ParkedVehicles_Populate(){
			// The park position list is rebuilt from tagged objects on every call, in whatever
			// order Unity returns them.
			_parkPositionsList = new List<Transform>();
			GameObject[] allPossibles = GameObject.FindGameObjectsWithTag(GameManager.Instance._tagParkPosition);
			for(int a=0; a<allPossibles.Length; a++){
				_parkPositionsList.Add(allPossibles[a].transform);
			}
			_ParkedVehicles_CreateAll();
		}
		
		/// <summary>
		/// Walks the park positions until _parkedVehiclesMax cars exist. The prefab index advances
		/// for every position, skipped or not, so the prefab chosen depends on the position's order
		/// rather than on how many cars were created.
		/// </summary>
		void _ParkedVehicles_CreateAll(){
			int nextObj = 0;
			int created = 0;
			for(int y=0; y<_parkPositionsList.Count; y++){
				if(created == _parkedVehiclesMax){
					break;
				}
				//CHANCE TO SPAWN FOR VARIATION
				float _temp_chanceToSpawn = Random.Range(1,100);
				if(_temp_chanceToSpawn < _parkedVehicleChancePerSpawn){
					GameObject temp = (GameObject)Instantiate(_parkedVehiclesToCreate[nextObj],_parkPositionsList[y].position, _parkPositionsList[y].rotation);
					temp.transform.parent = _parentForParkedVehicles;
					created ++;
				}
				nextObj ++;
				if(nextObj >= _parkedVehiclesToCreate.Length){
					nextObj = 0;
				}
			}
			SystemManager._SaveLog(this.name, "Parked vehicles created randomly" , false);
		}
	#endregion

}
