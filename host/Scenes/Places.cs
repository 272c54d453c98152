// Inside scenes: the police station (5, its desk menu is the HUD's), MiniMarket (6), Factory (8), the pubs (10, 11): spawn point and the door back.
using UnityEngine;

public static partial class Scenes
{
	// 5: the station's HUD menu (computer, warrant, ammo, end of shift, leave) shows here; the computer and the door out
	public static void StationInside()
	{
		GameCommon();
		SpawnPoint(_eSpawnPlayerPlace.policeStationInside, Vector3.zero, 0, new Vector3(0, 0, -40));
		InteractionType comp = Interact("StationComputer", _eInteractionType.computer, new Vector3(3, 1, 3));
		PlayerComputer pc = comp.gameObject.AddComponent<PlayerComputer>();
		pc.gui1 = Skin("gui1");
		pc.gui1_email = Skin("gui1_email");
		Textures(pc);
		MapChange("Exit", _eSpawnPlayerPlace.policeStationOutside, new Vector3(0, 1, -6), 4);
	}

	// 6, 8, 10, 11: a room with the way back out
	public static void Inside(_eScenes scene)
	{
		GameCommon();
		_eSpawnPlayerPlace place = _eSpawnPlayerPlace.mapCenter_miniMarket, back = _eSpawnPlayerPlace.mapCenter_fromWest;
		if (scene == _eScenes.Factory) { place = _eSpawnPlayerPlace.mapNorth_factoryIndustry; back = _eSpawnPlayerPlace.mapNorth_fromCenter; }
		if (scene == _eScenes.MapCenter_PubInside) { place = _eSpawnPlayerPlace.mapCenter_pub; }
		if (scene == _eScenes.MapCenter_GasPubInside) { place = _eSpawnPlayerPlace.mapCenter_gasStation; back = _eSpawnPlayerPlace.mapCenter_fromSouth; }
		SpawnPoint(place, Vector3.zero, 0, new Vector3(0, 0, -40));
		MapChange("Exit", back, new Vector3(0, 1, -6), 4);
	}
}
