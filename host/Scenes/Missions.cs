// MissionManager's lists: passive and per-map direct mission prefabs (MissionBehavior + MissionData, cast spots) and the cast's prefabs.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// direct missions and their cast: victims, criminals, curious
	static readonly _eMissionID[] _directIds = {
		_eMissionID.directDrunk, _eMissionID.directThief, _eMissionID.directVandalism, _eMissionID.directAssault,
		_eMissionID.directInjuredPerson, _eMissionID.directAccessory, _eMissionID.directBurglary, _eMissionID.directRobbery,
		_eMissionID.directDrugPossession, _eMissionID.directDrugTrafficking, _eMissionID.directKidnapping, _eMissionID.directMurder
	};
	/// <summary>
	/// One row per entry of _directIds, in the same order: victim, criminal and curious spot
	/// counts; row 7, directRobbery, is {1,2,2}. It must have as many rows as _directIds, else
	/// Directs throws.
	/// </summary>
	static readonly int[,] _directCast = { { 0, 1, 1 }, { 1, 1, 1 }, { 0, 1, 1 }, { 1, 1, 1 }, { 1, 0, 1 }, { 0, 2, 0 }, { 0, 1, 0 }, { 1, 2, 2 }, { 0, 1, 0 }, { 0, 2, 0 }, { 1, 1, 0 }, { 1, 1, 2 } };

	// MissionLists(mm): fills MissionManager's mission lists, ticket cars and cast prefabs (City.cs builders)
	public static void MissionLists(MissionManager mm)
	{
		mm._missionsPassives = new List<MissionSeparator>();
		// Each id below passiveRoadBlock becomes one passive prefab, added in order, so the list
		// index equals (int)id; each gets 2 of the check that matches its id and 0 of the others.
		for (int i = 0; i < (int)_eMissionID.passiveRoadBlock; i++) {//tickets, breathalyzers, speed checks, road checks: index = (int)id
			_eMissionID id = (_eMissionID)i;
			// Scene -1 is stored as _sceneToHappen and leaves the prefab name without a scene
			// suffix; score 100.
			MissionBehavior mb = MissionPrefab(id, _eMissionType.passive, -1, 100);
			MissionData d = mb._missionData;
			d._ticketsToApply = id == _eMissionID.passiveTickets ? 2 : 0;
			d._breathalyzersToApply = id == _eMissionID.passiveBreathalyzers ? 2 : 0;
			d._speedCheckToApply = id == _eMissionID.passiveSpeedCheck ? 2 : 0;
			d._roadCheckToApply = id == _eMissionID.passiveRoadCheck ? 2 : 0;
			mm._missionsPassives.Add(Separator(id, mb.gameObject));
		}
		// Each map gets its own twelve separators, with prefabs named after that map.
		mm._missionsDirectMapCenter = Directs(_eScenes.MapCenter);
		mm._missionsDirectMapNorth = Directs(_eScenes.MapNorth);
		mm._missionsDirectMapSouth = Directs(_eScenes.MapSouth);
		mm._missionsDirectMapNorthwest = Directs(_eScenes.MapNorthwest);
		mm._missionsDirectMapNortheast = Directs(_eScenes.MapNortheast);
		mm._missionsDirectMapEast = Directs(_eScenes.MapEast);
		mm._missionsDirectMapWest = Directs(_eScenes.MapWest);
		mm._vehiclesForTickets = new GameObject[] { ParkedPrefab("TicketSedan") };
		mm._npcsVictimsPrefabs = new GameObject[] { NpcPrefab("VictimMale", _eGender.male), NpcPrefab("VictimFemale", _eGender.female) };
		mm._npcsCriminalsPrefabs = new GameObject[] { NpcPrefab("CriminalMale", _eGender.male), NpcPrefab("CriminalFemale", _eGender.female) };
	}

	// one separator per direct mission, its spots on the sidewalks inside the city block (x = -45 / 45)
	static List<MissionSeparator> Directs(_eScenes map)
	{
		List<MissionSeparator> list = new List<MissionSeparator>();
		for (int k = 0; k < _directIds.Length; k++) {
			_eMissionID id = _directIds[k];
			MissionBehavior mb = MissionPrefab(id, _eMissionType.direct, (int)map, 200);
			GameObject g = mb.gameObject;
			// Even k sits at x -45, odd k at 45, and z rises 16 per pair from -40: k 5 gives
			// (45,0,-8), k 11 gives (45,0,40).
			Vector3 at = new Vector3(k % 2 == 0 ? -45 : 45, 0, -40 + 16 * (k / 2));
			mb._markerSpot = Point(g, "Marker", at);
			// Victims, criminals and curious stand at fixed offsets around the marker; Spots lines
			// each group up along x.
			mb._victimsSpots = Spots(g, "VictimSpot", _directCast[k, 0], at + new Vector3(0, 0, 2));
			mb._criminalsSpots = Spots(g, "CriminalSpot", _directCast[k, 1], at + new Vector3(-1, 0, -2));
			mb._curiousSpots = Spots(g, "CuriousSpot", _directCast[k, 2], at + new Vector3(3, 0, 4));
			mb._victimsInPanic = id == _eMissionID.directThief || id == _eMissionID.directAssault || id == _eMissionID.directRobbery || id == _eMissionID.directKidnapping;
			mb._victimsInjured = id == _eMissionID.directInjuredPerson || id == _eMissionID.directMurder;
			mb._criminalsRobVictims = id == _eMissionID.directThief || id == _eMissionID.directRobbery;
			mb._criminalsDrunk = id == _eMissionID.directDrunk;
			mb._criminalsHaveDrugs = id == _eMissionID.directDrugPossession || id == _eMissionID.directDrugTrafficking;
			mb._criminalsAreDrugDealers = id == _eMissionID.directDrugTrafficking;
			// Only directInjuredPerson has a criminal count of 0 in _directCast, so only it gets
			// true here.
			mb._victimsWithoutSuspectDetails = _directCast[k, 1] == 0;//no criminal to describe
			mb._criminalsWaypoints = mb._criminalsRobVictims ? "3a11" : string.Empty;//the robbers' way off along the sidewalk
			list.Add(Separator(id, g));
			// list[k] is the separator just added, since exactly one is added per k; burglary ends
			// with two variations, the regular prefab and the false alarm at the same spot.
			if (id == _eMissionID.directBurglary) {
				list[k]._missionsVariationsPrefab = new GameObject[] { g, FalseAlarm(map, at) };
			}
		}
		return list;
	}

	// the burglary's other variation: an alarm went off, the owner at the door saw no one
	static GameObject FalseAlarm(_eScenes map, Vector3 at)
	{
		// Same id, scene and score as the regular burglary; the name suffix keeps the two prefabs
		// apart, and only a marker and one victim spot are set.
		MissionBehavior mb = MissionPrefab(_eMissionID.directBurglary, _eMissionType.direct, (int)map, 200);
		mb.gameObject.name += "_FalseAlarm";
		mb._missionData._falseAlarm = true;
		mb._markerSpot = Point(mb.gameObject, "Marker", at);
		mb._victimsSpots = Spots(mb.gameObject, "VictimSpot", 1, at + new Vector3(0, 0, 2));
		mb._victimsWithoutSuspectDetails = true;
		return mb.gameObject;
	}

	// a mission prefab at the origin: its spots are map positions
	static MissionBehavior MissionPrefab(_eMissionID id, _eMissionType type, int scene, float score)
	{
		// Named "Mission_" plus the id, plus "_" and the scene when scene is 0 or more, as
		// Mission_directDrunk_MapNorth.
		MissionBehavior mb = Prefab("Mission_" + id + (scene >= 0 ? "_" + (_eScenes)scene : "")).AddComponent<MissionBehavior>();
		MissionData d = new MissionData();
		d._missionId = id;
		d._missionType = type;
		d._sceneToHappen = scene;
		// Passive missions get 900 to complete, direct ones 600; the injury score is half, so 200
		// gives 100.
		d._timeToComplete = type == _eMissionType.passive ? 900 : 600;
		d._completeScore = score;
		d._completeWithInjuriesScore = score / 2;
		mb._missionData = d;
		return mb;
	}

	static MissionSeparator Separator(_eMissionID id, GameObject prefab)
	{
		MissionSeparator s = new MissionSeparator();
		s._missionType = id;
		s._missionsVariationsPrefab = new GameObject[] { prefab };
		return s;
	}

	static Transform[] Spots(GameObject g, string name, int n, Vector3 at)
	{
		Transform[] a = new Transform[n];
		// Spot i sits 1.5·i along x from at, so three spots span 0, 1.5 and 3; n 0 gives an empty
		// array.
		for (int i = 0; i < n; i++) { a[i] = Point(g, name + i, at + new Vector3(1.5f * i, 0, 0)); }
		return a;
	}
}
