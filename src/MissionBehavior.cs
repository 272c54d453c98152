/*
 * _PrepareMission stamps the MissionData with its id, start time and marker, gives it fresh npc
 * lists and keeps the object alive across scene loads; only direct missions then get a cast.
 * _CreateCast asks MissionManager for one victim, criminal or onlooker object per spot, places
 * each there, links every victim with every criminal and can start a robbery. _DestroyMission
 * removes the listed npcs, unlinking each from the player first, then the mission object itself.
 */
using UnityEngine;
using System.Collections.Generic;

// Mission prefab (MissionManager lists): holds the mission's data, creates its cast where the prefab's spots are, removes it at the end
public class MissionBehavior : MonoBehaviour
{
	public MissionData _missionData;
	
	//direct missions: one npc per spot (children of the prefab)
	public Transform[] _victimsSpots;
	public Transform[] _criminalsSpots;
	public Transform[] _curiousSpots;
	public Transform _markerSpot;
	public string _criminalsWaypoints = string.Empty;//path the criminals follow, empty: nearest
	public bool _victimsInPanic;
	public bool _victimsInjured;//lying hurt: an ambulance rescues them
	public bool _victimsWithoutSuspectDetails;
	public bool _criminalsRobVictims;
	public bool _criminalsDrunk;
	public bool _criminalsHaveDrugs;
	public bool _criminalsAreDrugDealers;
	
	public void _PrepareMission(int uniqueId)
	{
		_missionData._uniqueID = uniqueId;
		_missionData._timeStarted = Time.time;
		_missionData._missionMarker = _markerSpot;
		// New lists replace any filled in the inspector, so every mission starts with no npcs.
		_missionData._npcsCreated = new List<NpcController>();
		_missionData._criminalsCreated = new List<NpcController>();
		_missionData._npcsCuriousCreated = new List<NpcController>();
		
		//lives while the mission runs (kept in the player's mission list)
		DontDestroyOnLoad(gameObject);
		
		if(_missionData._missionType == _eMissionType.direct){
			_CreateCast();
		}
	}
	
	void _CreateCast()
	{
		MissionManager manager = MissionManager.Instance;
		
		for(int i = 0; i < _victimsSpots.Length; i++)
		{
			// The victim's name ends with its spot index and, after _PlaceNpc, the mission id: the
			// second victim of mission 7 ends in "1_7".
			NpcController victim = _PlaceNpc(manager._Mission_CreateVictim(), _victimsSpots[i], manager._victimName + i);
			victim._Mission_PREPARE(this, true, _victimsInPanic, false);
			victim._mVictim_noSuspectDetails = _victimsWithoutSuspectDetails;
			victim._mVictim_isFalseAlarmNpc = _missionData._falseAlarm;
			if(_victimsInjured){
				victim._SetINJURED(30);
			}
			_missionData._npcsCreated.Add(victim);
		}
		
		for(int i = 0; i < _criminalsSpots.Length; i++)
		{
			NpcController criminal = _PlaceNpc(manager._Mission_CreateCriminal(), _criminalsSpots[i], manager._criminalName + i);
			criminal._Mission_PREPARE(this, false, false, _criminalsDrunk);
			// The drunk setting goes both to _Mission_PREPARE and to the high-alcohol flag the
			// breathalyzer checks.
			criminal._criminal_hasHighAlcohol = _criminalsDrunk;
			criminal._criminal_hasDrugs = _criminalsHaveDrugs;
			criminal._missionIsDrugDealer = _criminalsAreDrugDealers;
			// Criminals get a path search only when a waypoint name is set.
			if(_criminalsWaypoints != string.Empty){
				criminal._Waypoints_SearchPath(_criminalsWaypoints, _criminalsRobVictims);
			}
			_missionData._criminalsCreated.Add(criminal);
			// Counts each criminal placed, so it equals the criminals list length after this loop.
			_missionData._criminalsNpcsCreatedInScene++;
		}
		
		//who saw whom
		for(int v = 0; v < _missionData._npcsCreated.Count; v++){
			for(int c = 0; c < _missionData._criminalsCreated.Count; c++){
				// Every pair is linked both ways: 2 victims and 3 criminals give each victim 3
				// criminals and each criminal 2 victims.
				_missionData._npcsCreated[v]._missionMyCriminals.Add(_missionData._criminalsCreated[c]);
				_missionData._criminalsCreated[c]._missionMyVictims.Add(_missionData._npcsCreated[v]);
			}
		}
		
		//a robbery in progress
		if(_criminalsRobVictims && _missionData._npcsCreated.Count > 0){
			for(int c = 0; c < _missionData._criminalsCreated.Count; c++){
				_missionData._criminalsCreated[c]._Criminal_StartRobbingVictim(0);
			}
			for(int v = 0; v < _missionData._npcsCreated.Count; v++){
				_missionData._npcsCreated[v]._Victim_StartToBeenRobbed();
			}
		}
		
		//onlookers stare at the scene
		for(int i = 0; i < _curiousSpots.Length; i++)
		{
			NpcController curious = _PlaceNpc(manager._Mission_CreateCuriousNpc(), _curiousSpots[i], manager._npcCuriousName + i);
			// Onlookers face the marker, or the mission object itself when no marker is set.
			curious._Mission_SetCuriousNpc(this, _markerSpot != null ? _markerSpot : transform);
			_missionData._npcsCuriousCreated.Add(curious);
		}
	}
	
	NpcController _PlaceNpc(GameObject obj, Transform spot, string npcName)
	{
		obj.name = npcName + "_" + _missionData._uniqueID;
		obj.transform.position = spot.position;
		obj.transform.rotation = spot.rotation;
		NpcController npc = obj.GetComponent<NpcController>();
		// The spot is kept on the npc so it can refer back to where it was spawned.
		npc._missionSpawnPosition = spot;
		return npc;
	}
	
	//mission removed: its cast leaves with it
	public void _DestroyMission()
	{
		_DestroyNpcs(_missionData._npcsCreated);
		_DestroyNpcs(_missionData._criminalsCreated);
		_DestroyNpcs(_missionData._npcsCuriousCreated);
		Destroy(gameObject);
	}
	
	void _DestroyNpcs(List<NpcController> npcs)
	{
		for(int i = 0; i < npcs.Count; i++){
			// Npcs already destroyed elsewhere compare equal to null under Unity's == and are
			// skipped.
			if(npcs[i] == null){
				continue;
			}
			// Clears the player's links to this npc before it goes, so no arrest state points at a
			// destroyed object.
			if(PlayerController.Instance != null){
				PlayerController.Instance._Interact_LoseAllLinksToArrested(npcs[i]);
			}
			Destroy(npcs[i].gameObject);
		}
	}
}
