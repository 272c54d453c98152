using System.Linq;
using UnityEngine;
using Xunit;

// Played in the city maps: traffic and pedestrians, own car, map changes, duty shift and station, pedestrian and traffic stops, guns, dealership, doors, taxi; and the rules they rest on
public class CityTests
{
	static GameManager GM { get { return GameManager.Instance; } }
	static VehicleCarController Car { get { return GM._vehicleInUse; } }
	static string Profile() { return System.IO.File.ReadAllText(System.IO.Path.Combine(Play.DataDir, "profile0.json")); }

	[Fact]
	public void TrafficAndPedestriansSpawnOnWaypointsArePooledAndDrive_ParkedCarsAndLampsAtNight()
	{
		Assert.Contains("--- MapCenter ---", Play.InCity());
		CityManager city = CityManager.Instance;
		Assert.Equal(16, city._vehicleWaypointsList.Length);
		Assert.Equal(12, city._npcWaypointsList.Length);
		Play.Run("wait 10");
		Assert.Equal(city._vehiclesMaxPermittedOnScene + 2, city._vehiclesPoolList.Count + city._vehiclesOnScene.Count);
		Assert.Equal(city._vehiclesMaxPermittedOnScene / 2, city._vehiclesOnScene.Count);//night: half
		Assert.True(city._npcsOnScene.Count > 0);
		Assert.Equal("npc", city._npcsOnScene[0].tag);
		SpawnSystem ped = GameObject.Find("SpawnPedestrians").GetComponent<SpawnSystem>();
		Assert.Equal(ped._maxObjsAtThisSpawn, ped._npcPoolList.Count + ped._npcsOnScene.Count);
		Assert.True(GameObject.FindGameObjectsWithTag("vehicleParked").Length > 0);
		Assert.True(city._vehiclesOnScene.Select(c => c._aiGraphicsParent.GetComponent<Renderer>().materials[0].color).Distinct().Count() > 1);//each model its random paint

		// traffic goes round the block: past a corner onto the next side
		VehicleCarController car = city._vehiclesOnScene[0];
		Assert.NotNull(car._aiNpcDriving);
		Vector3 start = car.transform.position;
		Play.Run("wait 40");
		Vector3 now = car.transform.position;
		Assert.True(Vector3.Distance(start, now) > 20);
		Assert.True(Mathf.Abs(Mathf.Abs(now.x) - 60) < 2 || Mathf.Abs(Mathf.Abs(now.z) - 60) < 2, "off the road: " + now);

		// a lamp near the player is woken and lit at night
		Assert.True(GM._isItDark);
		Play.Run("goto StreetLamp_3", "wait 3");
		Assert.True(GameObject.Find("StreetLamp_3").GetComponentInChildren<Light>().enabled);
	}

	[Fact]
	public void OwnCar_EnterEngineDriveLightsCruiseBrakeExit_RefuelForMoney()
	{
		Play.InCity();
		GM._Player_ChangeMoney(50000);
		Play.Run("goto Dealership", "key E", "click Buy", "wait 5");//the player's own car
		Assert.Contains("Start engine (R)", Play.Run("goto " + Car.name, "key E", "wait 2"));
		Assert.True(PlayerController.Instance._isDriving);
		Assert.Contains("Stop engine (R)", Play.Run("key R", "wait 2"));
		Vector3 start = Car.transform.position;
		string shown = Play.Run("hold W 8");
		Assert.True(Car._currentSpeed / 1.6f > 25, "MPH " + Car._currentSpeed / 1.6f);
		Assert.Contains((int)(Car._currentSpeed / 1.6f) + "MPH", shown);
		Assert.True(Vector3.Distance(start, Car.transform.position) > 2);
		Assert.True(Car._fuel < 100);
		Play.Run("key L", "key Z", "key C");
		Assert.True(Car._lightsOn && Car._lightsDirectionLeft && Car._cruiseControlIsOn);
		Play.Run("key F", "wait 1");
		Assert.True(Car._sirenIsHorn && Car._audioSiren.audio.isPlaying);//the horn
		Play.Run("key S", "hold Space 4");
		Assert.False(Car._cruiseControlIsOn);
		Assert.True(Car._currentSpeed < 1);
		Play.Run("key R", "wait 2", "key E", "wait 2");
		Assert.False(PlayerController.Instance._isDriving);

		float fuel = Car._fuel, money = GM._getUserData_money;
		Assert.Contains("[OK]", Play.Run("goto GasStation", "key E"));
		Play.Run("click OK", "wait 1");
		Assert.Equal(100, Car._fuel);
		Assert.True(GM._getUserData_money < money);
		Assert.Contains("[OK]", Play.Run("click Return", "goto Mechanic", "key E"));
	}

