/*
 * Plays phone services, the radio, the big map, the food cart and stopping and releasing a
 * pedestrian in the city maps, starting each test with Play.InCity. Hours turns the calendar's day
 * and hour into one running count, so time passed can be measured across midnight. Checks read
 * GameManager, MissionManager and object state after scripted runs. Random outcomes are retried a
 * limited number of times.
 */
using UnityEngine;
using Xunit;

// Played in the city maps: phone, radio, big map, food cart, compliance and release
public class ServiceTests
{
	static GameManager GM { get { return GameManager.Instance; } }
	/// <summary>
	/// day * 24 + hour: day 2 at 3.5 gives 51.5.
	/// </summary>
	static float Hours() { return GM._getUserData_calendar._currentDay * 24 + GM._getUserData_calendar._currentHour; }

	[Fact]
	public void PhoneCalendar_GoOutWithGrandparentsPassesFourHoursAtTheirHouse_CalledAgainNoAnswer()
	{
		Play.InCity();
		// Tab opens the phone, and its Calendar tab lists dated events.
		string calendar = Play.Run("wait 2", "key Tab", "click Calendar");
		foreach (string s in new[] { "Phone MM/DD", "[04/15]", "[City birthday]", "[12/25]", "[Christmas]", "[07/22]", "[Birthday - Mother]" }) {
			Assert.Contains(s, calendar);
		}
		Assert.DoesNotContain("[Party]", calendar);//called events are not dated
		float hours = Hours();
		// The first call only shows "Trying to call..."; the answer comes 5 s later.
		Assert.Contains("Trying to call...", Play.Run("click Back", "click Contacts", "click Go out - Grandparents", "wait 3"));
		string party = Play.Run("wait 5");
		// Up to five retries are made, so all six calls fail with chance 0.2^6, about 0.00006.
		// hours is taken again before each retry, so the 4-hour check measures the call that was
		// answered.
		for (int i = 0; i < 5 && !party.Contains("--- MapEast ---"); i++) {//80% chance they answer, else "No answer"
			hours = Hours();
			party = Play.Run("click Go out - Grandparents", "wait 8");
		}
		Assert.Contains("GOING OUT SUCESS WITH: PARTYGRANDPARENTS", party);
		Assert.Contains("--- MapEast ---", party);
		Assert.Contains("Party", party);
		Assert.True(GM._cityEventPresenting);
		// Going out passes four game hours and puts the player at the grandparents' spawn point.
		Assert.InRange(Hours() - hours, 4, 4.3f);
		Assert.Equal(Play.At(Scenes.SpawnName(_eSpawnPlayerPlace.playersGrandparentsHouse)), PlayerController.Instance.transform.position);

		// 10 s ends the event.
		Play.Run("wait 10");
		Assert.False(GM._cityEventPresenting);
		string again = Play.Run("key Tab", "click Contacts", "click Go out - Grandparents", "wait 6", "click Go out - Grandparents", "wait 6");//within their cooldown
		Assert.Contains("No answer", again);
		Assert.Contains("--- MapEast ---", again);
		// Even after "No answer", the contact's button still shows the +4h the outing costs.
		Assert.Contains("[Go out - Grandparents(+4h)]", again);
	}

	[Fact]
	public void PhoneTowOwnCarMendsAndRefuelsForMoney_RefusedWithoutTheMoney()
	{
		Play.InCity();
		VehicleCarController car = GM._vehicleInUse;
		// Low fuel and condition let the tow visibly bring both back to 100.
		car._Fuel_Set(30);
		car._Damage_Set(40);
		float money = GM._getUserData_money, score = GM._getUserData_score;
		Assert.Contains("[Tow my car ($ 900)]", Play.Run("wait 2", "key Tab", "click Services"));
		Assert.Contains("You should be more careful. (Score: -100)", Play.Run("click Tow my car", "wait 5"));
		Assert.Equal(100, car._fuel);
		Assert.Equal(100, car._damage);
		Assert.Equal(money - 900, GM._getUserData_money);
		Assert.Equal(score - 100, GM._getUserData_score);
		// Two more tows bring the total to 2700. From the 3000 start that leaves 300, below the
		// 900 price, so the fourth tow is refused and nothing is taken.
		Play.Run("click Tow my car", "wait 5", "click Tow my car", "wait 5");
		Assert.Equal(money - 2700, GM._getUserData_money);
		Assert.Contains("You don't have enough money", Play.Run("click Tow my car", "wait 1"));
		Assert.Equal(money - 2700, GM._getUserData_money);
	}

