/*
 * Exercises vehicle features through xUnit tests that drive the game with Play scripts and inspect
 * the drawn GUI item list and scene objects. The tests cover dealership paint colours, the
 * dealership colour buttons, rank-gated police-car customising, and placing traffic items, where
 * the speed radar must catch a speeding car. GM and Car read the GameManager singleton on every
 * access, so they follow whichever vehicle is currently in use.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Dealership rules, police-car customising, traffic items
public class VehicleTests
{
	static GameManager GM { get { return GameManager.Instance; } }
	/// <summary>
	/// Car is re-read on each use, so after a model change it returns the new vehicle and not the
	/// one captured earlier.
	/// </summary>
	static VehicleCarController Car { get { return GM._vehicleInUse; } }

	[Fact]
	public void DealershipRule_EachColourHasItsOwnPaint_AsVehicleColorRandomNamesThem()
	{
		GameObject g = new GameObject("Sell");
		VehicleSellInteraction vsi = g.AddComponent<VehicleSellInteraction>();
		vsi._materialToChange = new Material();
		_eColors[] all = (_eColors[])System.Enum.GetValues(typeof(_eColors));
		// Applies each enum value in declaration order and records the resulting colour, so
		// got[(int)x] holds x's colour only if the enum values run 0, 1, 2 and so on without gaps.
		Color[] got = all.Select(c => { vsi._ChangeColor(c); return vsi._colorChoosen; }).ToArray();
		// The count of distinct colours must equal the count of enum values, so no two colours may
		// share one paint.
		Assert.Equal(all.Length, got.Distinct().Count());
		Assert.Equal(new Color(0.75f, 0.75f, 0.75f, 1), got[(int)_eColors.silver]);
		Assert.Equal(new Color(0.0100f, 0.1660f, 0.0110f, 1), got[(int)_eColors.green]);
		Assert.Equal(Color.blue, got[(int)_eColors.blue]);
		Assert.Equal(new Color(0.0277f, 0.0100f, 0.1660f, 1), got[(int)_eColors.purple]);
		Assert.Equal(new Color(0.0180f, 0.0098f, 0.0056f, 1), got[(int)_eColors.brown]);
		Object.Destroy(g);
	}

	[Fact]
	public void DealershipRule_ColourButtonsLieInsideTheDealershipWindow()
	{
		Play.InCity();
		Play.Run("goto Dealership", "key E");
		GuiItem buy = GUI.Items.First(i => i.Kind == "button" && i.Text == "Buy");
		// The window is the last box drawn whose rect contains the centre of the Buy button.
		Rect window = GUI.Items.Last(i => i.Kind == "box" && i.Rect.Contains(buy.Rect.center)).Rect;
		// Buttons labelled 1 to 5 must each lie fully inside that window on all four edges.
		for (int n = 1; n <= 5; n++) {
			Rect b = GUI.Items.First(i => i.Kind == "button" && i.Text == n.ToString()).Rect;
			Assert.True(b.xMin >= window.xMin && b.xMax <= window.xMax && b.yMin >= window.yMin && b.yMax <= window.yMax, n + ": " + b + " in " + window);
		}
	}

	[Fact]
	public void PoliceCarCustomisingAtSeniorTrooper_WheelsLightbarsPaintSirenColoursModels_SecretCodeUnlocksModel3()
	{
		Play.InCity(true, true);
		Assert.Contains("You cannot do this right now.", Play.Run("goto PoliceGarage", "key E"));//below the rank
		// Five runs at 1000 each must be enough to reach SeniorTrooper, as checked next.
		for (int i = 0; i < 5; i++) {
			Play.Panel(1);//1000 score each
		}
		Assert.Equal(_ePlayerRanks.SeniorTrooper, (_ePlayerRanks)GM._getUserData_level);
		Assert.Contains("Customize vehicle", Play.Run("wait 3", "goto PoliceGarage", "key E"));
		VehicleCarCustom cc = Car._customVehicleScript;
		// Each click moves a setting from its first option to its second, so the labels should
		// then read 2.
		string shown = Play.Run("click Wheels: 1", "click Lightbars: 1", "click Paint: 1", "click Siren light 1", "click Siren light 2", "wait 1");
		foreach (string s in new[] { "[Wheels: 2]", "[Lightbars: 2]", "[Paint: 2]" }) {
			Assert.Contains(s, shown);
		}
		// Every wheel object of type 1 must be active while the first wheel object of type 0 is
		// hidden.
		Assert.True(cc._wheelTypes[1]._objectTypes.All(w => w.activeSelf) && !cc._wheelTypes[0]._objectTypes[0].activeSelf);
		Assert.True(cc._sirenTypes[1].activeSelf && !cc._sirenTypes[0].activeSelf);
		Assert.True(cc._colorTypes[1]._objectTypes[0].activeSelf && !cc._colorTypes[0]._objectTypes[0].activeSelf);
		Assert.Equal(Color.blue, cc._sirenMainLights[0].color);
		Assert.Equal(Color.blue, cc._sirenSecondaryLights[0].color);
		string models = Play.Run("click Change model");
		Assert.Contains("[Change model 3]", models);
		Assert.Contains("[Locked model 4]", models);
		// Clicking the locked model must leave the police type unchanged.
		Play.Run("click Locked model 4", "wait 4");
		Assert.Equal(_eVehiclePoliceType.police0_crowBased, Car._vehiclePoliceType);
		Play.Run("click Change model 3", "wait 4");
		Assert.Equal(_eVehiclePoliceType.police2_suv, Car._vehiclePoliceType);
		Assert.True(Car._customVehicleScript._wheelTypes[1]._objectTypes[0].activeSelf);//the looks carried to the new model
	}

	[Fact]
	public void ConePlacedAndPickedUp_RadarCatchesASpeedingCar()
	{
		Play.InCity(true, false, () => DBManager.Instance._illegalActs_vehicles_isInHighSpeed = 100);//every driver speeding (5% normally)
		Assert.Contains("Item placed", Play.Run("goto " + Car.name, "key E", "click Get cone", "wait 1", "hold S 2", "key E", "wait 1"));
		GameObject cone = GameObject.Find("TrafficCone(Clone)");
		Assert.Equal(1, GM._trafficConesOnScene);
		string pick = Play.Run("goto TrafficCone(Clone)", "key E", "wait 1");
		// Unity's == treats a destroyed object as null, so this passes once the cone is removed;
		// the pick-up output is used as the failure message.
		Assert.True(cone == null, pick);
		Assert.Equal(0, GM._trafficConesOnScene);

		// the radar at the kerb, facing across the road
		Play.Run("goto " + Car.name, "key E", "click Get speed radar", "wait 1", "goto ParkPosition_0", "goto WaypointVehicle_1", "hold S 1", "key E", "wait 1");
		PropSpeedRadar radar = Object.FindObjectOfType<PropSpeedRadar>();
		Assert.NotNull(radar);
		Play.Panel(11);//the speed-check mission
		string shown = Play.Run("wait 30");
		Assert.Contains("HIGH SPEED VEHICLE DETECTED ON RADAR", shown);
		Assert.Contains("PASSIVE MISSION 1 COMPLETED WITH SUCCESS? TRUE", shown);//the speed-check mission counts them: two caught
		// At least one scene vehicle must be flagged as caught by the radar.
		Assert.Contains(CityManager.Instance._vehiclesOnScene, v => v._criminal_alreadyCaughtByRadar);
	}
}
