// Game scenes' shared part (GameManager and the persistent managers, player and vehicle prefabs, camera, spawn points) and PlayerHouse (7), MapCenter (3)'s start place and way home.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using RootMotion.FinalIK;

public static partial class Scenes
{
	// every spawn place: its scene, position, yaw and its car's place (else 4 m to its right); built once, children of the kept GameManager
	static readonly (_eSpawnPlayerPlace place, _eScenes scene, Vector3 pos, float yaw, Vector3? car)[] _spawnPlaces = {
		(_eSpawnPlayerPlace.playerIntroScene, _eScenes.MapCenter, Vector3.zero, 0, null), (_eSpawnPlayerPlace.playersHouseOutside, _eScenes.MapCenter, new Vector3(20, 0, 0), 90, null),
		(_eSpawnPlayerPlace.policeStationOutside, _eScenes.MapCenter, new Vector3(10, 0, 33), 0, null), (_eSpawnPlayerPlace.mapCenter_hospitalOutside, _eScenes.MapCenter, new Vector3(40, 0, 4), 0, null),
		(_eSpawnPlayerPlace.mapCenter_fromEast, _eScenes.MapCenter, E(70), 270, null), (_eSpawnPlayerPlace.mapCenter_fromNorth, _eScenes.MapCenter, N(70), 180, null),
		(_eSpawnPlayerPlace.mapCenter_fromWest, _eScenes.MapCenter, W(70), 90, null), (_eSpawnPlayerPlace.mapCenter_fromSouth, _eScenes.MapCenter, S(70), 0, null),
		(_eSpawnPlayerPlace.playerInsideHouse, _eScenes.PlayerHouse, Vector3.zero, 0, S(30)), (_eSpawnPlayerPlace.policeStationInside, _eScenes.PoliceStation, Vector3.zero, 0, S(40)),
		(_eSpawnPlayerPlace.mapCenter_miniMarket, _eScenes.MiniMarket, Vector3.zero, 0, S(40)), (_eSpawnPlayerPlace.mapNorth_factoryIndustry, _eScenes.Factory, Vector3.zero, 0, S(40)),
		(_eSpawnPlayerPlace.mapCenter_pub, _eScenes.MapCenter_PubInside, Vector3.zero, 0, S(40)), (_eSpawnPlayerPlace.mapCenter_gasStation, _eScenes.MapCenter_GasPubInside, Vector3.zero, 0, S(40)),
		(_eSpawnPlayerPlace.mapEast_fromCenter, _eScenes.MapEast, W(70), 90, null), (_eSpawnPlayerPlace.mapEast_fromNortheast, _eScenes.MapEast, N(70), 180, null),
		(_eSpawnPlayerPlace.playersGrandparentsHouse, _eScenes.MapEast, new Vector3(-30, 0, -45), 0, null),
		(_eSpawnPlayerPlace.mapNorth_fromCenter, _eScenes.MapNorth, S(70), 0, null), (_eSpawnPlayerPlace.mapNorth_fromNortheast, _eScenes.MapNorth, E(70), 270, null),
		(_eSpawnPlayerPlace.mapNorth_fromNorthwest, _eScenes.MapNorth, W(70), 90, null),
		(_eSpawnPlayerPlace.mapNortheast_fromEast, _eScenes.MapNortheast, S(70), 0, null), (_eSpawnPlayerPlace.mapNortheast_fromNorth, _eScenes.MapNortheast, W(70), 90, null),
		(_eSpawnPlayerPlace.mapNorthwest_fromNorth, _eScenes.MapNorthwest, E(70), 270, null), (_eSpawnPlayerPlace.mapNorthwest_fromWest, _eScenes.MapNorthwest, S(70), 0, null),
		(_eSpawnPlayerPlace.mapNorthwest_suburbanCenter, _eScenes.MapNorthwest, new Vector3(0, 0, 5), 0, null), (_eSpawnPlayerPlace.mapNorthwest_gasStation, _eScenes.MapNorthwest, new Vector3(40, 0, -72), 0, null),
		(_eSpawnPlayerPlace.playersMotherHouse, _eScenes.MapNorthwest, new Vector3(-30, 0, -45), 0, null),
		(_eSpawnPlayerPlace.mapSouth_fromCenter, _eScenes.MapSouth, N(70), 180, null),
		(_eSpawnPlayerPlace.mapWest_fromCenter, _eScenes.MapWest, E(70), 270, null), (_eSpawnPlayerPlace.mapWest_fromNorthwest, _eScenes.MapWest, N(70), 180, null)
	};
	// taxi destination -> spawn place (as GameManager._Player_GetSpawnPlace)
	static readonly _eSpawnPlayerPlace[] _taxiPlace = {
		_eSpawnPlayerPlace.playersHouseOutside, _eSpawnPlayerPlace.policeStationOutside, _eSpawnPlayerPlace.mapCenter_hospitalOutside,
		_eSpawnPlayerPlace.mapCenter_miniMarket, _eSpawnPlayerPlace.mapNorth_factoryIndustry, _eSpawnPlayerPlace.playersMotherHouse,
		_eSpawnPlayerPlace.mapNorthwest_suburbanCenter, _eSpawnPlayerPlace.mapNorthwest_gasStation, _eSpawnPlayerPlace.mapCenter_gasStation,
		_eSpawnPlayerPlace.playersGrandparentsHouse, _eSpawnPlayerPlace.mapCenter_pub
	};

	//####################################
	// API for the scene builders
	// SpawnName(place): the name of a place's spawn point object, "Spawn_" + place (its car spawns at SpawnName + "_vehicle")
	public static string SpawnName(_eSpawnPlayerPlace place) { return "Spawn_" + place; }

	// Interact(name, type, pos[, size]): a root "interact"-tagged trigger box with InteractionType (door, service spot, map change...)
	public static InteractionType Interact(string name, _eInteractionType type, Vector3 pos, float size = 1.5f)
	{
		GameObject g = Root(name, "interact");
		g.transform.position = pos;
		// The trigger is a cube with edge size, centred on the object, so pos is its middle. Size
		// 3 reaches 1.5 m each way.
		Trigger(g, size);
		InteractionType it = g.AddComponent<InteractionType>();
		it._interactionType = type;
		return it;
	}

