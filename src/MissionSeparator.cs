using UnityEngine;

// One mission kind of MissionManager's lists and its prefab variations
[System.Serializable]
public class MissionSeparator
{
	public _eMissionID _missionType;
	public GameObject[] _missionsVariationsPrefab;
}