	[Fact]
	public void MapChangeTriggersAndDoorsLoadTheNextSceneAtItsSpawnPlace()
	{
		Play.InCity();
		string[] walk = { "ToMapEast", "MapEast", "ToMapNortheast", "MapNortheast", "ToMapNorth", "MapNorth", "ToFactory", "Factory", "Exit", "MapNorth",
			"ToMapNorthwest", "MapNorthwest", "ToMapWest", "MapWest", "ToMapCenter", "MapCenter", "ToMiniMarket", "MiniMarket", "Exit", "MapCenter",
			"ToMapSouth", "MapSouth", "ToMapCenter", "MapCenter" };
		for (int i = 0; i < walk.Length; i += 2) {
			Assert.Contains("--- " + walk[i + 1] + " ---", Play.Run("goto " + walk[i], "wait 4"));
		}
		Assert.Equal(Play.At(Scenes.SpawnName(_eSpawnPlayerPlace.mapCenter_fromSouth)), PlayerController.Instance.transform.position);
		Assert.Equal(Play.At(Scenes.SpawnName(_eSpawnPlayerPlace.mapCenter_fromSouth) + "_vehicle"), Car.transform.position);
	}

	[Fact]
	public void OnDutyCarAndShift_StationInside_WarrantAmmoEndOfShiftReportSalaryOffDutySaved()
	{
		Play.InCity(true);
		Assert.Equal(_eDutyMode.onDuty, GM._dutyMode);
		Assert.NotEqual(_eVehiclePoliceType.none, Car._vehiclePoliceType);
		Assert.Contains("[Enter]", Play.Run("goto PoliceStation", "key E"));
		string inside = Play.Run("click Enter", "wait 4");
		foreach (string s in new[] { "--- PoliceStation ---", "[Computer]", "[Request warrant]", "[Buy: Ammo $50]", "[Exit]" }) {
			Assert.Contains(s, inside);
		}
		Assert.Contains("Warrant available in", Play.Run("click Request warrant"));
		float money = GM._getUserData_money;
		Play.Run("click Buy");
		Assert.Equal(money - 50, GM._getUserData_money);
		Assert.Contains("[E-mail]", Play.Run("click Computer"));
		Play.Run("click Exit", "wait 1");

		GM._dutyShiftTime = 0;//the shift's ten minutes, skipped
		Assert.Contains("Shift report", Play.Run("wait 1", "click On shift", "wait 3"));
		money = GM._getUserData_money;
		string end = Play.Run("click OK", "wait 3");
		Assert.Equal(_eDutyMode.offDuty, GM._dutyMode);
		Assert.Contains("You received your payment.: +100", end);
		Assert.Equal(money + 100, GM._getUserData_money);
		Assert.Contains("GAME SAVED", end);
		Assert.Contains("\"_money\": " + (money + 100), Profile());
	}

	[Fact]
	public void PedestrianChatFriskArrestCarAndJail()
	{
		Play.InCity(true);
		Assert.Contains("[Ask for ID]", Play.Run("goto NPC_0", "key E"));
		Assert.Contains("Name:", Play.Run("click Ask for ID", "wait 2"));
		Assert.Contains("[Arrest]", Play.Run("click Stop", "wait 2"));
		Play.Run("click Frisk", "wait 4", "click Arrest", "wait 4");
		NpcController npc = PlayerController.Instance._npcArrested;
		Assert.True(npc._isArrested);
		Play.Run("goto " + Car.name, "key E", "click Put arrested", "wait 2");
		Assert.Equal(npc, Car._npcAtBackLeftInVehicle);
		Play.Run("key E", "click Take out", "wait 2");
		Assert.Contains("[Jail]", Play.Run("goto PoliceStation", "key E"));
		Assert.Contains("You arrested an innocent person", Play.Run("click Jail", "wait 1"));
		Assert.Equal(1, GM._getUserData_stats((int)_ePlayerStats.innocentArrested));
	}

	[Fact]
	public void TrafficStopDriverChat_BreathalyzerLicenceTicket_TicketAParkedCar()
	{
		Play.InCity(true);
		VehicleCarController traffic = CityManager.Instance._vehiclesOnScene[0];
		Play.Run("goto " + Car.name, "key E", "click Enter", "wait 1", "key R", "wait 1", "goto " + traffic.name, "key Q", "key F", "wait 3");//siren lights and sound behind it: it pulls over
		Assert.True(traffic._currentSpeed < 1);
		Assert.True(Car._sirenAudioOn && Car._audioSiren.audio.isPlaying);
		Light siren = Car._sirenLights[0].light;
		float[] flashes = Enumerable.Range(0, 30).Select(i => { Game.Frames(1); return siren.intensity; }).ToArray();
		Assert.True(Car._sirenLightsOn && flashes.Distinct().Count() > 2, string.Join(" ", flashes));//flashing while on
		string chat = Play.Run("goto " + traffic.name, "key E", "wait 1", "goto " + traffic.name, "key E");//up behind it, out, to the driver
		foreach (string s in new[] { "[Get out of the car]", "[Breathalyzer]", "[License and plate]", "[Ticket]", "[Free to go]" }) {
			Assert.Contains(s, chat);
		}
		Play.Run("click Breathalyzer", "wait 4", "click License", "wait 4", "click Ticket", "wait 5");
		Assert.True(traffic._currentSpeed < 1 && traffic._hasDriver);//still stopped
		Play.Run("click Free to go", "wait 2");
		Assert.True(traffic._criminal_isFined);
		Assert.Equal(1, GM._getUserData_stats((int)_ePlayerStats.breathalyzesUsed));
		Assert.Contains("[Ticket]", Play.Run("goto ParkPosition_0", "goto " + GameObject.FindGameObjectsWithTag("vehicleParked")[0].name, "key E"));
	}

