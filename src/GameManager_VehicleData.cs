/*
 * Looks up vehicle stat records by type and toggles the player vehicle's map icon. Each lookup
 * scans its array and returns the first record of the matching type, or a new default VehicleData
 * when none matches.
 */
using UnityEngine;

public partial class GameManager : MonoBehaviour 
{
	//##################################
	//########### VEHICLE DATA ACCESS ###########################
	public VehicleData _Vehicle_GetEmergencyData(_eVehiclePoliceType vehicleType)
	{
		VehicleData boundTemp = new VehicleData();
		
		for(int x = 0; x < _vehicleData_emergency.Length; x++){
			
			if(_vehicleData_emergency[x]._vehiclePoliceType == vehicleType){
				boundTemp = _vehicleData_emergency[x];
				break;
			}
		}
		
		return boundTemp;
	}
	public VehicleData _Vehicle_GetCivilianData(_eVehicleCivilianType vehicleType)
	{
		VehicleData boundTemp = new VehicleData();
		
		for(int x = 0; x < _vehicleData_civilian.Length; x++){
			
			if(_vehicleData_civilian[x]._vehicleCivilianType == vehicleType){
				boundTemp = _vehicleData_civilian[x];
				break;
			}
		}
		
		return boundTemp;
	}
	
	public void _Vehicle_SetMarker(bool valor)
	{
		_vehicleMarker.SetVisibility(valor);
	}
}
