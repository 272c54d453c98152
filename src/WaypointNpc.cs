using UnityEngine;
using System.Collections.Generic;

// Waypoint named WaypointNpc_n (pedestrians) or WaypointVehicle_n (roads): registers with CityManager; the road ones give the next waypoints
public class WaypointNpc : MonoBehaviour
{
	public Transform _roadDirection_front;
	public Transform _roadDirection_left;
	public Transform _roadDirection_right;
	public int _roadId;
	public bool _isDestination = true;//cars may be sent here
	
	void Awake()
	{
		//once for all waypoints (static handlers)
		CityManager._OnSearchForWps -= _RegisterAll;
		CityManager._OnSearchForWps += _RegisterAll;
		CityManager._OnVehicleFinishedWpsReading -= _FillDestinations;
		CityManager._OnVehicleFinishedWpsReading += _FillDestinations;
	}
	
	//CityManager asks for the waypoints of the scene: size its lists, then each one saves itself at its number
	static void _RegisterAll()
	{
		CityManager city = CityManager.Instance;
		WaypointNpc[] all = FindObjectsOfType<WaypointNpc>();
		
		int npcWps = 0;
		int vehicleWps = 0;
		for(int i = 0; i < all.Length; i++){
			if(all[i].name.StartsWith(city._npcWaypointName)){ npcWps++; }
			else if(all[i].name.StartsWith(city._vehicleWaypointsName)){ vehicleWps++; }
		}
		city._npcWaypointsList = new Transform[npcWps];
		city._vehicleWaypointsList = new Transform[vehicleWps];
		city._vehicleWaypointsDestinationOptions = new List<int>();
		city._vehicleNpcNextDestinationId = 0;
		
		for(int i = 0; i < all.Length; i++){
			string wpName = all[i].name;
			if(wpName.StartsWith(city._npcWaypointName)){
				city._Npcs_SaveWaypoint(all[i].transform, int.Parse(wpName.Substring(city._npcWaypointName.Length)));
			}
			else if(wpName.StartsWith(city._vehicleWaypointsName)){
				city._Vehicles_SaveWaypoint(all[i].transform, int.Parse(wpName.Substring(city._vehicleWaypointsName.Length)));
			}
		}
	}
	
	//all road waypoints read: the ones cars can drive to
	static void _FillDestinations()
	{
		CityManager city = CityManager.Instance;
		for(int i = 0; i < city._vehicleWaypointsList.Length; i++){
			if(city._vehicleWaypointsList[i].GetComponent<WaypointNpc>()._isDestination){
				city._vehicleWaypointsDestinationOptions.Add(i);
			}
		}
	}
}
