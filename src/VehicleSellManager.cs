/*
 * A single-instance manager that fills the vehicle store at Start. It cycles through the sale
 * prefabs and spawns one at each spawn point.
 */
using UnityEngine;

public class VehicleSellManager : MonoBehaviour
{
	private static VehicleSellManager instance;
	public static VehicleSellManager Instance
	{
		get { return instance; }
	}
	
	void Awake()
	{
	   // A second manager destroys its whole GameObject, so the first instance stays.
	   if(instance != null)
		{
			Destroy(this.gameObject);
			return;
		}
		
		instance = this;
	}
	//--------------------


	public Transform[] _spawnPlaces;
	public GameObject[] _vehiclesToSell;

	
	public Transform _vehiclePoliceStoreSpawn;
	public Transform _vehicleCivilianStoreSpawn;
	public Transform _cameraBuyTarget;
	public Transform _cameraBuyPosition;
	
	//--------------------
	
	// Use this for initialization
	void Start()
	{
		SpawnVehiclesToSell();
	}
	
	//--------------------
	
	void SpawnVehiclesToSell()
	{
		if(_spawnPlaces.Length == 0 || _vehiclesToSell.Length == 0)
		{
			return;
		}
		
		// The prefab index wraps around. With 8 prefabs and 15 spots, spots 0 to 7 get prefabs 0
		// to 7 and spots 8 to 14 get prefabs 0 to 6.
		int _cont = 0; //cause can have 8 different cars, but 15 spots
		for(int i = 0; i < _spawnPlaces.Length; i++)
		{
			Instantiate(  _vehiclesToSell[_cont], _spawnPlaces[i].position, _spawnPlaces[i].rotation  );
			
			_cont += 1;
			
			if(_cont >= _vehiclesToSell.Length)
			{
				_cont = 0;
			}
		}
		
		SystemManager._SaveLog(this.name, "Vehicles to sell were created in the vehicle store", false);
	}
	//--------------------
}
