// Inside scenes: the police station (5, its desk menu is the HUD's), MiniMarket (6), Factory (8), the pubs (10, 11): the door back (their spawn places are GameWorld's).
using UnityEngine;

public static partial class Scenes
{
	// 5: the station's HUD menu (computer, warrant, ammo, end of shift, leave) shows here; the computer and the door out
	public static void StationInside()
	{
		GameCommon();
		Computer("StationComputer", new Vector3(3, 1, 3));
		MapChange("Exit", _eSpawnPlayerPlace.policeStationOutside, new Vector3(0, 1, -6), 4);
	}

	// 6, 8, 10, 11: a room with the way back out
	public static void Inside(_eScenes scene)
	{
		GameCommon();
		_eSpawnPlayerPlace back = _eSpawnPlayerPlace.mapCenter_fromWest;
		if (scene == _eScenes.Factory) { back = _eSpawnPlayerPlace.mapNorth_fromCenter; }
		if (scene == _eScenes.MapCenter_GasPubInside) { back = _eSpawnPlayerPlace.mapCenter_fromSouth; }
		MapChange("Exit", back, new Vector3(0, 1, -6), 4);
	}
}