	[Fact]
	public void GunShotsUseAmmoLeaveHitEffectsAndHurtThePedestrian()
	{
		Play.InCity(true);
		NpcController npc = GameObject.Find("NPC_0").GetComponent<NpcController>();
		Play.Run("goto NPC_0", "key Alpha2", "wait 1");
		Assert.Equal(_eCharacterAction.gun, GM._getUserData_attackSelected);
		int bullets = GM._getUserData_Attack_GetGun._gunBulletsInMagazine;
		string shot = Play.Run("key F", "wait 2");
		Assert.Equal(bullets - 1, GM._getUserData_Attack_GetGun._gunBulletsInMagazine);
		Assert.Contains("NPC HIT BY -35 DAMAGE", shot);
		Assert.Equal(65, npc._npcData._health);
		Assert.NotNull(GameObject.Find("FxHit_flesh(Clone)"));
		RootMotion.FinalIK.AimIK ik = PlayerController.Instance._aimObj.aimIK;//aiming (right mouse button held) turns the aim IK on, releasing off
		Input.SetKeyHeld(KeyCode.Mouse1, true);
		Game.Frames(2);
		Assert.True(ik.enabled);
		Input.SetKeyHeld(KeyCode.Mouse1, false);
		Game.Frames(2);
		Assert.False(ik.enabled);

		CharacterAnimation ca = PlayerController.Instance._charAnimation;//the shotgun in hand and shown, the submachine gun holstered
		ca._Action_DrawShotgun();
		Assert.Equal(("ShotgunDraw", true, "ShotgunHolster"), (ca._shotgunGun.parent.name, ca._shotgunGun.GetComponent<Renderer>().enabled, ca._submachineGun.parent.name));
	}

	[Fact]
	public void DealershipCarDataColourBuy_BecomesThePlayersCarFull()
	{
		Play.InCity();
		string data = Play.Run("goto Dealership", "key E");
		foreach (string s in new[] { "Model: Sedan", "Horsepower: 150", "Cost: $8000", "[3]", "[Buy]" }) {
			Assert.Contains(s, data);
		}
		Assert.Contains("You don't have enough money", Play.Run("click Buy", "wait 1"));
		Play.Panel(2);//50k money
		float money = GM._getUserData_money;
		string bought = Play.Run("click 3", "click Buy", "wait 5");
		Assert.Contains("You bought a new vehicle", bought);
		Assert.DoesNotContain("has no receiver", bought);//its paint reached
		Assert.Equal(money - 8000, GM._getUserData_money);
		Assert.Equal(_eVehicleCivilianType.civilian1_normalSedan, Car._vehicleCivilianType);
		Assert.Equal(_eColors.silver, GM._getUserData_Vehicle_CivilianColor);
		Assert.Equal((100f, 100f), (Car._fuel, Car._damage));
		Assert.Contains("\"_vehicleCivilianSelected\": \"civilian1_normalSedan\"", Profile());
		Assert.Contains("Start engine (R)", Play.Run("goto " + Car.name, "key E", "wait 2"));//its owner gets in, no store
	}

	[Fact]
	public void DoorKnockOpenNeedsTheWarrantKickBreaksIt()
	{
		Play.InCity(true);
		Assert.Contains("[Knock]", Play.Run("wait 3", "goto SuspectHouseDoor", "key E"));
		Assert.Contains("NO NPC FOR FALSE ALARM FOUND", Play.Run("click Knock", "wait 4"));
		Assert.Contains("You need a warrant for this.", Play.Run("click Open", "wait 2"));
		Assert.Contains("(Score: -20)", Play.Run("click Kick", "wait 4"));
		Assert.True(GameObject.Find("SuspectHouseDoor").GetComponent<InteractionType>()._doorOpen);
	}

	[Fact]
	public void PhoneTaxiPaysAndDropsThePlayerAtTheDestination()
	{
		Play.InCity();
		Assert.Contains("[Services]", Play.Run("wait 2", "key Tab"));
		Assert.Contains("[Northwest]", Play.Run("click Services", "click Taxi"));
		Assert.Contains("Cost: $20.00", Play.Run("click Northwest", "click Gas station"));
		float money = GM._getUserData_money;
		Assert.Contains("--- MapNorthwest ---", Play.Run("click OK", "wait 6"));
		Assert.Equal(money - 20, GM._getUserData_money);
		Assert.Equal(Play.At(Scenes.SpawnName(_eSpawnPlayerPlace.mapNorthwest_gasStation)), PlayerController.Instance.transform.position);
	}
}
