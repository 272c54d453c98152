/*
 * Holds serializable data for one map: where player and vehicle spawn, which scene loads, and
 * several switches.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MapControlData
{
	public string 		_labelName = "MapData";
	public Transform 	_playerSpawnPlace;
	public Transform 	_vehicleSpawnPlace;
	
	public _eScenes _sceneToLoad;
	public bool 	_dayTimeWillRun;
	public bool 	_canCreateMissions;
	public bool 	_playerIsNotTheFocus;
}