	// MapChange(name, dest, pos): a map-change trigger leading to the spawn place dest (walk into it, or E)
	public static InteractionType MapChange(string name, _eSpawnPlayerPlace dest, Vector3 pos, float size = 2f)
	{
		// The default trigger is 2 m, and the city exits pass 4. The destination is read into the
		// spawn tables that GameCommon builds.
		InteractionType it = Interact(name, _eInteractionType.mapChange, pos, size);
		it._destinyPlaceForDoor = dest;
		return it;
	}

	// Door(name, pos, dest): a door (knock/kick/warrant) with its leaf as _doorObj; dest is where it leads (none: stays)
	public static InteractionType Door(string name, Vector3 pos, _eSpawnPlayerPlace dest = _eSpawnPlayerPlace.none)
	{
		InteractionType it = Interact(name, _eInteractionType.door, pos);
		// The leaf is a child at the door's own origin. Doors use Interact's default 1.5 m
		// trigger.
		it._doorObj = Child(it.gameObject, name + "Leaf");
		it._destinyPlaceForDoor = dest;
		return it;
	}

	// Computer(name, pos): a computer spot with PlayerComputer (e-mail, retire...)
	public static PlayerComputer Computer(string name, Vector3 pos)
	{
		// PlayerComputer sits on the trigger's own object.
		PlayerComputer pc = Interact(name, _eInteractionType.computer, pos).gameObject.AddComponent<PlayerComputer>();
		pc.gui1 = Skin("gui1");
		pc.gui1_email = Skin("gui1_email");
		// Textures fills only the Texture2D fields still null after the two skins are set.
		Textures(pc);
		return pc;
	}

	// Trigger(g, size): a trigger box collider on g
	public static BoxCollider Trigger(GameObject g, float size)
	{
		BoxCollider c = g.AddComponent<BoxCollider>();
		// The centre stays at the object's origin; callers move it when needed, as the traffic
		// items do.
		c.size = new Vector3(size, size, size);
		c.isTrigger = true;
		return c;
	}

	// Audio(parent, name[, clip]): a child with AudioSource and AudioObjConfig
	public static AudioObjConfig Audio(GameObject parent, string name, AudioClip clip = null)
	{
		GameObject g = Child(parent, name);
		// With playOnAwake turned off, nothing sounds when Build wakes the roots.
		g.AddComponent<AudioSource>().playOnAwake = false;
		AudioObjConfig a = g.AddComponent<AudioObjConfig>();
		// Without a clip given, a blank one named after the child is used, so Audio(p, "Voice")
		// plays the clip "Voice".
		a._audioClip = clip ?? Clip(name);
		return a;
	}

