using UnityEngine;
using Xunit;

// G19 passive and G20 direct missions played on duty in MapCenter, and the two mended slips
public class MissionTests
{
	static GameManager GM { get { return GameManager.Instance; } }
	static MissionManager MM { get { return MissionManager.Instance; } }

	// new career, cut scene, home, wardrobe "go on duty", back out to MapCenter (a random passive mission starts)
	static string OnDuty()
	{
		Play.NewGame();
		Play.ToMainMenu();
		return Play.Run("click Career", "click New #1", "wait 24", "goto HouseEntrance", "key E", "wait 6",
			"goto Wardrobe", "key E", "click Go on duty", "wait 4", "goto Door", "key E", "wait 8");
	}

	// F12 debug panel (unlocked with 8+9): clicks the X beside a label, closes the panel
	static string Debug(string label)
	{
		Input.SetKeyHeld(KeyCode.Alpha8, true);
		Input.SetKeyHeld(KeyCode.Alpha9, true);
		Game.Frames(2);
		Input.SetKeyHeld(KeyCode.Alpha8, false);
		Input.SetKeyHeld(KeyCode.Alpha9, false);
		Play.Run("key F12");
		int x = 0;
		foreach (GuiItem it in GUI.Items) {
			if (it.Kind == "label" && it.Text == label) {
				break;
			}
			if (it.Kind == "button" && it.Text == "X") {
				x++;
			}
		}
		return Play.Run("click X #" + (x + 1), "key F12", "wait 1");
	}

	static MissionBehavior Running(_eMissionID id) { return GM._Mission_GetList.Find(m => m._missionData._missionId == id); }

	[Fact]
	public void G19_PassiveTicketsCountUpToCompletion_ScoreAndShiftReport()
	{
		Assert.Matches(@"\(0/2\)", OnDuty());
		Assert.Equal(_eMissionType.passive, GM._Mission_GetActive._missionType);
		if (Running(_eMissionID.passiveTickets) == null) {//the random one may be it
			Debug("MISSION Passive: Tickets to Vehicles");
		}
		Assert.NotNull(Running(_eMissionID.passiveTickets));
		// two badly parked cars, as the scene's ticket spots get them
		for (int i = 0; i < 2; i++) {
			GameObject car = (GameObject)Object.Instantiate(MM._vehiclesForTickets[0], new Vector3(-40, 0, 10 * i), Quaternion.identity);
			car.name = "Parked" + i;
			car.tag = GM._tagVehicleForTicket;
		}
		float score = GM._getUserData_score;
		string shown = "";
		for (int i = 0; i < 2; i++) {
			shown += Play.Run("goto Parked" + i, "key E", "click Ticket", "wait 5");
		}
		Assert.Contains("Correct ticket. (Score: +50)", shown);
		Assert.Contains("Tickets (1/2)", shown);
		Assert.Contains("Mission complete (Score: +100)", shown);
		Assert.Null(Running(_eMissionID.passiveTickets));
		Assert.True(GM._getUserData_score >= score + 2 * 50 + 100);
		Assert.True(MM._reportDaily._missionCallsSolved >= 1);
	}

	[Fact]
	public void G20_DirectMissionOfferedRefusedAcceptedCastArrestedJailed_Success()
	{
		OnDuty();
		Assert.Contains("[Back]", Debug("MISSION Direct: Vandalism"));
		Play.Run("click Back");
		Assert.Null(Running(_eMissionID.directVandalism));
		Assert.Contains("[OK]", Debug("MISSION Direct: Vandalism"));
		Assert.Contains("You have a new mission.", Play.Run("click OK", "wait 2"));
		MissionBehavior mission = Running(_eMissionID.directVandalism);
		NpcController criminal = mission._missionData._criminalsCreated[0];
		Assert.True(criminal._missionCriminal && mission._missionData._npcsCuriousCreated.Count == 1);
		Assert.True(MM._missionDirTarget.gameObject.activeSelf);
		float score = GM._getUserData_score;
		Play.Run("goto " + criminal.name, "key E", "click Stop", "wait 1", "click Arrest", "wait 4");
		Assert.Equal(criminal, PlayerController.Instance._npcArrested);
		string done = Play.Run("key Tab", "click Backup", "wait 6");
		Assert.Contains("Mission complete (Score: +200)", done);
		Assert.True(criminal == null && mission == null);
		Assert.Equal(score + 50 + 200, GM._getUserData_score);
		Assert.Equal(1, MM._reportDaily._missionCallsSolved);
		Assert.Equal(1, MM._reportDaily._reportsTypes[(int)_eReportDataType._goodActions_arrestCriminal]);
		// an unsolved one fails at its deadline
		Debug("MISSION Direct: Drunk");
		Play.Run("click OK");
		Running(_eMissionID.directDrunk)._missionData._timeToComplete = 5;
		Assert.Contains("Mission failed", Play.Run("wait 6"));
		Assert.Equal(1, MM._reportDaily._missionCallsLost);
	}

