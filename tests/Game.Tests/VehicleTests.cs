using System.Linq;
using UnityEngine;
using Xunit;

// G12 own car, G13 dealership and its rules, G14 police-car customising, G18 traffic items, G22 spawn pools
public class VehicleTests
{
	static GameManager GM { get { return GameManager.Instance; } }
	static VehicleCarController Car { get { return GM._vehicleInUse; } }
	static Color Paint(VehicleCarController car) { return car._aiGraphicsParent.GetComponent<Renderer>().materials[0].color; }

	[Fact]
	public void G12_PoliceCarDrivesAtUsableSpeed_SirenSoundsUntilSwitchedOff()
	{
		Play.InCity(true);
		Play.Run("goto " + Car.name, "key E", "click Enter", "wait 2", "key R", "wait 2");
		string shown = Play.Run("hold W 8");
		Assert.True(Car._currentSpeed / 1.6f > 25, "MPH " + Car._currentSpeed / 1.6f);
		Assert.Contains((int)(Car._currentSpeed / 1.6f) + "MPH", shown);
		Play.Run("key F", "wait 3");
		Assert.True(Car._sirenAudioOn && Car._audioSiren.audio.isPlaying);
		Play.Run("key F", "wait 1");
		Assert.False(Car._sirenAudioOn || Car._audioSiren.audio.isPlaying);
		Play.Run("hold Space 5");
		Assert.True(Car._currentSpeed < 1);
	}

	[Fact]
	public void G13_Rule_EachColourHasItsOwnPaint_AsVehicleColorRandomNamesThem()
	{
		GameObject g = new GameObject("Sell");
		VehicleSellInteraction vsi = g.AddComponent<VehicleSellInteraction>();
		vsi._materialToChange = new Material();
		_eColors[] all = (_eColors[])System.Enum.GetValues(typeof(_eColors));
		Color[] got = all.Select(c => { vsi._ChangeColor(c); return vsi._colorChoosen; }).ToArray();
		Assert.Equal(all.Length, got.Distinct().Count());
		Assert.Equal(new Color(0.75f, 0.75f, 0.75f, 1), got[(int)_eColors.silver]);
		Assert.Equal(new Color(0.0100f, 0.1660f, 0.0110f, 1), got[(int)_eColors.green]);
		Assert.Equal(Color.blue, got[(int)_eColors.blue]);
		Assert.Equal(new Color(0.0277f, 0.0100f, 0.1660f, 1), got[(int)_eColors.purple]);
		Assert.Equal(new Color(0.0180f, 0.0098f, 0.0056f, 1), got[(int)_eColors.brown]);
		Object.Destroy(g);
	}

	[Fact]
	public void G13_Rule_ColourButtonsLieInsideTheDealershipWindow()
	{
		Play.InCity();
		Play.Run("goto Dealership", "key E");
		GuiItem buy = GUI.Items.First(i => i.Kind == "button" && i.Text == "Buy");
		Rect window = GUI.Items.Last(i => i.Kind == "box" && i.Rect.Contains(buy.Rect.center)).Rect;
		for (int n = 1; n <= 5; n++) {
			Rect b = GUI.Items.First(i => i.Kind == "button" && i.Text == n.ToString()).Rect;
			Assert.True(b.xMin >= window.xMin && b.xMax <= window.xMax && b.yMin >= window.yMin && b.yMax <= window.yMax, n + ": " + b + " in " + window);
		}
	}

	[Fact]
	public void G13_Rule_ABoughtCarStartsFullAndUndamaged_WornCarKeptUntilThen()
	{
		Play.InCity();
		GM._Player_ChangeMoney(50000);
		Play.Run("goto Dealership", "key E", "click 1", "click Buy", "wait 5");
		Car._fuel = 10;//a worn car: driven dry and crashed
		Car._damage = 40;
		Play.Run("goto ToMapEast", "wait 4", "goto ToMapCenter", "wait 4");
		Assert.True((10f, 40f) == (Car._fuel, Car._damage), Car._fuel + " " + Car._damage + " " + Car.name);
		Play.Run("goto Dealership", "key E", "click 2", "click Buy", "wait 5");
		Assert.Equal((100f, 100f), (Car._fuel, Car._damage));
		Assert.Equal(Color.white, Paint(Car));
	}