	// Textures(component): every null Texture2D field gets a blank texture named after the field
	public static void Textures(Component c)
	{
		// GetFields returns public inherited fields but not the private fields of base classes,
		// unlike Set's walk up BaseType. Only exact Texture2D fields match, so Texture2D[] lists
		// are left alone.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
			if (f.FieldType == typeof(Texture2D) && f.GetValue(c) == null) {
				// Fields already set keep their value, so this must run after the explicit
				// assignments. The name "_bgPicture" becomes the texture "bgPicture".
				f.SetValue(c, Tex(f.Name.TrimStart('_')));
			}
		}
	}

	public static Texture2D[] Texs(string name, int n)
	{
		Texture2D[] a = new Texture2D[n];
		// The textures are named by index, for example "rank0", "rank1" and so on.
		for (int i = 0; i < n; i++) { a[i] = Tex(name + i); }
		return a;
	}

	// Lights(parent, name, n): n child objects with a Light
	public static Light[] Lights(GameObject parent, string name, int n)
	{
		Light[] a = new Light[n];
		// Each light sits on its own child named by index, "AlarmLight0" and "AlarmLight1" for
		// n=2.
		for (int i = 0; i < n; i++) { a[i] = Child(parent, name + i).AddComponent<Light>(); }
		return a;
	}

	static GameObject[] Objs(Light[] l)
	{
		// Some car fields take the lights' objects, not the Light components, and this converts
		// them.
		return Array.ConvertAll(l, x => x.gameObject);
	}

	static GameObjectTypes Group(GameObject parent, string name, int n)
	{
		GameObjectTypes t = new GameObjectTypes();
		t._objectTypes = new GameObject[n];
		// The n children are named by index under the parent, for example "WheelsA0" to
		// "WheelsA3".
		for (int i = 0; i < n; i++) { t._objectTypes[i] = Child(parent, name + i); }
		return t;
	}

	// SellManager: this scene's VehicleSellManager (GameCommon makes one per scene; the dealership's builder fills its lists and moves its spawn/camera children)
	public static VehicleSellManager SellManager;

	//####################################
	// GameCommon(): first call of every game scene's builder: camera, PlayerSpawnOnMap, and once the GameManager with the persistent managers
	public static void GameCommon()
	{
		// The camera, the spawn helper and the sell manager are built in every game scene,
		// including the ones that return early below.
		GameCamera();
		Root("_PlayerSpawnOnMap").AddComponent<PlayerSpawnOnMap>();
		GameObject sell = Root("_VehicleSellManager");
		SellManager = sell.AddComponent<VehicleSellManager>();
		SellManager._vehiclePoliceStoreSpawn = Child(sell, "PoliceStoreSpawn").transform;
		SellManager._vehicleCivilianStoreSpawn = Child(sell, "CivilianStoreSpawn").transform;
		SellManager._cameraBuyTarget = Child(sell, "CameraBuyTarget").transform;
		// All four children start at the manager's origin. Dealership moves them only on
		// MapCenter, and elsewhere they stay at the origin.
		SellManager._cameraBuyPosition = Child(sell, "CameraBuyPosition").transform;
		// On a later game scene the kept manager already exists, together with its spawn points,
		// prefabs, HUD and missions. Building stops here so none of it is made twice.
		if (GameManager.Instance != null) {
			return;
		}
		// The root stays inactive until the end of Build, like every Root, so its children are all
		// wired before it wakes.
		GameObject root = Root("_GameManager");
		GameManager gm = root.AddComponent<GameManager>();

		// the spawn places (player and car) of every scene, and the taxi's
		gm._mapControlDatas = new MapControlData[_spawnPlaces.Length];
		// Both taxi arrays run parallel to _taxiPlace: slot d holds the spawn of _taxiPlace[d].
		gm._taxiDestinySpawns = new Transform[_taxiPlace.Length];
		gm._taxiDestinySpawns_vehicles = new Transform[_taxiPlace.Length];
		foreach (var sp in _spawnPlaces) {
			// Yaw is in degrees around y. 0 faces +z (north) and 90 faces +x (east).
			Quaternion rot = Quaternion.Euler(0, sp.yaw, 0);
			MapControlData md = new MapControlData();
			md._labelName = SpawnName(sp.place);
			md._sceneToLoad = sp.scene;
			md._dayTimeWillRun = true;
			// Only the seven city maps are keys of _exits, so interiors such as PlayerHouse get
			// false.
			md._canCreateMissions = _exits.ContainsKey(sp.scene);//the city maps
			md._playerSpawnPlace = Point(root, md._labelName, sp.pos);
			// Without a car place, the car goes 4 m to the spawn's right. For playersHouseOutside
			// at (20,0,0) with yaw 90, rot*(4,0,0) is (0,0,-4), which gives (20,0,-4). The root
			// sits at the origin, so local equals world here.
			md._vehicleSpawnPlace = Point(root, md._labelName + "_vehicle", sp.car ?? sp.pos + rot * new Vector3(4, 0, 0));
			// The player and the car face the same yaw, even when the car's place is given
			// explicitly.
			md._playerSpawnPlace.rotation = md._vehicleSpawnPlace.rotation = rot;
			gm._mapControlDatas[(int)sp.place] = md;
			// Places missing from the taxi list give -1 and are skipped.
			int d = Array.IndexOf(_taxiPlace, sp.place);
			if (d >= 0) {
				gm._taxiDestinySpawns[d] = md._playerSpawnPlace;
				gm._taxiDestinySpawns_vehicles[d] = md._vehicleSpawnPlace;
			}
		}

		Set(gm, "_prefabsPlayerController", new GameObject[] { PlayerPrefab("PlayerMale"), PlayerPrefab("PlayerFemale") });
		// Each enum's none value is taken as its count, so the loops make one prefab and one data
		// entry per value below none.
		int nPolice = (int)_eVehiclePoliceType.none, nCivil = (int)_eVehicleCivilianType.none;
		GameObject[] police = new GameObject[nPolice];
		gm._vehicleData_emergency = new VehicleData[nPolice];
		// The names are indexed by i, so a police type count above five would throw
		// IndexOutOfRangeException.
		string[] policeNames = { "Crow", "Charger", "SUV", "Unmarked", "Copa" };
		for (int i = 0; i < nPolice; i++) {
			police[i] = CarPrefab("Police_" + (_eVehiclePoliceType)i, "vehiclePolice", (_eVehiclePoliceType)i, _eVehicleCivilianType.none);
			// The prices rise by 10000 per type, from 20000 for i=0 to 60000 for i=4.
			gm._vehicleData_emergency[i] = CarData(policeNames[i], (_eVehiclePoliceType)i, _eVehicleCivilianType.none, 20000 + 10000 * i);
		}
		GameObject[] civil = new GameObject[nCivil];
		gm._vehicleData_civilian = new VehicleData[nCivil];
		for (int i = 0; i < nCivil; i++) {
			// The "vehicleDriveable" tag makes CarPrefab add the store paint to each civilian car.
			civil[i] = CarPrefab("Civilian_" + i, "vehicleDriveable", _eVehiclePoliceType.none, (_eVehicleCivilianType)i);
			gm._vehicleData_civilian[i] = CarData("Sedan", _eVehiclePoliceType.none, (_eVehicleCivilianType)i, 8000);
		}
		// Both prefab lists are private and are set through reflection after the loops have filled
		// them.
		Set(gm, "_prefabsPoliceVehicles", police);
		Set(gm, "_prefabsCivilianVehicles", civil);

		gm._vehicleMarker = Child(root, "VehicleMarker").AddComponent<KGFMapIcon>();
		gm._fxGunShoot = Fx("FxGunShoot");
		gm._fxGunBullet = Fx("FxGunBullet");
		gm._fxVehicleHit = Fx("FxVehicleHit");
		// One effect is made per _eHitType value, in enum order, and each is named after its
		// value, for example "FxHit_metal".
		gm._fxHitTypes = Array.ConvertAll((_eHitType[])Enum.GetValues(typeof(_eHitType)), h => Fx("FxHit_" + h));
		gm._evidenceGun = Fx("EvidenceGun", "evidence");
		gm._evidenceDrugSack = Fx("EvidenceDrugSack", "evidence");
		gm._evidenceCocaine = Fx("EvidenceCocaine", "evidence");
		gm._evidenceWallet = Fx("EvidenceWallet", "evidence");
		GameObject cut = Prefab("CutSceneIntro", "cutScene");
		cut.AddComponent<CutScene>();
		gm._cutScenes = new GameObject[] { cut };
		gm._monthlyMaxDays = new int[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
		gm._ranksScoreRequirement = new int[gm._rankMax];
		// Each requirement is 500 times a triangular number: i=0 gives 500*1*2/2=500, then 1500,
		// 3000 and 5000. The table has _rankMax entries.
		for (int i = 0; i < gm._ranksScoreRequirement.Length; i++) { gm._ranksScoreRequirement[i] = 500 * (i + 1) * (i + 2) / 2; }
		// Only the first mail is marked to arrive when the game starts; the others carry their own
		// in-game dates.
		gm._emailsToReceive = new List<EmailData> {
			Email(_eEmailRegistry.welcome, "Police department", 2004, 3, 1, true),
			Email(_eEmailRegistry.mother, "Mom", 2004, 3, 2, false),
			Email(_eEmailRegistry.grandparents, "Grandma", 2004, 3, 5, false),
			Email(_eEmailRegistry.friends, "Friends", 2004, 3, 9, false)
		};
		gm._loadPicturesToRandom = Texs("loading", 3);
		GameObject cone = Prefab("TrafficCone", "prop");
		cone.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.7f, 0.4f);
		// The cone has two BoxColliders: the small solid one and this 1.5 m trigger, raised 0.75
		// m.
		Trigger(cone, 1.5f).center = new Vector3(0, 0.75f, 0);//picked up by the interact key (the player's chest-high ray)
		cone.AddComponent<InteractionItem>()._fatherObj = cone;
		GameObject radar = Prefab("TrafficRadar", "prop");
		radar.AddComponent<BoxCollider>().size = new Vector3(0.5f, 1.2f, 0.5f);
		Trigger(radar, 1.5f).center = new Vector3(0, 0.75f, 0);
		InteractionItem radarItem = radar.AddComponent<InteractionItem>();
		// The radar sets its type; the cone keeps the field's default.
		radarItem._type = _eTrafficItem.trafficRadar;
		radarItem._fatherObj = radar;
		PropSpeedRadar sr = radar.AddComponent<PropSpeedRadar>();
		sr._radarLight = Child(radar, "RadarLight").AddComponent<Light>();
		sr._radarAudio = Audio(radar, "RadarBeep");
		sr._interactionScript = radarItem;
		// The order is cone, then radar, the same as the player prefab's _trafficItemsInHands
		// (ConeInHands, RadarInHands).
		gm._trafficItemsPrefab = new GameObject[] { cone, radar };
		// The arguments are damage as a signed change, hit distance, rounds per magazine and
		// magazines. Melee reaches 1.5 m with no magazines, and the taser has one shot in each of
		// 5 magazines.
		gm._weaponDataMelee = Weapon(_eCharacterAction.melee, -10, 1.5f, 0, 0);
		gm._weaponDataGun = Weapon(_eCharacterAction.gun, -35, 60, 12, 3);
		gm._weaponDataSubmachine = Weapon(_eCharacterAction.subMachineGun, -25, 60, 30, 3);
		gm._weaponDataShotgun = Weapon(_eCharacterAction.shotgun, -60, 20, 6, 3);
		gm._weaponDataTaser = Weapon(_eCharacterAction.taser, -5, 8, 1, 5);

		// HUD
		PlayerHUD hud = Child(root, "_PlayerHUD").AddComponent<PlayerHUD>();
		hud._gui1 = Skin("gui1");
		hud._statusBars = Texs("statusBar", 3);
		// There is one rank texture more than the requirement table's _rankMax entries.
		hud._ranksTextures = Texs("rank", gm._rankMax + 1);
		hud._missionIcons = Texs("missionIcon", 3);
		// There is one texture per value of the weather and menu-icon enums.
		hud._weatherTypes = Texs("weather", Enum.GetValues(typeof(_eDayWeather)).Length);
		hud._playerMenuIcons = Texs("menuIcon", Enum.GetValues(typeof(_eGameMenuIcon)).Length);
		// This runs after the lists, so only the HUD's single Texture2D fields still null get
		// blanks.
		Textures(hud);

		// missions (the lists are filled by the missions' builder)
		MissionManager mm = Child(root, "_MissionManager").AddComponent<MissionManager>();
		mm._audioRadioCentral = Audio(mm.gameObject, "RadioCentral");
		mm._missionDirTarget = Child(mm.gameObject, "MissionDirTarget").transform;
		mm._missionPoliceStationArrested = Child(mm.gameObject, "PoliceStationArrested").transform;
		// The marker is a child of the direction target, so moving the target moves its icon and
		// its 4 m trigger too.
		GameObject marker = Child(mm._missionDirTarget.gameObject, "MissionMarker", true, "marker");//the map icon and trigger go with the target
		Box(marker, new Vector3(4, 4, 4), Vector3.zero, true);
		mm._missionMarkerIcon = marker.AddComponent<KGFMapIcon>();
		MissionLists(mm);

		// city events
		CityEventsManager ce = Child(root, "_CityEventsManager").AddComponent<CityEventsManager>();
		ce.gui1 = Skin("gui1");
		ce._bgPicture = Tex("cityEventBackground");
		ce._eventSoundSource = Audio(ce.gameObject, "CityEventSound");
		ce._cityEventsList = new List<CityEventData> {
			CityEvent(_eCityEvents.newYear, 1, 1, 296), CityEvent(_eCityEvents.cityBirthday, 4, 15, 291),
			CityEvent(_eCityEvents.musicShow, 6, 20, 293), CityEvent(_eCityEvents.sportsEvent, 8, 10, 294),
			CityEvent(_eCityEvents.religiousEvent, 10, 12, 295), CityEvent(_eCityEvents.christmas, 12, 25, 292)
		};
		int[] family = { 5, 9, 289, 7, 22, 287, 9, 3, 300, 11, 18, 301 };//birthdays: month, day, whose (Birthday - Brother...)
		for (int i = 0; i < family.Length; i += 3) {
			// The triples are read at i 0, 3, 6 and 9, and i/3 adds 0 to 3 to birthdayBrothers.
			// Each birthday uses text 297 and takes its second text id from the triple, for
			// example 289 for the first.
			ce._cityEventsList.Add(CityEvent(_eCityEvents.birthdayBrothers + i / 3, family[i], family[i + 1], 297));
			ce._cityEventsList[ce._cityEventsList.Count - 1]._eventTextId2 = family[i + 2];
		}
		// Every value from partyBrothers to partyGrandparents, both ends included, gets an entry
		// with a nominal date.
		for (_eCityEvents e = _eCityEvents.partyBrothers; e <= _eCityEvents.partyGrandparents; e++) {
			ce._cityEventsList.Add(CityEvent(e, 1, 1, 298));//going out by phone: started only by the call
			ce._cityEventsList[ce._cityEventsList.Count - 1]._mustBeManuallyCalled = true;
		}

		// map, sky, minimap
		MapSystem map = Child(root, "_MapSystem").AddComponent<MapSystem>();
		GameObject mapCam = Child(map.gameObject, "MapBigCamera");
		// The overview camera hangs 500 m above the map system's origin.
		mapCam.transform.localPosition = new Vector3(0, 500, 0);
		map._mapBig_camera = mapCam.AddComponent<Camera>();
		map._mapZoomOutPos = Child(map.gameObject, "MapZoomOutPos").transform;
		// The four place textures run parallel to the four text ids below.
		map._mapPlacesAvailable = Texs("mapPlace", 4);
		map._mapIdForTexts = new int[] { 321, 322, 323, 324 };
		map._mapRegionTextId = 314;
		Child(root, "_TOD_Sky").AddComponent<TOD_Sky>();
		Child(root, "_KGFMapSystem").AddComponent<KGFMapSystem>();
	}

	// the scene's camera: CameraManager, CameraFx and the aim IK follow targets
	static void GameCamera()
	{
		// Camera(true) makes the camera a scene root tagged MainCamera, with CameraFx.
		GameObject cam = Camera(true);
		CameraManager cm = cam.AddComponent<CameraManager>();
		// All five aim targets start at the camera's origin as children, so they move with it.
		cm._aimIk_standNoAim = Child(cam, "AimStandNoAim").transform;
		cm._aimIk_standAiming_gun = Child(cam, "AimStandGun").transform;
		cm._aimIk_standAiming_submachine = Child(cam, "AimStandSubmachine").transform;
		cm._aimIk_crouchNoAim = Child(cam, "AimCrouchNoAim").transform;
		cm._aimIk_crouchAiming = Child(cam, "AimCrouchAiming").transform;
	}

	static GameObject Fx(string name, string tag = null)
	{
		GameObject g = Prefab(name, tag);
		// Every effect and evidence prefab is a kept, inactive object with a ParticleSystem; only
		// the evidence ones are tagged.
		g.AddComponent<ParticleSystem>();
		return g;
	}

	static EmailData Email(_eEmailRegistry id, string from, int y, int m, int d, bool atStart)
	{
		EmailData e = new EmailData();
		e._emailID = id;
		e._from = from;
		// The alias is the id's enum name, for example "welcome".
		e._alias = id.ToString();
		e._calendar = new _CalendarInGame { _currentYear = y, _currentMonth = m, _currentDay = d };
		e._receiveWhenStartGame = atStart;
		e._showNewMailMsg = true;
		return e;
	}

	static CityEventData CityEvent(_eCityEvents type, int month, int day, int textId)
	{
		CityEventData e = new CityEventData();
		e._alias = type.ToString();
		e._eventType = type;
		e._everyYear = true;
		// Each event repeats every year at hour 10 of its month and day.
		e._dateToStart = new _CalendarInGame { _currentMonth = month, _currentDay = day, _currentHour = 10 };
		e._eventPicture = Tex("event_" + type, 256, 256);
		e._eventSound = Clip("event_" + type);
		e._eventTextId = textId;
		return e;
	}

	static AttackData Weapon(_eCharacterAction type, float damage, float distance, int magazine, int magazines)
	{
		AttackData a = new AttackData();
		a._actionType = type;
		a._damage = damage;
		a._hitDistance = distance;
		a._timeToCheckHit = 0.2f;
		a._timeToComplete = 0.5f;
		// Only the taser shocks.
		a._taserShock = type == _eCharacterAction.taser;
		// A weapon starts with a full magazine and all its magazines. The timings are fixed for
		// every weapon: hit check at 0.2 s, done at 0.5 s, reload in 1.5 s.
		a._gunBulletsInMagazine = a._gunMaxBulletsInMagazine = magazine;
		a._gunMagazinesLeft = a._gunMaxMagazines = magazines;
		a._gunTimeToReload = 1.5f;
		return a;
	}

	static VehicleData CarData(string name, _eVehiclePoliceType p, _eVehicleCivilianType c, float cost)
	{
		VehicleData d = new VehicleData();
		d._vehicleName = name;
		d._vehiclePoliceType = p;
		d._vehicleCivilianType = c;
		d._costToBuy = cost;
		return d;
	}

	//####################################
	// PlayerPrefab(name): the player: PlayerController (tag Player, collider, kinematic body), CharacterAnimation, PlayerCharGraphics, PlayerPhysicsManager
	public static GameObject PlayerPrefab(string name)
	{
		GameObject p = Prefab(name, "Player");
		BoxCollider col = p.AddComponent<BoxCollider>();
		// The 1.8 m box centred 0.9 m up puts the player's feet at y 0.
		col.size = new Vector3(0.6f, 1.8f, 0.6f);
		col.center = new Vector3(0, 0.9f, 0);
		p.AddComponent<Rigidbody>().isKinematic = true;

		// The model child carries the animation, graphics and aim IK, while the PlayerController
		// stays on the root.
		GameObject model = Child(p, "Model");
		CharacterAnimation ca = model.AddComponent<CharacterAnimation>();
		ca._anim = model.AddComponent<Animator>();
		ca._gunHolsterPosition = Child(model, "GunHolster").transform;
		ca._gunDrawPosition = Child(model, "GunDraw").transform;
		ca._shotGunHolsterPosition = Child(model, "ShotgunHolster").transform;
		ca._shotGunDrawPosition = Child(model, "ShotgunDraw").transform;
		ca._submachineGunDrawPosition = Child(model, "SubmachineDraw").transform;
		ca._taserHolsterPosition = Child(model, "TaserHolster").transform;
		ca._taserDrawPosition = Child(model, "TaserDraw").transform;
		// Each gun starts as a child of its holster spot.
		ca._gunObj = Gun(ca._gunHolsterPosition.gameObject, "Gun");
		ca._shotgunGun = Gun(ca._shotGunHolsterPosition.gameObject, "Shotgun");
		ca._submachineGun = Gun(ca._shotGunHolsterPosition.gameObject, "SubmachineGun");
		ca._taserGun = Gun(ca._taserHolsterPosition.gameObject, "Taser");
		ca._audioFootSteps = Child(model, "FootSteps").AddComponent<AudioFootSteps>();
		// The AudioSource shares the FootSteps object with AudioFootSteps.
		ca._audioFootSteps.gameObject.AddComponent<AudioSource>();

		PlayerCharGraphics cg = model.AddComponent<PlayerCharGraphics>();
		cg._animation = ca;
		GameObject body = Child(model, "Body");
		cg._bodyTexturePlace = body.AddComponent<Renderer>();
		cg._onDutyGraphics = Clothes(model, "Uniform", 2);
		cg._offDutyGraphics = Clothes(model, "Clothes", 5);
		// One inactive child is made per _eItems value below none, named after the value, and set
		// through reflection because _graphicsItems is private.
		GameObject[] items = new GameObject[(int)_eItems.none];
		for (int i = 0; i < items.Length; i++) { items[i] = Child(model, "Item_" + (_eItems)i, false); }
		Set(cg, "_graphicsItems", items);

		PlayerController pc = p.AddComponent<PlayerController>();
		pc._charAnimation = ca;
		pc._charGraphics = cg;
		pc._arrestedFollowPosition = Child(p, "ArrestedFollow").transform;
		// The arrested npc follows 1.2 m behind the player, and the handcuff spot is 0.8 m in
		// front.
		pc._arrestedFollowPosition.localPosition = new Vector3(0, 0, -1.2f);
		pc._arrestedHandCuffPosition = Child(p, "ArrestedHandCuff").transform;
		pc._arrestedHandCuffPosition.localPosition = new Vector3(0, 0, 0.8f);
		// Both start inactive, in the order cone, radar, matching GameManager's
		// _trafficItemsPrefab.
		pc._trafficItemsInHands = new GameObject[] { Child(model, "ConeInHands", false), Child(model, "RadarInHands", false) };
		pc._audioVoice = Audio(p, "Voice");
		// There is one clip per _eVoiceType value, played through the "Voice" source.
		pc._voices = Clips("voice", Enum.GetValues(typeof(_eVoiceType)).Length);
		pc._aimObj = Child(p, "AimObj").AddComponent<PlayerAimObj>();//the aim target, its IK off until aiming
		pc._aimObj._playerController = pc;
		pc._aimObj.aimIK = model.AddComponent<AimIK>();
		pc._aimObj.aimIK.enabled = false;
		// The IK solver aims from a child of the gun's draw position.
		pc._aimObj.aimIK.solver.transform = Child(ca._gunDrawPosition.gameObject, "AimTransform").transform;
		pc._aimObj.pin = Child(pc._aimObj.gameObject, "Pin").transform;

		PlayerPhysicsManager pm = Child(p, "_PlayerPhysicsManager").AddComponent<PlayerPhysicsManager>();
		// The physics manager is a child but follows the player root's transform.
		pm._myTargetToFollow = p.transform;
		return p;
	}

	static Transform Gun(GameObject parent, string name)
	{
		GameObject g = Child(parent, name);
		g.AddComponent<Animator>();
		g.AddComponent<Renderer>();
		// Each gun gets its own Animator, Renderer and GunAnimation.
		g.AddComponent<GunAnimation>();
		return g.transform;
	}

	static ClothesData[] Clothes(GameObject parent, string name, int n)
	{
		ClothesData[] a = new ClothesData[n];
		for (int i = 0; i < n; i++) {
			a[i] = new ClothesData();
			// Each outfit is one inactive child plus a blank "vanish" texture. The counts 2 and 5
			// match the wardrobe's 2 uniforms and 5 clothes per gender.
			a[i]._clothesToActivate = new GameObject[] { Child(parent, name + i, false) };
			a[i]._bodyTextureVanish = Tex(name + "Vanish" + i);
		}
		return a;
	}

	//####################################
	// CarPrefab(name, tag, police, civilian): a drivable car with every part VehicleCarController, VehicleCarWheel and (police) VehicleCarCustom use
	public static GameObject CarPrefab(string name, string tag, _eVehiclePoliceType police, _eVehicleCivilianType civilian)
	{
		GameObject car = Prefab(name, tag);
		Rigidbody rb = car.AddComponent<Rigidbody>();
		rb.mass = 100;//light enough for the wheel torque (horsePower/gear, front wheels): 8 s of throttle reach about 33 MPH
		// The collider spans 1.9 by 4.6 m with its base at y 0.
		rb.drag = 0.1f;
		BoxCollider body = car.AddComponent<BoxCollider>();
		body.size = new Vector3(1.9f, 1.5f, 4.6f);
		body.center = new Vector3(0, 0.75f, 0);
		VehicleCarController vc = car.AddComponent<VehicleCarController>();
		// The controller gets its own VehicleData priced 0, separate from GameManager's purchase
		// tables.
		vc._vehicleData = CarData(name, police, civilian, 0);
		vc._vehiclePoliceType = police;
		vc._vehicleCivilianType = civilian;
		vc._centerOfMass = Child(car, "CenterOfMass").transform;
		vc._centerOfMass.localPosition = new Vector3(0, 0.3f, 0);

		WheelCollider[] wc = Wheels(car);
		Transform[] wg = WheelMeshes(car, wc);
		// Wheels returns FL, FR, BL, BR, so the first two are front; the _isFrontWheel flags below
		// follow the same order.
		vc._frontWheels = new WheelCollider[] { wc[0], wc[1] };
		vc._backWheels = new WheelCollider[] { wc[2], wc[3] };
		VehicleCarWheel vw = Child(car, "WheelControl").AddComponent<VehicleCarWheel>();
		vw._carController = vc;
		Set(vw, "_wheelColliders", wc);
		Set(vw, "_wheelGraphics", wg);
		Set(vw, "_isFrontWheel", new bool[] { true, true, false, false });
		for (int i = 0; i < 4; i++) {
			// This writes indices 0 to 3 of arrays the component already holds; nothing here
			// allocates them.
			vw._particleWheelsSand[i] = Child(vw.gameObject, "Sand" + i).AddComponent<ParticleSystem>();
			vw._particleSkidding[i] = Child(vw.gameObject, "Skid" + i).AddComponent<ParticleSystem>();
		}
		vw._audioSkiddingAsphalt = Audio(vw.gameObject, "SkidAsphalt");
		vw._audioSkiddingOffRoad = Audio(vw.gameObject, "SkidOffRoad");
		vw._audioOffRoad = Audio(vw.gameObject, "OffRoad");
		vc._vehicleWheelScript = vw;

		vc._cameraPositions = new Transform[] { Child(car, "CamPos0").transform };
		vc._refPosAtFrontLeftDoor = Child(car, "FrontLeftDoor").transform;
		// Only the front-left door spot is moved, 1.5 m to the left. The other door and seat spots
		// stay at the car's origin.
		vc._refPosAtFrontLeftDoor.localPosition = new Vector3(-1.5f, 0, 0.5f);
		vc._refPosAtFrontRightDoor = Child(car, "FrontRightDoor").transform;
		vc._refPosAtBackLeftDoor = Child(car, "BackLeftDoor").transform;
		vc._refPosAtBackRightDoor = Child(car, "BackRightDoor").transform;
		vc._refPosAtRearDoor = Child(car, "RearDoor").transform;
		vc._drivingPosition = Child(car, "DrivingPosition").transform;
		vc._passengerFrontPosition = Child(car, "PassengerFront").transform;
		vc._passengerBackLeftPosition = Child(car, "PassengerBackLeft").transform;
		vc._passengerBackRightPosition = Child(car, "PassengerBackRight").transform;
		vc._audioDoorOpen = Audio(car, "DoorOpen");
		vc._audioDoorClose = Audio(car, "DoorClose");
		vc._audioEngineRunning = Audio(car, "EngineRunning");
		vc._audioEngineStarting = Audio(car, "EngineStarting");
		vc._audioEngineEnding = Audio(car, "EngineEnding");
		Set(vc, "_audioCollider", Audio(car, "Collision"));
		vc._doorsOpened = new bool[4];
		// The four door objects run parallel to _doorsOpened.
		vc._doorsObjs = new Transform[] { Child(car, "Door0").transform, Child(car, "Door1").transform, Child(car, "Door2").transform, Child(car, "Door3").transform };
		// The front, brake and rear lights are stored as objects through Objs, while the direction
		// lights keep their Light components.
		vc._lightsOnNormal = Objs(Lights(car, "LightFront", 2));
		vc._lightsOnBreak = Objs(Lights(car, "LightBrake", 2));
		vc._lightsOnRear = Objs(Lights(car, "LightRear", 2));
		vc._lightsDirection = Lights(car, "LightDirection", 4);
		vc._sirenRayCastWay = Child(car, "SirenRayCast").transform;
		vc._aiColliderRayStarter = Child(car, "AiRayStarter").transform;
		vc._aiGraphicsParent = Child(car, "Graphics");
		vc._aiGraphicsParent.AddComponent<Renderer>();
		vc._aiPoliceUnitHeard = Child(car, "PoliceUnitHeard").transform;
		if (police != _eVehiclePoliceType.none) {
			vc._audioSiren = Audio(car, "Siren");
			vc._audioSirenHARD = Audio(car, "SirenHard");
			// Both sirens loop until they are stopped.
			vc._audioSiren.audio.loop = vc._audioSirenHARD.audio.loop = true;
			vc._audioBeepSiren = Audio(car, "SirenBeep");
			GameObject cu = Child(car, "Custom");
			VehicleCarCustom cc = cu.AddComponent<VehicleCarCustom>();
			cc._carController = vc;
			cc._carWheelControl = vw;
			// There are three wheel styles, each a group of four wheel objects.
			cc._wheelTypes = new List<GameObjectTypes> { Group(cu, "WheelsA", 4), Group(cu, "WheelsB", 4), Group(cu, "WheelsC", 4) };
			cc._sirenTypes = new GameObject[] { Child(cu, "LightbarA"), Child(cu, "LightbarB") };
			// Each lightbar gets its own pair of lights, indexed like _sirenTypes.
			cc._sirenLights = new List<GameObjectTypes> { Group(cc._sirenTypes[0], "SirenLightA", 2), Group(cc._sirenTypes[1], "SirenLightB", 2) };
			foreach (GameObjectTypes t in cc._sirenLights) {
				for (int i = 0; i < t._objectTypes.Length; i++) {//each light flashes while the lights are on (active), the two by turns
					t._objectTypes[i].AddComponent<Light>();
					VehicleSiren vs = t._objectTypes[i].AddComponent<VehicleSiren>();
					vs.lightsON = true;
					vs._flashFirst = i == 0;
				}
			}
			cc._sirenMainLights = Lights(cu, "SirenMain", 2);
			cc._sirenSecondaryLights = Lights(cu, "SirenSecondary", 2);
			cc._colorTypes = new List<GameObjectTypes> { Group(cu, "PaintA", 1), Group(cu, "PaintB", 1), Group(cu, "PaintC", 1) };
			vc._customVehicleScript = cc;
			// The car's own siren lights are the first lightbar's pair.
			vc._sirenLights = cc._sirenLights[0]._objectTypes;
			vc._sirenIsHorn = false;
			AudioObjConfig radio = Audio(car, "PoliceRadio");//its chatter, on and off by turns
			radio.gameObject.AddComponent<VehiclePoliceRadio>()._audioConfig = radio;
		}
		else {
			vc._audioSiren = Audio(car, "Horn");//the horn: _sirenIsHorn stays true
		}
		if (tag == "vehicleNpc") {
			// Traffic cars get a random colour on their Graphics renderer.
			RandomPaint(vc._aiGraphicsParent.GetComponent<Renderer>());
		}
		if (tag == "vehicleDriveable") {//the paint bought at the store (VCC._Reset broadcasts _ChangeColor); on the graphics, so the car's body opens no store
			VehicleSellInteraction paint = vc._aiGraphicsParent.AddComponent<VehicleSellInteraction>();
			paint._civilianType = civilian;
			paint._materialToChange = new Material();
			paint._meshsToApply = new Renderer[] { vc._aiGraphicsParent.GetComponent<Renderer>() };
			// The same Material instance fills the renderer's slot, so a colour set on
			// _materialToChange shows on the graphics.
			paint._meshsToApply[0].sharedMaterials = new Material[] { paint._materialToChange };
		}
		return car;
	}

	//####################################
	// 3: MapCenter: the new career's start place and the way home; CityMap adds the rest
	static void MapCenter()
	{
		// GameCommon must come first, because CityMap's Dealership needs its SellManager.
		GameCommon();
		// The entrance at (23,1,0) is 3 m east of the playersHouseOutside spawn at (20,0,0).
		MapChange("HouseEntrance", _eSpawnPlayerPlace.playerInsideHouse, new Vector3(23, 1, 0));
		CityMap(_eScenes.MapCenter);
	}

	//####################################
	// 7: the player's home
	static void PlayerHouse()
	{
		GameCommon();
		// The door is 6 m south of the inside spawn at the origin and leads to the spawn outside
		// the house.
		MapChange("Door", _eSpawnPlayerPlace.playersHouseOutside, new Vector3(0, 1, -6));

		InteractionType bedSpot = Interact("Bed", _eInteractionType.bed, new Vector3(10, 0.5f, 0), 2f);
		bedSpot.gameObject.AddComponent<PlayerBed>()._gui1 = Skin("gui1");

		InteractionType wardSpot = Interact("Wardrobe", _eInteractionType.wardrobe, new Vector3(10, 1, -6));
		PlayerWardrobe wr = wardSpot.gameObject.AddComponent<PlayerWardrobe>();
		wr._gui1 = Skin("gui1");
		wr._uniformsAvailable_male = Texs("uniformMale", 2);
		wr._uniformsAvailable_female = Texs("uniformFemale", 2);
		wr._clothesAvailable_male = Texs("clothesMale", 5);
		// The counts, 2 uniforms and 5 clothes, match the player prefab's Clothes sets.
		wr._clothesAvailable_female = Texs("clothesFemale", 5);

		Computer("Computer", new Vector3(10, 1, 6));

		// furniture: one type per _userData._houseObjsSaved slot, three variations each
		GameObject house = Root("_PlayerHouseManager");
		PlayerHouseManager hm = house.AddComponent<PlayerHouseManager>();
		hm.gui1 = Skin("gui1");
		int types = 13;
		hm._cameraPreviewPos = new Transform[types];
		hm._cameraPreviewTarget = new Transform[types];
		for (int i = 0; i < types; i++) {
			string n = ((_eHouseObjs)i).ToString();
			// If (_eHouseObjs)i has no name, ToString gives its number, for example "12", and the
			// slot becomes "Furniture12".
			if (char.IsDigit(n[0])) { n = "Furniture" + n; }
			HouseObjData d = new HouseObjData();
			d._alias = n;
			d._myType = (_eHouseObjs)i;
			// Slots go in rows of five, 5 m apart: x runs -20 to 0 and z is 10, 15 or 20. For
			// example i=7 gives (-10,0,15), and 13 types fill two rows plus three slots.
			Vector3 at = new Vector3(-20 + (i % 5) * 5, 0, 10 + (i / 5) * 5);
			GameObject slot = Child(house, n);
			slot.transform.position = at;
			d._objsVariations = new GameObject[3];
			for (int v = 0; v < 3; v++) {
				// All three variations start inactive.
				d._objsVariations[v] = Child(slot, n + "_" + v, false);
				d._objsVariations[v].AddComponent<Renderer>();
				if (i == (int)_eHouseObjs.shower || i == (int)_eHouseObjs.sofas || i == (int)_eHouseObjs.tv) {
					// Each variation of the shower, sofa or tv gets its own interact trigger, so
					// whichever variation is shown can be used.
					Furniture(d._objsVariations[v], i == (int)_eHouseObjs.shower ? "Shower" : i == (int)_eHouseObjs.sofas ? "Sofa" : "TV", (_eHouseObjs)i);
				}
			}
			d._objsPictures = new Texture2D[] { Tex(n), Tex(n + "1"), Tex(n + "2") };
			// Prices rise with the type index: i=0 costs 150, 400 and 900, and i=12 costs 750,
			// 1360 and 2340.
			d._objsCosts = new float[] { 150 + 50 * i, 400 + 80 * i, 900 + 120 * i };
			hm._houseObjsList.Add(d);
			// The three lists grow in step, one entry per type. Preview and saved start at -1,
			// outside the variation indices 0-2.
			hm._houseObjsPreview.Add(-1);
			hm._houseObjsSaved.Add(-1);
			hm._cameraPreviewPos[i] = Child(slot, "PreviewCam").transform;
			// The preview camera sits 2 m up and 3 m back from its slot and looks at the slot
			// itself.
			hm._cameraPreviewPos[i].localPosition = new Vector3(0, 2, -3);
			hm._cameraPreviewTarget[i] = slot.transform;
		}
	}

	// sofa, tv, shower (in each bought variation): InteractionHouse with its camera spot and what shows while used
	static InteractionHouse Furniture(GameObject parent, string name, _eHouseObjs type)
	{
		// The child is active and tagged "houseInteract". It wakes only when its variation is
		// activated.
		GameObject g = Child(parent, name, true, "houseInteract");
		Trigger(g, 1.5f);
		InteractionHouse ih = g.AddComponent<InteractionHouse>();
		ih._houseObjType = type;
		ih._camPosForAnimation = Child(g, name + "CamPos").transform;
		ih._camPosForAnimation.localPosition = new Vector3(0, 2, -3);
		ih._camTarget = g.transform;
		// The in-use object starts inactive.
		ih._activeWhileUsing = Child(g, name + "InUse", false);
		return ih;
	}
}