	[Fact]
	public void RadioAmbulanceTakesTheShotPedestrian_TowTakesTheTicketedCar()
	{
		Play.InCity(true);
		// Before anyone is hurt, the ambulance has no one to take.
		Assert.Contains("There is no one nearby to rescue", Play.Run("wait 3", "key Tab", "click Ambulance", "wait 3"));
		NpcController npc = GameObject.Find("NPC_0").GetComponent<NpcController>();
		Play.Run("wait 2", "key Tab", "key Alpha2", "wait 1");
		// Shots go at NPC_0, up to eight tries, until it is incapacitated.
		for (int i = 0; i < 8 && !npc._isIncapacitated; i++) {
			Play.Run("goto NPC_0", "key F", "wait 1");//walkers cross the line of fire
		}
		Assert.True(npc._isIncapacitated);
		Assert.Contains("The ambulance rescued the injured nearby. (Score: +30 x", Play.Run("key Tab", "click Ambulance", "wait 3"));
		Play.Run("wait 3");
		// After the ambulance, the pedestrian is either destroyed or deactivated.
		Assert.True(npc == null || !npc.gameObject.activeInHierarchy);

		// Nothing has been ticketed yet, so there is nothing to tow.
		Assert.Contains("There is no vehicle to tow.", Play.Run("click Tow truck", "wait 3"));
		Play.Panel(9);//the passive ticket mission
		GameObject ticketCar = GameObject.FindGameObjectsWithTag("vehicleForTicket")[0];
		Play.Run("wait 3", "key Tab", "goto TicketPosition_" + ticketCar.GetComponent<VehicleParkedController>()._uniqueID, "key E", "click Ticket", "wait 5");
		// Once the parked car is ticketed, the tow truck takes it.
		Assert.Contains("were towed", Play.Run("key Tab", "click Tow truck", "wait 3"));
		Play.Run("wait 3");
		Assert.True(ticketCar == null || !ticketCar.activeInHierarchy);
	}

	[Fact]
	public void BigMapLegendAndZoom_TheDirectMissionsMarkerIsTheTargetUntilReached()
	{
		Play.InCity(true);
		MissionManager mm = MissionManager.Instance;
		// The direction target stays hidden until a direct mission is running.
		Assert.False(mm._missionDirTarget.gameObject.activeSelf);
		Play.Run("wait 3", "hold Alpha8+Alpha9+Space 3.2", "key F12", "click X #14", "key F12", "wait 1");//debug panel: Direct: Thief
		Assert.Contains("DIRECT MISSION CREATED: DIRECTTHIEF", Play.Run("click OK", "wait 2"));
		Transform spot = GM._Mission_GetActive._missionMarker;
		Assert.True(mm._missionDirTarget.gameObject.activeSelf);
		// The target and the map icon both sit on the mission's marker.
		Assert.Equal(spot.position, mm._missionDirTarget.position);
		Assert.True(mm._missionMarkerIcon.itsVisible);
		Assert.Equal(spot.position, mm._missionMarkerIcon.transform.position);

		Camera cam = MapSystem.Instance._mapBig_camera;
		string map = Play.Run("key M");
		foreach (string s in new[] { "City map", "Home", "Police station", "Hospital", "Minimarket", "Center" }) {
			Assert.Contains(s, map);
		}
		Assert.True(cam.enabled);
		Play.Run("key KeypadPlus");
		// Each KeypadPlus moves the big map camera to the next orthographic size, 200 then 500,
		// widening the view.
		Assert.Equal(200, cam.orthographicSize);
		Play.Run("key KeypadPlus");
		Assert.Equal(500, cam.orthographicSize);
		Assert.DoesNotContain("City map", Play.Run("key M"));
		Assert.False(cam.enabled);

		// Touching the marker hides both the direction target and the map icon.
		Assert.Contains("PLAYER TOUCHED MISSION MARKER", Play.Run("goto MissionMarker", "wait 1"));
		Assert.False(mm._missionDirTarget.gameObject.activeSelf);
		Assert.False(mm._missionMarkerIcon.itsVisible);
	}

	[Fact]
	public void FoodCartSellsFood_MoneyDownHungerUp()
	{
		Play.InCity();
		// A minute of play brings hunger below 100, so the food's effect can show.
		Play.Run("wait 60");
		float money = GM._getUserData_money, hunger = GM._getUserData_hungry;
		Assert.True(hunger < 100);
		Assert.Contains("Cost: $12.00", Play.Run("goto FoodCart", "key E"));
		Play.Run("click OK", "wait 1");
		Assert.Equal(money - 12, GM._getUserData_money);
		// Food adds 40, capped at 100, and 0.5 is allowed for hunger still falling; from 95 the
		// accepted range is 99.5 to 100.
		Assert.InRange(GM._getUserData_hungry, Mathf.Min(100, hunger + 40) - 0.5f, 100);
	}

	[Fact]
	public void ComplianceThenArrest_AnInnocentIsReleased()
	{
		Play.InCity(true);
		NpcController npc = GameObject.Find("NPC_0").GetComponent<NpcController>();
		Assert.Contains("[Stop! Hands up!]", Play.Run("goto NPC_0", "key E"));
		Assert.Contains("[Arrest]", Play.Run("click Stop", "wait 2"));
		// After Stop the pedestrian starts to cooperate, which the Arrest option needs.
		Assert.Equal(_eNpcAction.startToCooperate, npc._npcAction);
		Play.Run("click Arrest", "wait 4");
		Assert.True(npc._isArrested);
		string chat = Play.Run("key E");
		// An arrested pedestrian offers Release instead of the ID check.
		Assert.Contains("[Release]", chat);
		Assert.DoesNotContain("[Ask for ID]", chat);
		Assert.Contains("[Stop! Hands up!]", Play.Run("click Release", "wait 1"));
		Assert.False(npc._isArrested);
		// Release leaves the player holding and carrying no one.
		Assert.Null(PlayerController.Instance._npcArrested);
		Assert.False(PlayerController.Instance._isTransportingSomeone);
	}
}
