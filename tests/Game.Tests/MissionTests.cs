/*
 * Plays missions on duty in MapCenter after Play.InCity(true). Missions start either from the
 * debug panel (Play.Panel) or by direct calls into MissionManager, and tests then check score,
 * screen messages and MissionManager's daily report. Running finds a running mission by ID in
 * GameManager's list, giving null when there is none, so null after play shows the mission ended.
 * Some tests edit mission data, such as a deadline, the variation prefabs or a custody flag, to
 * force one outcome.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Passive and direct missions played on duty in MapCenter, and the rules they rest on
public class MissionTests
{
	static GameManager GM { get { return GameManager.Instance; } }
	static MissionManager MM { get { return MissionManager.Instance; } }

	/// <summary>
	/// List.Find returns null when no running mission has the ID.
	/// </summary>
	static MissionBehavior Running(_eMissionID id) { return GM._Mission_GetList.Find(m => m._missionData._missionId == id); }

	[Fact]
	public void PassiveTicketsCountUpToCompletion_ScoreAndShiftReport()
	{
		// A passive mission is offered on arrival, and its counter starts at (0/2).
		Assert.Matches(@"\(0/2\)", Play.InCity(true) + Play.Run("wait 3"));
		Assert.Equal(_eMissionType.passive, GM._Mission_GetActive._missionType);
		if (Running(_eMissionID.passiveTickets) == null) {//the random one may be it
			// Panel 9 starts the passive ticket mission.
			Play.Panel(9);
		}
		Assert.NotNull(Running(_eMissionID.passiveTickets));
		float score = GM._getUserData_score;
		string shown = "";
		// Only two cars are ticketed; each visit goes to the ticket spot named after that car's
		// unique ID.
		foreach (GameObject car in GameObject.FindGameObjectsWithTag(GM._tagVehicleForTicket).Take(2)) {//badly parked at the scene's ticket spots
			shown += Play.Run("goto TicketPosition_" + car.GetComponent<VehicleParkedController>()._uniqueID, "key E", "click Ticket", "wait 5");
		}
		Assert.Contains("Correct ticket. (Score: +50)", shown);
		Assert.Contains("Tickets (1/2)", shown);
		Assert.Contains("Mission complete (Score: +100)", shown);
		Assert.Null(Running(_eMissionID.passiveTickets));
		// Two tickets at 50 and completion at 100 add 200. The check uses >= because other score
		// can come in meanwhile.
		Assert.True(GM._getUserData_score >= score + 2 * 50 + 100);
		Assert.True(MM._reportDaily._missionCallsSolved >= 1);
	}

	[Fact]
	public void DirectMissionOfferedRefusedAcceptedCastArrestedJailed_Success()
	{
		Play.InCity(true);
		// Panel 15 offers a direct mission. Back refuses it, so nothing starts, and the second
		// offer is accepted with OK.
		Assert.Contains("[Back]", Play.Panel(15));
		Play.Run("click Back");
		Assert.Null(Running(_eMissionID.directVandalism));
		Assert.Contains("[OK]", Play.Panel(15));
		Assert.Contains("You have a new mission.", Play.Run("click OK", "wait 2"));
		MissionBehavior mission = Running(_eMissionID.directVandalism);
		NpcController criminal = mission._missionData._criminalsCreated[0];
		// The mission spawns its criminal, flagged as such, plus one curious bystander.
		Assert.True(criminal._missionCriminal && mission._missionData._npcsCuriousCreated.Count == 1);
		Assert.True(MM._missionDirTarget.gameObject.activeSelf);
		float score = GM._getUserData_score;
		Play.Run("goto " + criminal.name, "key E", "click Stop", "wait 1", "click Arrest", "wait 4");
		Assert.Equal(criminal, PlayerController.Instance._npcArrested);
		// Tab opens the radio, and calling backup hands over the arrested criminal, which
		// completes the mission. The score then rises by the 200 for completion plus 50 more.
		string done = Play.Run("key Tab", "click Backup", "wait 6");
		Assert.Contains("Mission complete (Score: +200)", done);
		// Unity's == makes the destroyed criminal and the destroyed mission compare equal to null.
		Assert.True(criminal == null && mission == null);
		Assert.Equal(score + 50 + 200, GM._getUserData_score);
		Assert.Equal(1, MM._reportDaily._missionCallsSolved);
		Assert.Equal(1, MM._reportDaily._reportsTypes[(int)_eReportDataType._goodActions_arrestCriminal]);
		// an unsolved one fails at its deadline
		Play.Panel(13);
		Play.Run("click OK");
		Running(_eMissionID.directDrunk)._missionData._timeToComplete = 5;
		Assert.Contains("Mission failed", Play.Run("wait 6"));
		Assert.Equal(1, MM._reportDaily._missionCallsLost);
	}

	[Fact]
	public void AFalseAlarmBurglaryEndsWithSuccessWhenTheVictimIsChecked()
	{
		Play.InCity(true);
		MissionSeparator burglary = MM._missionsDirectMapCenter.Find(s => s._missionType == _eMissionID.directBurglary);
		// Keeping only the false-alarm variation prefabs makes the burglary that Panel 19 then
		// offers a false alarm.
		burglary._missionsVariationsPrefab = System.Array.FindAll(burglary._missionsVariationsPrefab, p => p.GetComponent<MissionBehavior>()._missionData._falseAlarm);//its false-alarm variation comes
		Play.Panel(19);
		Play.Run("click OK", "wait 2");
		NpcController owner = Running(_eMissionID.directBurglary)._missionData._npcsCreated[0];
		string shown = Play.Run("goto " + owner.name, "key E", "click Ask about suspect", "wait 3");
		Assert.DoesNotContain("Suspect:", shown);//saw no one
		Assert.Contains("Nothing is wrong here.", shown);
		Assert.Contains("Mission complete (Score: +200)", shown);
		Assert.Null(Running(_eMissionID.directBurglary));
	}

	[Fact]
	public void TheVictimDescribesTheMissionsCriminal_EachModelInItsOwnClothes()
	{
		Play.InCity(true);
		Play.Panel(14);
		Play.Run("click OK", "wait 2");
		MissionData d = Running(_eMissionID.directThief)._missionData;
		NpcController victim = d._npcsCreated[0], thief = d._criminalsCreated[0];
		string said = Play.Run("goto " + victim.name, "key E", "click Ask about suspect", "wait 2");
		// The expected description depends on the thief's gender, and each gender has one fixed
		// outfit.
		Assert.Contains("Suspect: " + (thief._gender == _eGender.male ? "man, young, jacket black, jeans blue, sneakers white" : "woman, young, t-shirt red, jeans black, boots black"), said);
		// The victim describes itself differently from the thief.
		Assert.NotEqual(thief._Interaction_GetMyVisualDescription(), victim._Interaction_GetMyVisualDescription());
	}

	[Fact]
	public void EachOfTheFourPassiveMissionsCompletes()
	{
		Play.InCity(true);
		foreach (_eMissionID id in new[] { _eMissionID.passiveTickets, _eMissionID.passiveBreathalyzers, _eMissionID.passiveSpeedCheck, _eMissionID.passiveRoadCheck }) {
			// Any of the four not already running is started directly through MissionManager.
			if (Running(id) == null) { MM._Mission_StartPassive(id); }
		}
		// A spawned parked car carries the ticket tag so the ticket check accepts it.
		GameObject car = (GameObject)Object.Instantiate(MM._vehiclesForTickets[0]);
		car.tag = GM._tagVehicleForTicket;
		// Each check runs twice, matching the two applications each passive mission needs.
		for (int i = 0; i < 2; i++) {
			MM._Mission_CheckTicketApplied_ParkedVehicle(car.GetComponent<VehicleParkedController>());
			MM._Mission_CheckBreathalyzerApplied();
			MM._Mission_CheckSpeedCheckApplied();
			MM._Mission_CheckRoadCheckApplied();
		}
		Assert.Equal(2, Running(_eMissionID.passiveRoadCheck)._missionData._roadChecksApplied);
		// After 3 s all four missions have finished and left the list.
		Play.Run("wait 3");
		Assert.Empty(GM._Mission_GetList);
		Assert.Equal(4, MM._reportDaily._missionCallsSolved);
	}

	[Fact]
	public void OfTwoDirectMissionsTheJudgedOneFinishes()
	{
		Play.InCity(true);
		foreach (_eMissionID id in new[] { _eMissionID.directDrunk, _eMissionID.directVandalism }) {
			// Preparing and accepting each in turn leaves both missions running.
			MM._Mission_PrepareDirect(id);
			MM._Mission_DirectACCEPT();
		}
		MissionBehavior drunk = Running(_eMissionID.directDrunk), vandalism = Running(_eMissionID.directVandalism);
		vandalism._missionData._criminalsCreated[0]._isInCustodyOrRescued = true;
		// Marking the vandal in custody is enough: an update sent only for the drunk mission ends
		// the vandalism one and keeps the drunk one.
		MM._Mission_UpdateDirectMission(drunk);//as the drunk's npc asks for an update
		Assert.Null(Running(_eMissionID.directVandalism));
		Assert.Equal(drunk, Running(_eMissionID.directDrunk));
	}
}
