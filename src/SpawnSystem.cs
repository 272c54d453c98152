/*
 * Feeds either pedestrians or vehicles into the scene, depending on _spawnType. Start resets both
 * modes, which for pedestrians builds this spawn's own pool over several physics steps, and then
 * schedules a repeating _SpawnProcess. Each tick it checks that spawning is enabled, no creation
 * is in progress, the main target is within activation distance and CityManager's cap allows one
 * more. It then takes an object from the pool. Pedestrians come from a pool owned by this spawn,
 * while vehicles come from CityManager's shared pool. CityManager drives these instances through
 * SendMessage by method name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnSystem : MonoBehaviour {
	
	public bool								_enableSpawn;
	public bool								_readyToSpawn;
	/// <summary>
	/// Set while an object is being placed so that ticks are skipped. _Vehicle_GetNextSpawnPoint
	/// also clears it to tell the caller to abort.
	/// </summary>
	public bool								_creatingPoolObj;
	
	public _eNpcType							_spawnType;
	public float							_timerToCheckSpawn 			= 1f;
	public float							_distanceToActivateVObj 	= 200f;
	public float							_distanceMinToSpawn			= 70f;
	public float							_distanceForTheObjToDestroy	= 150;
	/// <summary>
	/// Per-spawn cap, halved with integer division when GameManager reports darkness, so 5 becomes
	/// 2.
	/// </summary>
	public int 								_maxObjsAtThisSpawn 		= 5;
	[System.NonSerialized]
	public float							_currentDistanceToMainTarget;
	[ SerializeField ]
	GameObject[]							_objsPrefabs;
	[System.NonSerialized]
	Transform 								_mainTarget;
	[System.NonSerialized]
	Transform 								_placeToSpawn;

	[System.NonSerialized]
	public List<GameObject>				_npcsOnScene;
	
	[System.NonSerialized]
	public List<GameObject>				_npcPoolList;
	/// <summary>
	/// Each string is a comma-separated list of waypoint indices. An entry may be a number followed
	/// by 'a' or 'r' and more text, and only the first entry's leading number is read here.
	/// </summary>
	public string[]						_npcWaypointsPaths;
	[System.NonSerialized]
	public int							_npcNextWaypointPath;
	[System.NonSerialized]
	public int							_lastSpawnPositionId;
	
	//IDLE [Sentado/Pendurado/deitado...]
	public bool							_npcBeginsIdle;
	public Transform[]					_npcsIdleSpawnPos;
	int									_npcsIdleNextSpawnPoint;
	
	
	//VEHICLE
	public Transform[]					_vehiclesSpawnPoints;
	[System.NonSerialized]
	public int							_vehicleCurrentSpawnPoint;
	/// <summary>
	/// Private and never assigned in this class, so vehicles spawn at the spawn point's own height.
	/// </summary>
	float									_vehicleAdjustY;
	[System.NonSerialized]
	public int							_vehiclesSpawned;
	
	void OnEnable(){
	}

	void OnDisable(){
	}
	
	void Awake(){
	}
	
	// Use this for initialization
	void Start () {
		_ResetNPC();
		_ResetVehicle();
		float randomTime = Random.Range(0.3f,0.6f);
		// The first check runs _timerToCheckSpawn+2 seconds after Start. After that it repeats
		// every _timerToCheckSpawn plus a random 0.3 to 0.6 seconds, picked once per spawn so
		// different spawns drift apart; with the default of 1, that is a first check at 3 s and a
		// period of 1.3 to 1.6 s.
		InvokeRepeating("_SpawnProcess",_timerToCheckSpawn+2,_timerToCheckSpawn+ randomTime);
		if(_mainTarget == null){
				// The camera becomes the target whenever none is assigned.
				_mainTarget = CameraManager.Instance.transform;
		}
	}
	
	void _SpawnProcess () {
		if(!_enableSpawn){
			return;
		}
		if(_creatingPoolObj){
			return;
		}
		if(_mainTarget==null){
			SystemManager._SaveLog(this.name, "Spawn system controller HAVE NO MAIN TARGET" , true);
			return;
		}

		if(_spawnType==_eNpcType.pedestrian){
			if(!_readyToSpawn){
				return;
			}
			// When the city cap is reached, this tick does nothing.
			if(!CityManager.Instance._canCreateNewNpc){
			}else{
				if(_npcPoolList.Count>0){
					_currentDistanceToMainTarget = Vector3.Distance(_mainTarget.position, this.transform.position);
					if(
						_currentDistanceToMainTarget < _distanceToActivateVObj
					){
						_NPCs_EnablePoolObj();
					}
				}
			}
		}else if(_spawnType==_eNpcType.vehicle){
			if (!CityManager.Instance._vehiclesReadyToCreate) {
				return;
			}
			if (!CityManager.Instance._canCreateNewVehicle) {
			} else {
				if (CityManager.Instance._vehiclesPoolList.Count > 0) {
					_currentDistanceToMainTarget = Vector3.Distance (_mainTarget.position, this.transform.position);
					if (_currentDistanceToMainTarget < _distanceToActivateVObj) {
						_Vehicle_EnablePoolObj ();
					}
				}
			}
		}
	}
	
	//NPCs
	public string _GetNearestSpawnPath(Vector3 posToCompare){
		string nearestSpawn = string.Empty;
		int nextWpIndex = 0;
		float nearestDistance = 1000000000;
		for(int x=0;x<_npcWaypointsPaths.Length;x++){
			string pathStr = _npcWaypointsPaths[x];
			string[] wpsPositions = pathStr.Split(',');
			for(int y=0;y<wpsPositions.Length;y++){
				string[] verifyArrival = wpsPositions[y].Split('a');
				if(verifyArrival.Length>1){
					nextWpIndex = int.Parse(verifyArrival[0]);
					GameObject tempWp = GameObject.Find(CityManager.Instance._npcWaypointName + nextWpIndex);
					float _distanceTemp = Vector3.Distance(posToCompare, tempWp.transform.position);
					if(_distanceTemp<nearestDistance){
						nearestSpawn = pathStr;
						nearestDistance = _distanceTemp;
					}
					break;
				}
				string[] verifyRun = wpsPositions[y].Split('r');
				if(verifyRun.Length>1){
					nextWpIndex = int.Parse(verifyRun[0]);
					GameObject tempWp = GameObject.Find(CityManager.Instance._npcWaypointName + nextWpIndex);
					float _distanceTemp = Vector3.Distance(posToCompare, tempWp.transform.position);
					if(_distanceTemp<nearestDistance){
						nearestSpawn = pathStr;
						nearestDistance = _distanceTemp;
					}
					break;
				}
				nextWpIndex = int.Parse(wpsPositions[y]);
				GameObject temp = GameObject.Find(CityManager.Instance._npcWaypointName + nextWpIndex);
				float distanceTemp = Vector3.Distance(posToCompare, temp.transform.position);
				if(distanceTemp < nearestDistance){
					nearestSpawn = pathStr;
					nearestDistance = distanceTemp;
				}
				break;
			}
		}
		return nearestSpawn;
	}
	
	/// <summary>
	/// Coroutine that creates one inactive object per physics step to spread out the instantiation
	/// cost. It sets _readyToSpawn one step after the last object, so a pool of 5 takes 6 fixed
	/// updates.
	/// </summary>
	public IEnumerator _BuildPoolList(){
		_npcPoolList = new List<GameObject>();
		_npcsOnScene = new List<GameObject>();
		_creatingPoolObj = false;
		_npcNextWaypointPath = 0;
		int nextObj = 0;
		for(int x=0;x<_maxObjsAtThisSpawn;x++){
			GameObject temp = (GameObject)Instantiate(_objsPrefabs[nextObj], Vector3.zero, Quaternion.identity);
			temp.SetActive(false);
			temp.transform.parent = CityManager.Instance._parentForCreatedNpcs;
			_npcPoolList.Add(temp);
			nextObj ++;
			if(nextObj >= _objsPrefabs.Length){
				nextObj = 0;
			}
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForFixedUpdate();
		_readyToSpawn = true;
	}
	
	//RESET AND BUILD POOL LIST
	public void _ResetNPC(){
		if(_spawnType!=_eNpcType.pedestrian){
			return;
		}
		// Spawning resumes only after CityManager sends _EnableSpawn_NPC and the coroutine has
		// finished; the objects in the previous pool are not destroyed here.
		_enableSpawn = false;
			_readyToSpawn = false;
			StartCoroutine(_BuildPoolList());
	}
	
	//DESTROY ALL CREATED OBJECTS
	public void _DestroyNpcs(){
		if(_spawnType!=_eNpcType.pedestrian){
			return;
		}
		// Destroys both active and pooled NPCs and replaces the lists; CityManager's own count is
		// reset by _Npcs_DestroyAll, which sends this message.
		for(int x=0;x<_npcsOnScene.Count;x++){
			Destroy(_npcsOnScene[x]);
		}
		for(int x=0;x<_npcPoolList.Count;x++){
			Destroy(_npcPoolList[x]);
		}
		_npcPoolList = new List<GameObject>();
		_npcsOnScene = new List<GameObject>();
	}
	
	public void _EnableSpawn_NPC(){
		if(_spawnType!=_eNpcType.pedestrian){
			return;
		}
		_enableSpawn = true;
	}
	
	
	//CREATE NEW NPC AND SET TO SPAWN POSITION
	void _NPCs_EnablePoolObj(){
		_creatingPoolObj = true;
		int nextWpIndex = 0;
		int _tempMaxObjs = _maxObjsAtThisSpawn;
		if(GameManager.Instance._isItDark){
			_tempMaxObjs = _tempMaxObjs/2;
		}
		for(int x=_npcsOnScene.Count;x<_tempMaxObjs;x++){
			if(CityManager.Instance._canCreateNewNpc){
				
				if(!_npcBeginsIdle){
					
					string pathStr = _npcWaypointsPaths[_npcNextWaypointPath];
					string[] wpsPositions = pathStr.Split(',');
					for(int y=0;y<wpsPositions.Length;y++){
						string[] verifyArrival = wpsPositions[y].Split('a');
						if(verifyArrival.Length>1){
							nextWpIndex = int.Parse(verifyArrival[0]);
							break;
						}
						string[] verifyRun = wpsPositions[y].Split('r');
						if(verifyRun.Length>1){
							nextWpIndex = int.Parse(verifyRun[0]);
							break;
						}
						nextWpIndex = int.Parse(wpsPositions[y]);
						break;
					}
				
				GameObject newNpc = _npcPoolList[0];
				_npcPoolList.RemoveAt(0);
				// The index comes from the path string and is looked up in CityManager's waypoint
				// array, which must already be filled.
				newNpc.transform.position = CityManager.Instance._npcWaypointsList[nextWpIndex].position + new Vector3(Random.Range(-1f,1f), 0, Random.Range(-1f,1f));
				newNpc.transform.rotation = Quaternion.Euler(0, CityManager.Instance._npcWaypointsList[nextWpIndex].rotation.eulerAngles.y, 0);
				newNpc.name = "NPC_" + CityManager.Instance._npcsCreated;
				newNpc.SetActive(true);
				
				NpcController npcController = newNpc.GetComponent<NpcController>();
				npcController._Waypoints_SearchPath(_npcWaypointsPaths[_npcNextWaypointPath],false);
				npcController._myPoolingSystem = this;
				npcController._EnableNPC(_distanceForTheObjToDestroy);
				_npcNextWaypointPath ++;
				if(_npcNextWaypointPath >= _npcWaypointsPaths.Length){
					_npcNextWaypointPath = 0;
				}
				
				CityManager.Instance._Npcs_IncrementCount(npcController);
				
				_npcsOnScene.Add (newNpc);
				
				}else{
					
					// The idle cursor advances even when the point is rejected below, so the next
					// tick tries the next position.
					Transform nextSpawnIdle = _npcsIdleSpawnPos[_npcsIdleNextSpawnPoint];
					_npcsIdleNextSpawnPoint ++;
					if(_npcsIdleNextSpawnPoint > (_npcsIdleSpawnPos.Length-1)){
						_npcsIdleNextSpawnPoint = 0;
					}
					
					float _currentDisTemp = Vector3.Distance(_mainTarget.position, nextSpawnIdle.position);
					// Idle NPCs only appear farther than _distanceMinToSpawn from the main target,
					// which is 70 units by default.
					if(_currentDisTemp > _distanceMinToSpawn){
					
						GameObject newNpc = _npcPoolList[0];
						_npcPoolList.RemoveAt(0);
						
						newNpc.transform.position = nextSpawnIdle.position + new Vector3(Random.Range(-1f,1f), 0, Random.Range(-1f,1f));
						newNpc.transform.rotation = Quaternion.Euler(0, nextSpawnIdle.rotation.eulerAngles.y, 0);
						newNpc.name = "NPC.IDLE_" + CityManager.Instance._npcsCreated;
						newNpc.SetActive(true);
						
						NpcController npcController = newNpc.GetComponent<NpcController>();
						npcController._myPoolingSystem = this;
						npcController._EnableNPC(_distanceForTheObjToDestroy);
						// The idle branch also advances the path cursor, although idle NPCs
						// receive no path.
						_npcNextWaypointPath ++;
						if(_npcNextWaypointPath >= _npcWaypointsPaths.Length){
							_npcNextWaypointPath = 0;
						}
					
						CityManager.Instance._Npcs_IncrementCount(npcController);
					
						_npcsOnScene.Add (newNpc);
					}
				}
				
			}else{
				break;
			}
		}
		_creatingPoolObj = false;
	}
	
	//PUT NPC BACK TO POOL
	public void _NPC_ObjReturnToPool(NpcController npcScript){
		npcScript.gameObject.SetActive(false);
		npcScript.transform.position = Vector3.zero;
		npcScript.transform.rotation = Quaternion.identity;
		_npcPoolList.Add (npcScript.gameObject);
		for(int a=0;a<_npcsOnScene.Count;a++){
			if(npcScript.name == _npcsOnScene[a].name){
				_npcsOnScene.RemoveAt(a);
				break;
			}
		}
		CityManager.Instance._Npcs_DecrementCount(npcScript);
	}
	
	
	//VEHICLE SECTION
	public void _ResetVehicle(){
		if(_spawnType!=_eNpcType.vehicle){
			return;
		}
		_enableSpawn = false;
		// Vehicle spawns are marked ready at once because their pool lives in CityManager and is
		// built by _Vehicles_StartPopulate.
		_readyToSpawn = true;
	}
	
	
	//DESTROY ALL CREATED OBJECTS
	public void _DestroyVehicles(){
		if(_spawnType!=_eNpcType.vehicle){
			return;
		}
		// The pool is shared, so the first vehicle spawn receiving _DestroyVehicles destroys it
		// and replaces the list, and later spawns find it empty.
		for(int x=0;x<CityManager.Instance._vehiclesPoolList.Count;x++){
			Destroy(CityManager.Instance._vehiclesPoolList[x]);
		}
		CityManager.Instance._vehiclesPoolList = new List<GameObject>();
	}
	
	public void _EnableSpawn_VEHICLE(){
		if(_spawnType!=_eNpcType.vehicle){
			return;
		}
		_enableSpawn = true;
	}
	
	
	/// <summary>
	/// Places at most one vehicle per tick because of the break after a successful spawn. The
	/// destination is read before a spawn point is chosen, so an aborted attempt still advances
	/// CityManager's destination cursor.
	/// </summary>
	void _Vehicle_EnablePoolObj(){
		_creatingPoolObj = true;
		if(CityManager.Instance._vehiclesPoolList.Count>0){
			int _tempMaxObjs = _maxObjsAtThisSpawn;
			if(GameManager.Instance._isItDark){
				_tempMaxObjs = _tempMaxObjs/2;
			}
			for(int x=_vehiclesSpawned;x<_tempMaxObjs;x++){
				if(CityManager.Instance._canCreateNewVehicle){
					int nextDestinationID = 0;
					nextDestinationID = CityManager.Instance._vehicleGetDestinationID;
					GameObject newVehicle = CityManager.Instance._vehiclesPoolList[0];
					_Vehicle_GetNextSpawnPoint();
					// An abort leaves the vehicle at the front of the pool, untouched.
					if(_creatingPoolObj == false){
						break;
					}
					CityManager.Instance._Vehicle_ObjRemoveFromPool();
					newVehicle.transform.position = _placeToSpawn.position + new Vector3(0, _vehicleAdjustY, 0);
					newVehicle.transform.rotation = _placeToSpawn.rotation;
					newVehicle.name = "Vehicle_" + CityManager.Instance._vehiclesCreated;
					newVehicle.SetActive(true);
					
					// Unparented so the active car no longer sits under the created-vehicles
					// parent.
					newVehicle.transform.parent = null;
					VehicleCarController carScript = newVehicle.GetComponent<VehicleCarController>();	
					carScript._Waypoint_SetDestination(nextDestinationID);
					carScript._aiPoolingSystem = this.transform;
					carScript._AI_EnableVehicle(_distanceForTheObjToDestroy);
					
					// Updates both the per-spawn counter and CityManager's on-scene list.
					_Vehicle_IncrementSpawned();
					CityManager.Instance._Vehicles_IncrementCount(carScript);
					break;
				}else{
					break;
				}
			}
		}
		_creatingPoolObj = false;
	}
	
	/// <summary>
	/// Tries points in rotation from the cursor until one is at least _distanceMinToSpawn from the
	/// target, for up to Length attempts. For example, with 3 points, if point 0 is too near and
	/// point 1 is not, point 1 is chosen and the cursor moves to 2. If all points are too near, the
	/// flag is cleared and the caller aborts.
	/// </summary>
	void _Vehicle_GetNextSpawnPoint(){
		int _maxTry = 0;
		while(true){
			//IS AVAILABLE?
			if(Vector3.Distance(_vehiclesSpawnPoints[_vehicleCurrentSpawnPoint].position, _mainTarget.position) < _distanceMinToSpawn){
				_Vehicle_IncrementSpawnPoint();
			}else{
				_lastSpawnPositionId = _vehicleCurrentSpawnPoint;
				break;
			}
			_maxTry ++;
			if(_maxTry>=_vehiclesSpawnPoints.Length){
				_creatingPoolObj = false;
				break;
			}
		}
		_placeToSpawn = _vehiclesSpawnPoints[_vehicleCurrentSpawnPoint];
		// Moves past the chosen point so the next spawn starts from a different one.
		_Vehicle_IncrementSpawnPoint();
	}
	
	void _Vehicle_IncrementSpawnPoint(){
		_vehicleCurrentSpawnPoint ++;
		if(_vehicleCurrentSpawnPoint>=_vehiclesSpawnPoints.Length){
			_vehicleCurrentSpawnPoint = 0;
		}
	}
	
	public void _Vehicle_IncrementSpawned(){
		_vehiclesSpawned ++;
		// Clamped so the counter never exceeds the per-spawn cap.
		if(_vehiclesSpawned > _maxObjsAtThisSpawn){
			_vehiclesSpawned = _maxObjsAtThisSpawn;
		}
	}
	
	public void _Vehicle_DecrementSpawned(){
		_vehiclesSpawned --;
		if(_vehiclesSpawned < 0){
			_vehiclesSpawned = 0;
		}
	}

}
