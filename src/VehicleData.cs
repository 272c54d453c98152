using UnityEngine;

[System.Serializable]
public class VehicleData
{
	public string _vehicleName;
	public _eVehiclePoliceType _vehiclePoliceType;
	public _eVehicleCivilianType _vehicleCivilianType;
	public float _costToBuy;
	//effeciency bar
	public float _fuelDecrease = 0.2f; //0.0 - 1.0 //higher, bad for gasoline
	public float _damageResistance = 30.0f; 			// 0.0 - 100 //higher, bad for player
	public float _maxSpeed = 110.0f;  //MPH				// 0.0 - 120 //higher, good for player
	public float _horsePower = 150.0f; 			// 0.0 - 200 //higher, good for player
}
