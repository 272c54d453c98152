using UnityEngine;

// A group of objects of one type (VehicleCarCustom's lists)
[System.Serializable]
public class GameObjectTypes
{
	public GameObject[] _objectTypes;
}