	[Fact]
	public void G14_CustomisingAtSeniorTrooper_WheelsLightbarsPaintSirenColoursModels_SecretCodeUnlocksModel3()
	{
		Play.InCity(true, true);
		Play.Run("hold Alpha8+Alpha9 0.5", "wait 0.1", "key F12");
		Assert.Contains("You cannot do this right now.", Play.Run("key F12", "goto PoliceGarage", "key E"));//below the rank
		for (int i = 0; i < 5; i++) {
			Play.Run("key F12", "click X #1", "key F12", "wait 1");//debug panel: +1000 score each
		}
		Assert.Equal(_ePlayerRanks.SeniorTrooper, (_ePlayerRanks)GM._getUserData_level);
		Assert.Contains("Customize vehicle", Play.Run("wait 3", "goto PoliceGarage", "key E"));
		VehicleCarCustom cc = Car._customVehicleScript;
		string shown = Play.Run("click Wheels: 1", "click Lightbars: 1", "click Paint: 1", "click Siren light 1", "click Siren light 2", "wait 1");
		foreach (string s in new[] { "[Wheels: 2]", "[Lightbars: 2]", "[Paint: 2]" }) {
			Assert.Contains(s, shown);
		}
		Assert.True(cc._wheelTypes[1]._objectTypes.All(w => w.activeSelf) && !cc._wheelTypes[0]._objectTypes[0].activeSelf);
		Assert.True(cc._sirenTypes[1].activeSelf && !cc._sirenTypes[0].activeSelf);
		Assert.True(cc._colorTypes[1]._objectTypes[0].activeSelf && !cc._colorTypes[0]._objectTypes[0].activeSelf);
		Assert.Equal(Color.blue, cc._sirenMainLights[0].color);
		Assert.Equal(Color.blue, cc._sirenSecondaryLights[0].color);
		string models = Play.Run("click Change model");
		Assert.Contains("[Change model 3]", models);
		Assert.Contains("[Locked model 4]", models);
		Play.Run("click Locked model 4", "wait 4");
		Assert.Equal(_eVehiclePoliceType.police0_crowBased, Car._vehiclePoliceType);
		Play.Run("click Change model 3", "wait 4");
		Assert.Equal(_eVehiclePoliceType.police2_suv, Car._vehiclePoliceType);
		Assert.True(Car._customVehicleScript._wheelTypes[1]._objectTypes[0].activeSelf);//the looks carried to the new model
	}

	[Fact]
	public void G18_ConePlacedAndPickedUp_RadarCatchesASpeedingCar()
	{
		Play.InCity(true, false, () => DBManager.Instance._illegalActs_vehicles_isInHighSpeed = 100);//every driver speeding (5% normally)
		Assert.Contains("Item placed", Play.Run("goto " + Car.name, "key E", "click Get cone", "wait 1", "hold S 2", "key E", "wait 1"));
		GameObject cone = GameObject.Find("TrafficCone(Clone)");
		Assert.Equal(1, GM._trafficConesOnScene);
		string pick = Play.Run("goto TrafficCone(Clone)", "key E", "wait 1");
		Assert.True(cone == null, pick);
		Assert.Equal(0, GM._trafficConesOnScene);

		// the radar at the kerb, facing across the road
		Play.Run("goto " + Car.name, "key E", "click Get speed radar", "wait 1", "goto ParkPosition_0", "goto WaypointVehicle_1", "hold S 1", "key E", "wait 1");
		PropSpeedRadar radar = Object.FindObjectOfType<PropSpeedRadar>();
		Assert.NotNull(radar);
		MissionManager.Instance._Mission_StartPassive(_eMissionID.passiveSpeedCheck);//as the F12 debug panel's button
		string shown = Play.Run("wait 30");
		Assert.Contains("HIGH SPEED VEHICLE DETECTED ON RADAR", shown);
		Assert.Contains("PASSIVE MISSION 1 COMPLETED WITH SUCCESS? TRUE", shown);//the speed-check mission counts them: two caught
		Assert.Contains(CityManager.Instance._vehiclesOnScene, v => v._criminal_alreadyCaughtByRadar);
	}

	[Fact]
	public void G22_SpawnFillsThePools_DestroyAllEmptiesThem()
	{
		Play.InCity();
		Play.Run("wait 5");
		CityManager city = CityManager.Instance;
		SpawnSystem ped = GameObject.Find("SpawnPedestrians").GetComponent<SpawnSystem>();
		Assert.Equal(ped._maxObjsAtThisSpawn, ped._npcPoolList.Count + ped._npcsOnScene.Count);
		Assert.True(city._vehiclesPoolList.Count > 0);
		GameObject pooledNpc = ped._npcPoolList.Concat(ped._npcsOnScene).First();
		GameObject pooledCar = city._vehiclesPoolList[0];
		city._Npcs_DestroyAll();
		city._Vehicles_DestroyAll();
		Play.Run("wait 0.1");
		Assert.Empty(ped._npcPoolList);
		Assert.Empty(city._vehiclesPoolList);
		Assert.True(pooledNpc == null && pooledCar == null);
	}
}
