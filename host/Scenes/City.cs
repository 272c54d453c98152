// City maps (3 MapCenter, 4 MapNorthwest, 9 MapEast, 12-15): traffic, pedestrians, parked cars, props, places and the ways out.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// each map's ways out (trigger name, position, where it leads); the spawn places are GameWorld's _spawnPlaces
	static readonly Dictionary<_eScenes, object[]> _exits = new Dictionary<_eScenes, object[]> {
		{ _eScenes.MapCenter, new object[] { "ToMapEast", E(85), _eSpawnPlayerPlace.mapEast_fromCenter, "ToMapNorth", N(85), _eSpawnPlayerPlace.mapNorth_fromCenter,
			"ToMapWest", W(85), _eSpawnPlayerPlace.mapWest_fromCenter, "ToMapSouth", S(85), _eSpawnPlayerPlace.mapSouth_fromCenter,
			"ToMiniMarket", new Vector3(-72, 1, 12), _eSpawnPlayerPlace.mapCenter_miniMarket, "ToPub", new Vector3(-72, 1, -12), _eSpawnPlayerPlace.mapCenter_pub,
			"ToGasPub", new Vector3(12, 1, -72), _eSpawnPlayerPlace.mapCenter_gasStation } },
		{ _eScenes.MapEast, new object[] { "ToMapCenter", W(85), _eSpawnPlayerPlace.mapCenter_fromEast, "ToMapNortheast", N(85), _eSpawnPlayerPlace.mapNortheast_fromEast } },
		{ _eScenes.MapNorth, new object[] { "ToMapCenter", S(85), _eSpawnPlayerPlace.mapCenter_fromNorth, "ToMapNortheast", E(85), _eSpawnPlayerPlace.mapNortheast_fromNorth,
			"ToMapNorthwest", W(85), _eSpawnPlayerPlace.mapNorthwest_fromNorth, "ToFactory", new Vector3(12, 1, -72), _eSpawnPlayerPlace.mapNorth_factoryIndustry } },
		{ _eScenes.MapNortheast, new object[] { "ToMapEast", S(85), _eSpawnPlayerPlace.mapEast_fromNortheast, "ToMapNorth", W(85), _eSpawnPlayerPlace.mapNorth_fromNortheast } },
		{ _eScenes.MapNorthwest, new object[] { "ToMapNorth", E(85), _eSpawnPlayerPlace.mapNorth_fromNorthwest, "ToMapWest", S(85), _eSpawnPlayerPlace.mapWest_fromNorthwest } },
		{ _eScenes.MapSouth, new object[] { "ToMapCenter", N(85), _eSpawnPlayerPlace.mapCenter_fromSouth } },
		{ _eScenes.MapWest, new object[] { "ToMapCenter", E(85), _eSpawnPlayerPlace.mapCenter_fromWest, "ToMapNorthwest", N(85), _eSpawnPlayerPlace.mapNorthwest_fromWest } },
	};
	/// <summary>
	/// Offsets on the ground plane, where x grows east and z grows north, with y left at 0. For
	/// example E(85) is (85,0,0) and S(85) is (0,0,-85). The exits table above and GameWorld's
	/// spawn table both call these helpers while their static fields are initialised.
	/// </summary>
	static Vector3 E(float d) { return new Vector3(d, 0, 0); }
	static Vector3 W(float d) { return new Vector3(-d, 0, 0); }
	static Vector3 N(float d) { return new Vector3(0, 0, d); }
	static Vector3 S(float d) { return new Vector3(0, 0, -d); }
	/// <summary>
	/// RingPoint takes this as the half side, so the road runs from -60 to 60 on both axes. Exits
	/// at 85 therefore sit outside the loop, and map spawns at 70 sit between the loop and the
	/// exit.
	/// </summary>
	const float Ring = 60f;//the road: a square loop, centre to side

	// the content of one city map; the game's common objects (GameManager, player, HUD...) come from GameCommon
	public static void CityMap(_eScenes scene)
	{
		// Like every Root, the ground stays inactive until Build has finished the whole scene and
		// wakes the roots in order.
		GameObject ground = Root("Ground", "asphalt");//the roads' surface, a GSD road
		// The box is 400 by 400 and 1 high with its centre at y -0.5, so its top face is at y 0.
		// Everything this builder places at y 0 stands on it.
		Box(ground, new Vector3(400, 1, 400), new Vector3(0, -0.5f, 0), false);
		ground.AddComponent<GSDRoad>();

		GameObject cityObj = Root("CityManager");
		// The CityManager is capped at 12 npcs and 6 vehicles. The three children created below
		// are the parents it is given for what it creates, moves or parks.
		CityManager city = cityObj.AddComponent<CityManager>();
		city._npcsMaxPermittedOnScene = 12;
		city._vehiclesMaxPermittedOnScene = 6;
		city._parentForCreatedNpcs = Child(cityObj, "Npcs").transform;
		city._parentForCreatedVehicles = Child(cityObj, "Vehicles").transform;
		city._parentForParkedVehicles = Child(cityObj, "Parked").transform;
		// Both prefabs carry the "vehicleNpc" tag. CarPrefab therefore gives each one a
		// RandomPaint on its Graphics renderer and no police parts.
		city._vehiclesPrefabsToCreate = new GameObject[] {//two models, each painted through its own material
			CarPrefab("TrafficSedan", "vehicleNpc", _eVehiclePoliceType.none, _eVehicleCivilianType.civilian1_normalSedan),
			CarPrefab("TrafficCoupe", "vehicleNpc", _eVehiclePoliceType.none, _eVehicleCivilianType.civilian1_normalSedan)
		};
		// Each prefab name must be a key of _looks, because NpcPrefab reads _looks[name]. A new
		// name without an entry throws KeyNotFoundException.
		city._vehicleNpcsToDrive = new GameObject[] { NpcPrefab("NpcDriverMale", _eGender.male), NpcPrefab("NpcDriverFemale", _eGender.female) };
		city._parkedVehiclesToCreate = new GameObject[] { ParkedPrefab("ParkedSedan") };
		city._parkedVehicleChancePerSpawn = 101f;
		// The car's customising place is (20,0,50), and its camera is 8 m south and 3 m up at
		// (20,3,42). MapCenter's PoliceGarage trigger at (20,1,48) lies between the two.
		city._customizeVehicle_carPos = Child(cityObj, "CustomizeCarPos").transform;
		city._customizeVehicle_carPos.position = new Vector3(20, 0, 50);
		city._customizeVehicle_cameraPos = Child(cityObj, "CustomizeCameraPos").transform;
		city._customizeVehicle_cameraPos.position = new Vector3(20, 3, 42);

		// road: WaypointVehicle_0..15 anticlockwise around the block, sidewalk: WaypointNpc_0..11
		int n = 16;
		WaypointNpc[] road = new WaypointNpc[n];
		for (int i = 0; i < n; i++) {
			// RingPoint with 16 points and half side 60 puts four points on each side, 30 m apart.
			// Point 0 is (-60,0,-60), point 1 is (-30,0,-60) and point 4 is the south-east corner
			// (60,0,-60).
			road[i] = Waypoint("WaypointVehicle_" + i, RingPoint(i, n, Ring));
			// The integer division gives ids 0 to 3: south for points 0-3, east for 4-7, north for
			// 8-11 and west for 12-15. Each corner point belongs to the side that starts at it.
			road[i]._roadId = i / 4;//one id per side
		}
		// This pass is separate because it links to the next waypoint, which must already exist.
		// The % n makes point 15 link back to point 0, which closes the loop.
		for (int i = 0; i < n; i++) {
			road[i]._roadDirection_front = road[(i + 1) % n].transform;
			// LookAt turns each waypoint's forward axis toward its successor, so that axis is the
			// driving direction. The traffic spawn points below copy this rotation.
			road[i].transform.LookAt(road[(i + 1) % n].transform.position);
		}
		int m = 12;
		for (int i = 0; i < m; i++) {
			// The 12 sidewalk points sit 10 m inside the road at half side 50, three to a side.
			// Point 0 is (-50,0,-50). They are not stored here; the pedestrian paths reach them by
			// their number.
			Waypoint("WaypointNpc_" + i, RingPoint(i, m, Ring - 10));
		}

		// spawners: pedestrians walk the sidewalk loop, traffic starts at the block's corners
		GameObject walkers = Root("SpawnPedestrians", "spawnSystem");
		SpawnSystem ped = walkers.AddComponent<SpawnSystem>();
		ped._spawnType = _eNpcType.pedestrian;
		ped._maxObjsAtThisSpawn = 6;
		ped._distanceMinToSpawn = 0;
		// Set is used because _objsPrefabs is a private serialized field. A field name that does
		// not match throws MissingFieldException at build time.
		Set(ped, "_objsPrefabs", new GameObject[] { NpcPrefab("NpcMale", _eGender.male), NpcPrefab("NpcFemale", _eGender.female) });
		// Each path lists all 12 sidewalk points in rising order, wrapping round at 11, so every
		// walker circles the block anticlockwise. The paths start at point 0 (-50,0,-50), point 6
		// (50,0,50) and point 3 (50,0,-50).
		ped._npcWaypointsPaths = new string[] { "0,1,2,3,4,5,6,7,8,9,10,11", "6,7,8,9,10,11,0,1,2,3,4,5", "3,4,5,6,7,8,9,10,11,0,1,2" };
		GameObject traffic = Root("SpawnTraffic", "spawnSystem");
		SpawnSystem st = traffic.AddComponent<SpawnSystem>();
		st._spawnType = _eNpcType.vehicle;
		st._maxObjsAtThisSpawn = 6;
		st._distanceMinToSpawn = 10;
		st._distanceForTheObjToDestroy = 120;//a car off the block's far side goes back to the pool and a new one comes (150 m would keep the same few forever)
		st._vehiclesSpawnPoints = new Transform[4];
		for (int i = 0; i < 4; i++) {
			Transform at = Root("TrafficSpawn_" + i).transform;//between two waypoints, facing the road
			// The value i*4+1.75 falls between two road waypoints. For i=0, t is 1.75/16*4=0.4375
			// and f is 0.4375*120-60=-7.5, which gives (-7.5,0,-60). For i=1 it gives (60,0,-7.5).
			at.position = RingPoint(i * 4 + 1.75f, n, Ring);
			// Waypoint i*4+1 faces waypoint i*4+2, and the spawn point sits between those two.
			// Copying that rotation points each new car along the road.
			at.rotation = road[i * 4 + 1].transform.rotation;
			st._vehiclesSpawnPoints[i] = at;
		}

		// parked cars along the inner kerb, ticket places for the passive ticket mission
		for (int i = 0; i < 6; i++) {
			// The x values run -30, -18, -6, 6, 18, 30, and z is -54, which is 6 m inside the
			// south road.
			Root("ParkPosition_" + i, "parkPosition").transform.position = new Vector3(-30 + i * 12, 0, -Ring + 6);
		}
		for (int i = 0; i < 6; i++) {
			GameObject t = Root("TicketPosition_" + i, "ticketPosition");
			t.transform.position = new Vector3(-30 + i * 12, 0, Ring - 6);
			// Each ticket place is stamped with the scene being built, so one helper serves every
			// city map.
			t.AddComponent<SceneToValid>()._sceneToValid = scene;
		}

		// street lamps (props), buildings, ambience
		for (int i = 0; i < 4; i++) {
			// The first two lamps get x -40 and the last two x 40; even indices get z -53 and odd
			// ones z 53. Together they give the four corners just inside the sidewalk.
			StreetLamp("StreetLamp_" + i, new Vector3(i < 2 ? -40 : 40, 0, i % 2 == 0 ? -53 : 53));
		}
		for (int i = 0; i < 2; i++) {
			// The two cans stand at x -10 and 10, with z -50, on the south sidewalk line.
			Prop("TrashCan_" + i, new Vector3(-10 + i * 20, 0, -Ring + 10), _eHitType.metal);
		}
		for (int i = 0; i < 4; i++) {
			GameObject b = Root("Building_" + i, "building");
			// Each 20 m box centred 7.5 m up has its base at y 0 and spans 15 to 35 on both axes
			// of its quarter. That keeps the buildings inside the sidewalk ring at 50.
			b.transform.position = new Vector3(i < 2 ? -25 : 25, 0, i % 2 == 0 ? -25 : 25);
			Box(b, new Vector3(20, 15, 20), new Vector3(0, 7.5f, 0), false);
			b.AddComponent<MeshRenderer>().material = new Material();
			b.AddComponent<HitType>()._hitType = _eHitType.stone;
			b.AddComponent<BuildingBehavior>();
		}
		GameObject amb = Root("Ambience");
		// The ambience controller gets its own child that holds an AudioSource.
		amb.AddComponent<AmbienceSoundControl>()._audioController = Audio(amb, "AmbienceAudio");

		// a house to search with a warrant
		GameObject house = Root("SuspectHouse");
		house.transform.position = new Vector3(-8, 0, -40);
		// The 8 m box spans z -44 to -36. The door at z -35.5 sits just past the north wall, so
		// its trigger is reachable from outside.
		Box(house, new Vector3(8, 6, 8), new Vector3(0, 3, 0), false);
		// With no destination given, the door takes none and leads nowhere.
		Door("SuspectHouseDoor", new Vector3(-8, 1, -35.5f));

		if (scene == _eScenes.MapCenter) {
			Interact("PoliceStation", _eInteractionType.policeStation, new Vector3(10, 1, 40), 3);
			Interact("PoliceGarage", _eInteractionType.customizeVehicle, new Vector3(20, 1, 48), 3);
			Interact("Hospital", _eInteractionType.hospital, new Vector3(40, 1, 10), 3);
			Interact("GasStation", _eInteractionType.gasStation, new Vector3(25, 1, -67), 3);
			Interact("Mechanic", _eInteractionType.mechanic, new Vector3(35, 1, -67), 3);
			Interact("FoodCart", _eInteractionType.foodCart, new Vector3(0, 1, Ring - 12), 2);
			// Dealership reads the static SellManager. GameCommon must therefore have run earlier
			// in the same build, as it does for every city map.
			Dealership(new Vector3(-20, 0, 8));
		}
		if (scene == _eScenes.MapNorthwest) {
			Interact("GasStation", _eInteractionType.gasStation, new Vector3(40, 1, -65), 3);
			Interact("FoodCart", _eInteractionType.foodCart, new Vector3(0, 1, Ring - 12), 2);
		}
		// The indexer throws KeyNotFoundException for a scene with no entry. Every map that
		// reaches CityMap through Build has an entry.
		object[] exits = _exits[scene];
		// The entries come in triples of name, position and destination. MapChange takes the
		// destination before the position, so the indices are i, i+2, i+1. Every exit gets a 4 m
		// trigger.
		for (int i = 0; i < exits.Length; i += 3) {
			MapChange((string)exits[i], (_eSpawnPlayerPlace)exits[i + 2], (Vector3)exits[i + 1], 4);
		}
	}

	/// <summary>
	/// The flag decides between a solid collider and a trigger. The box is offset by center from
	/// the object's origin.
	/// </summary>
	static BoxCollider Box(GameObject g, Vector3 size, Vector3 center, bool trigger)
	{
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.size = size;
		b.center = center;
		b.isTrigger = trigger;
		return b;
	}

	static Vector3 RingPoint(float i, int count, float half)
	{
		// The caller's index stays below count, so t stays below 4 and its integer part chooses
		// the side.
		float t = i / count * 4f;//0..4 around the square, anticlockwise from the south-west corner
		int side = (int)t;
		// Along each side f runs from -half to half. Side 0 goes east along the south edge, side 1
		// north along the east edge, side 2 west along the north edge (hence -f) and the last side
		// south along the west edge. For example i=13 with 16 points gives t=3.25, f=-30 and the
		// point (-60,0,30).
		float f = (t - side) * 2 * half - half;
		switch (side) {
			case 0: return new Vector3(f, 0, -half);
			case 1: return new Vector3(half, 0, f);
			case 2: return new Vector3(-f, 0, half);
			default: return new Vector3(-half, 0, -f);
		}
	}

	static WaypointNpc Waypoint(string name, Vector3 pos)
	{
		GameObject g = Root(name);
		g.transform.position = pos;
		// The road points use this WaypointNpc component as well; the road array above holds them.
		return g.AddComponent<WaypointNpc>();
	}

	static Transform Point(GameObject parent, string name, Vector3 local)
	{
		GameObject g = Child(parent, name);
		// Child has already zeroed the local position, so this sets the offset from the parent.
		g.transform.localPosition = local;
		return g.transform;
	}

	//####################################
	// a pushable prop (falls over when a car hits it, back in place after)
	static PropBehavior Prop(string name, Vector3 pos, _eHitType hit)
	{
		GameObject g = Root(name, "prop");
		g.transform.position = pos;
		Box(g, new Vector3(1, 2, 1), new Vector3(0, 1, 0), false);
		// The kinematic body keeps the prop still until something changes it.
		g.AddComponent<Rigidbody>().isKinematic = true;
		g.AddComponent<GSDRigidBody>();//its body asleep until hit
		g.AddComponent<HitType>()._hitType = hit;
		return g.AddComponent<PropBehavior>();
	}

	static void StreetLamp(string name, Vector3 pos)
	{
		PropBehavior p = Prop(name, pos, _eHitType.metal);
		GameObject lamp = Child(p.gameObject, "Lamp");
		lamp.transform.localPosition = new Vector3(0, 5, 0);
		// The lamp's light starts switched off, 5 m up on the post.
		lamp.AddComponent<Light>().enabled = false;
		PropLightBehavior pl = lamp.AddComponent<PropLightBehavior>();
		pl._lightBeams = new GameObject[] { Child(lamp, "Beam", false) };
		// The lamp's PropBehavior gets this one light source, which has its inactive beam child.
		p._lightSources = new PropLightBehavior[] { pl };
	}

	// the car lot: GameCommon's VehicleSellManager puts its car here
	static void Dealership(Vector3 pos)
	{
		// SellManager is null until GameCommon has run, and using it then would throw
		// NullReferenceException.
		VehicleSellManager vsm = SellManager;
		vsm.transform.position = pos;
		// The one sell place is at the manager's own origin, which is moved to pos just above.
		vsm._spawnPlaces = new Transform[] { Point(vsm.gameObject, "SellPlace_0", Vector3.zero) };
		vsm._vehiclesToSell = new GameObject[] { SellPrefab("SedanForSale", _eVehicleCivilianType.civilian1_normalSedan) };
		// The positions are local to the manager at pos. The civilian store car goes 8 m south,
		// the police one 6 m east of it, and the buy camera sits 5 m east, 3 m up and 6 m further
		// south while looking at the civilian spot.
		vsm._vehicleCivilianStoreSpawn.localPosition = new Vector3(0, 0, -8);
		vsm._vehiclePoliceStoreSpawn.localPosition = new Vector3(6, 0, -8);
		vsm._cameraBuyTarget.localPosition = new Vector3(0, 0, -8);
		vsm._cameraBuyPosition.localPosition = new Vector3(5, 3, -14);
		// This separate root only marks the lot's place by its name.
		Root("Dealership").transform.position = pos;
	}

	static GameObject SellPrefab(string name, _eVehicleCivilianType type)
	{
		GameObject g = Prefab(name, "vehicleToSell");
		Box(g, new Vector3(2, 1.5f, 4.5f), new Vector3(0, 0.75f, 0), false);
		MeshRenderer body = Child(g, "Body").AddComponent<MeshRenderer>();
		Material paint = new Material();
		// The same Material instance fills the renderer's one slot and becomes _materialToChange
		// below, so the interaction's paint changes the body that is shown.
		body.sharedMaterials = new Material[] { paint };
		VehicleSellInteraction vsi = g.AddComponent<VehicleSellInteraction>();
		vsi._civilianType = type;
		vsi._materialToChange = paint;
		vsi._meshsToApply = new Renderer[] { body };
		return g;
	}

	//####################################
	// each model's clothes, as its inspector gives them: age, body, colour, legs, colour, feet, colour
	static readonly Dictionary<string, object[]> _looks = new Dictionary<string, object[]> {
		{ "VictimMale", new object[] { _eNpcDetails.old, _eNpcDetails.coat, _eColors.brown, _eNpcDetails.pants, _eColors.gray, _eNpcDetails.shoes, _eColors.black } },
		{ "VictimFemale", new object[] { _eNpcDetails.adult, _eNpcDetails.shirt, _eColors.white, _eNpcDetails.skirt, _eColors.blue, _eNpcDetails.shoes, _eColors.red } },
		{ "CriminalMale", new object[] { _eNpcDetails.young, _eNpcDetails.jacket, _eColors.black, _eNpcDetails.jeans, _eColors.blue, _eNpcDetails.sneakers, _eColors.white } },
		{ "CriminalFemale", new object[] { _eNpcDetails.young, _eNpcDetails.tShirt, _eColors.red, _eNpcDetails.jeans, _eColors.black, _eNpcDetails.boots, _eColors.black } },
		{ "NpcDriverMale", new object[] { _eNpcDetails.adult, _eNpcDetails.shirt, _eColors.blue, _eNpcDetails.pants, _eColors.beige, _eNpcDetails.shoes, _eColors.brown } },
		{ "NpcDriverFemale", new object[] { _eNpcDetails.old, _eNpcDetails.coat, _eColors.purple, _eNpcDetails.pants, _eColors.black, _eNpcDetails.shoes, _eColors.black } },
		{ "NpcMale", new object[] { _eNpcDetails.adult, _eNpcDetails.tShirt, _eColors.green, _eNpcDetails.shorts, _eColors.beige, _eNpcDetails.sneakers, _eColors.gray } },
		{ "NpcFemale", new object[] { _eNpcDetails.young, _eNpcDetails.jacket, _eColors.pink, _eNpcDetails.jeans, _eColors.blue, _eNpcDetails.boots, _eColors.brown } },
	};

	// a pedestrian: NpcController with its animation, graphics, items and clothes
	public static GameObject NpcPrefab(string name, _eGender gender)
	{
		GameObject g = Prefab(name, "npc");
		// Layer 8 is set on the prefab only; its children stay on the default layer.
		g.layer = 8;
		g.AddComponent<Rigidbody>().isKinematic = true;
		CapsuleCollider c = g.AddComponent<CapsuleCollider>();
		c.center = new Vector3(0, 1, 0);
		c.radius = 0.4f;
		g.AddComponent<HitType>()._hitType = _eHitType.flesh;
		Animator anim = g.AddComponent<Animator>();
		CharacterAnimation ca = g.AddComponent<CharacterAnimation>();
		ca._anim = anim;
		GameObject steps = Child(g, "FootSteps");
		steps.AddComponent<AudioSource>();
		ca._audioFootSteps = steps.AddComponent<AudioFootSteps>();
		NpcController npc = g.AddComponent<NpcController>();
		npc._gender = gender;
		// The order of the looks matches the dictionary's entries: age, body, colour, legs,
		// colour, feet, colour. Each cast below must fit its position in that order.
		object[] l = _looks[name];
		npc._detailAge = (_eNpcDetails)l[0];
		npc._detailBody = (_eNpcDetails)l[1];
		npc._detailBodyColor = (_eColors)l[2];
		npc._detailLegs = (_eNpcDetails)l[3];
		npc._detailLegsColor = (_eColors)l[4];
		npc._detailFoot = (_eNpcDetails)l[5];
		npc._detailFootColor = (_eColors)l[6];
		npc._characterGraphics = new Renderer[] { Child(g, "Body").AddComponent<SkinnedMeshRenderer>() };
		string[] items = System.Enum.GetNames(typeof(_eItems));
		// Every _eItems name but the last one gets an inactive child, and the array index follows
		// the name's position. With five names, for instance, the children Item_<name> fill
		// indices 0 to 3.
		npc._itemsGraphics = new GameObject[items.Length - 1];
		for (int i = 0; i < items.Length - 1; i++) {
			npc._itemsGraphics[i] = Child(g, "Item_" + items[i], false);
		}
		// Set is used because _audioAttack is private.
		Set(npc, "_audioAttack", Audio(g, "AttackAudio"));
		return g;
	}

	// a parked car: alarm, wheels, nothing drives it
	public static GameObject ParkedPrefab(string name)
	{
		GameObject g = Prefab(name, "vehicleParked");
		g.AddComponent<Rigidbody>().isKinematic = true;
		Box(g, new Vector3(2, 1.5f, 4.5f), new Vector3(0, 0.75f, 0), false);
		g.AddComponent<HitType>()._hitType = _eHitType.metal;
		VehicleParkedController p = g.AddComponent<VehicleParkedController>();
		// The centre of mass is 0.3 m above the origin, the same as in CarPrefab.
		p._centerOfMass = Point(g, "CenterOfMass", new Vector3(0, 0.3f, 0));
		p._alarmAudio = Audio(g, "AlarmAudio", Clip("carAlarm"));
		p._alarmLights = Lights(g, "AlarmLight", 2);
		// Wheels returns them in the order FL, FR, BL, BR, so indices 0-1 are front and 2-3 are
		// back.
		WheelCollider[] w = Wheels(g);
		p._frontWheels = new WheelCollider[] { w[0], w[1] };
		p._backWheels = new WheelCollider[] { w[2], w[3] };
		VehicleParkedWheel pw = g.AddComponent<VehicleParkedWheel>();
		pw._carController = p;
		// Both wheel arrays are private fields and are filled through reflection. Colliders and
		// meshes share the same index order.
		Set(pw, "_wheelColliders", w);
		Set(pw, "_wheelGraphics", WheelMeshes(g, w));
		RandomPaint(Child(g, "Body").AddComponent<MeshRenderer>());
		return g;
	}

	// VehicleColorRandom on a car's body: a random colour of the model's own paint material at start
	static void RandomPaint(Renderer body)
	{
		// VehicleColorRandom goes on the renderer's own object. The renderer gets one material
		// slot, so the model has exactly one paint material.
		VehicleColorRandom paint = body.gameObject.AddComponent<VehicleColorRandom>();
		paint._materialToChange = new Material();
		paint._meshsToApply = new Renderer[] { body };
		body.sharedMaterials = new Material[] { new Material() };
	}

	static WheelCollider[] Wheels(GameObject car)
	{
		string[] names = { "WheelFL", "WheelFR", "WheelBL", "WheelBR" };
		WheelCollider[] w = new WheelCollider[4];
		for (int i = 0; i < 4; i++) {
			GameObject g = Child(car, names[i]);
			// An even i puts the wheel on the left (-0.8) and i<2 puts it at the front (1.4). For
			// example FL is (-0.8,0.35,1.4) and BR is (0.8,0.35,-1.4). The 0.35 radius equals the
			// height, so each wheel touches y 0.
			g.transform.localPosition = new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0.35f, i < 2 ? 1.4f : -1.4f);
			w[i] = g.AddComponent<WheelCollider>();
			w[i].radius = 0.35f;
		}
		return w;
	}

	static Transform[] WheelMeshes(GameObject car, WheelCollider[] w)
	{
		Transform[] t = new Transform[4];
		for (int i = 0; i < 4; i++) {
			// The meshes are siblings of the colliders under the car, named for example
			// "WheelFL_mesh". Each copies its collider's local position.
			t[i] = Point(car, w[i].name + "_mesh", w[i].transform.localPosition);
			t[i].gameObject.AddComponent<MeshRenderer>();
		}
		return t;
	}
}
