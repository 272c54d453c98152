/*
 * A serializable record of one mission: identity and type, scene, marker and false-alarm flags,
 * timing and score values, counters for each passive goal, and the npcs MissionBehavior created
 * for it.
 */
using UnityEngine;
using System.Collections.Generic;

// Data of one mission (set on the mission prefab's MissionBehavior)
[System.Serializable]
public class MissionData
{
	public int _uniqueID;
	public _eMissionID _missionId;
	public _eMissionType _missionType;
	public int _sceneToHappen;
	public Transform _missionMarker;
	public bool _falseAlarm;
	public bool _falseAlarm_checked;
	
	/// <summary>
	/// Set from Time.time in _PrepareMission, so it is in seconds since the game started.
	/// </summary>
	public float _timeStarted;
	public float _timeToComplete;
	public float _completeScore;
	public float _completeWithInjuriesScore;
	
	//passive goals
	public int _ticketsToApply;
	public int _ticketsAppliedValid;
	public int _ticketsAppliedInvalid;
	public int _breathalyzersToApply;
	public int _breathalyzersApplied;
	public int _speedCheckToApply;
	public int _speedCheckApplied;
	public int _roadCheckToApply;
	public int _roadChecksApplied;
	
	//npcs of the mission
	public string _criminalsTextDescription = string.Empty;
	/// <summary>
	/// Raised once per criminal placed by MissionBehavior._CreateCast.
	/// </summary>
	public int _criminalsNpcsCreatedInScene;
	public int _criminalsNpcsFinalized;
	/// <summary>
	/// These start empty and _PrepareMission replaces them with new lists.
	/// </summary>
	public List<NpcController> _criminalsCreated = new List<NpcController>();
	public List<NpcController> _npcsCreated = new List<NpcController>();
	public List<NpcController> _npcsCuriousCreated = new List<NpcController>();
}