	[Fact]
	public void G20_Rule_AFalseAlarmBurglaryEndsWithSuccessWhenTheVictimIsChecked()
	{
		OnDuty();
		MissionSeparator burglary = MM._missionsDirectMapCenter.Find(s => s._missionType == _eMissionID.directBurglary);
		burglary._missionsVariationsPrefab = System.Array.FindAll(burglary._missionsVariationsPrefab, p => p.GetComponent<MissionBehavior>()._missionData._falseAlarm);//its false-alarm variation comes
		Debug("MISSION Direct: Burglary");
		Play.Run("click OK", "wait 2");
		NpcController owner = Running(_eMissionID.directBurglary)._missionData._npcsCreated[0];
		string shown = Play.Run("goto " + owner.name, "key E", "click Ask about suspect", "wait 3");
		Assert.DoesNotContain("Suspect:", shown);//saw no one
		Assert.Contains("Nothing is wrong here.", shown);
		Assert.Contains("Mission complete (Score: +200)", shown);
		Assert.Null(Running(_eMissionID.directBurglary));
	}

	[Fact]
	public void G20_Rule_TheVictimDescribesTheMissionsCriminal_EachModelInItsOwnClothes()
	{
		OnDuty();
		Debug("MISSION Direct: Thief");
		Play.Run("click OK", "wait 2");
		MissionData d = Running(_eMissionID.directThief)._missionData;
		NpcController victim = d._npcsCreated[0], thief = d._criminalsCreated[0];
		string said = Play.Run("goto " + victim.name, "key E", "click Ask about suspect", "wait 2");
		Assert.Contains("Suspect: " + (thief._gender == _eGender.male ? "man, young, jacket black, jeans blue, sneakers white" : "woman, young, t-shirt red, jeans black, boots black"), said);
		Assert.NotEqual(thief._Interaction_GetMyVisualDescription(), victim._Interaction_GetMyVisualDescription());
	}

	[Fact]
	public void Slip1_EachOfTheFourPassiveMissionsCompletes()
	{
		OnDuty();
		foreach (_eMissionID id in new[] { _eMissionID.passiveTickets, _eMissionID.passiveBreathalyzers, _eMissionID.passiveSpeedCheck, _eMissionID.passiveRoadCheck }) {
			if (Running(id) == null) { MM._Mission_StartPassive(id); }
		}
		GameObject car = (GameObject)Object.Instantiate(MM._vehiclesForTickets[0]);
		car.tag = GM._tagVehicleForTicket;
		for (int i = 0; i < 2; i++) {
			MM._Mission_CheckTicketApplied_ParkedVehicle(car.GetComponent<VehicleParkedController>());
			MM._Mission_CheckBreathalyzerApplied();
			MM._Mission_CheckSpeedCheckApplied();
			MM._Mission_CheckRoadCheckApplied();
		}
		Assert.Equal(2, Running(_eMissionID.passiveRoadCheck)._missionData._roadChecksApplied);
		Play.Run("wait 3");
		Assert.Empty(GM._Mission_GetList);
		Assert.Equal(4, MM._reportDaily._missionCallsSolved);
	}

	[Fact]
	public void Slip7_OfTwoDirectMissionsTheJudgedOneFinishes()
	{
		OnDuty();
		foreach (_eMissionID id in new[] { _eMissionID.directDrunk, _eMissionID.directVandalism }) {
			MM._Mission_PrepareDirect(id);
			MM._Mission_DirectACCEPT();
		}
		MissionBehavior drunk = Running(_eMissionID.directDrunk), vandalism = Running(_eMissionID.directVandalism);
		vandalism._missionData._criminalsCreated[0]._isInCustodyOrRescued = true;
		MM._Mission_UpdateDirectMission(drunk);//as the drunk's npc asks for an update
		Assert.Null(Running(_eMissionID.directVandalism));
		Assert.Equal(drunk, Running(_eMissionID.directDrunk));
	}
}
