/*
 * Drives a new career by scripted commands through Play.Run, then checks the GameManager
 * singleton, the printed screen and the saved profile JSON. Each test starts from Play.NewGame or
 * Play.AtHome, so it gets a fresh save folder and a seeded random state. Asserts read state only
 * after the commands return. Sleep and Profile are shared helpers: Sleep drives the bed window,
 * and Profile reads slot one's save. Play's assembly attribute runs tests one at a time, which
 * these tests need because all state lives in singletons and one environment variable.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Played from a new career: cut scene and tutorial, time and needs, bed, shower and wardrobe, computer and store, HUD windows and ranks, pause and quit; and the rules they rest on
public class HomeTests
{
	/// <summary>
	/// Re-reads GameManager.Instance on every access, so after NewGame or Restart it returns the
	/// current instance, not one captured earlier.
	/// </summary>
	static GameManager GM { get { return GameManager.Instance; } }

	// the bed: sleep some hours (time passes while the screen fades)
	static string Sleep(int hours)
	{
		// Walks to the bed, sets the slider to the hours and waits 3 s for the fade. It returns
		// the printed output so callers can look for roll-over messages. From the late hour AtHome
		// leaves, Sleep(5) is expected to land near 4:00 the next day.
		return Play.Run("goto Bed", "key E", "slide " + hours, "click Sleep", "wait 3");
	}

	/// <summary>
	/// profile0.json belongs to the first career slot ("New #1") in the current save folder;
	/// MenuTests checks profile1.json for the second slot.
	/// </summary>
	static string Profile() { return File.ReadAllText(Path.Combine(Play.DataDir, "profile0.json")); }

	[Fact]
	public void NewCareerPlaysTheCutSceneThenTheTutorial_SavedCareerStartsAtHome()
	{
		Play.NewGame();
		Play.ToMainMenu();
		// The 2 s wait covers the fade from the main menu into MapCenter, where the cut scene
		// plays.
		Assert.Contains("--- MapCenter ---", Play.Run("click Career", "click New #1", "wait 2"));
		Assert.Equal(_eGameState.cutScene, GM._gameState);
		Assert.True(PlayerController.Instance == null);//destroyed ones equal null
		// 22 more seconds end the cut scene. The HUD then shows the starting values, including
		// 3000.00 money and 01/03/2004 at 23:00.
		string hud = Play.Run("wait 22");
		Assert.Equal(_eGameState.playing, GM._gameState);
		Assert.True(GM._isInTutorial);
		foreach (string s in new[] { "Tutorial:", GM._getUserData_name, "Police Officer", "3000.00", "100%", "Date:", "01/03/2004", "Night", "Hour:", "23:0", "Score: 0", "Time left" }) {
			Assert.Contains(s, hud);
		}
		string name = GM._getUserData_name;
		// Restart's output is joined with the career list, so the saved slot's "[name]" button can
		// be found in either.
		Assert.Contains("[" + name + "]", Play.Restart() + Play.Run("click Career"));
		// A saved career skips the tutorial and continues inside the house, at the origin.
		Assert.Contains("--- PlayerHouse ---", Play.Run("click " + name, "wait 5"));
		Assert.False(GM._isInTutorial);
		Assert.Equal(_eSpawnPlayerPlace.playerInsideHouse, DBManager.Instance._profileActive._currentSpawnPlayerPlace);
		Assert.Equal(new Vector3(0, 0, 0), PlayerController.Instance.transform.position);
	}

	[Fact]
	public void TimeRunsDaysRollWeatherChangesAndNeedsFall()
	{
		Play.AtHome();
		float hour = GM._getGameHourAsFloat, hungry = GM._getUserData_hungry, energy = GM._getUserData_energy, stress = GM._getUserData_stressControl;
		// 345 s of play must roll one day. The bounds checked below mean roughly one game hour per
		// real minute.
		string log = Play.Run("wait 345");
		Assert.Contains("A DAY HAS PASSED", log);
		Assert.Contains("02/03/2004", log);
		Assert.Equal(1, CountMatches(log, "CHANGING WEATHER TO"));
		// The % 24 wraps both bounds past midnight; a start at 23.0 gives a range of 4.6 to 5.0.
		Assert.InRange(GM._getGameHourAsFloat, (hour + 5.6f) % 24, (hour + 6f) % 24);
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		// The hour text is formatted under a culture that uses a comma for decimals, so a comma
		// leaking into "H:MM" fails the regex. The finally restores the culture for later tests.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");//a comma before the decimals
		try { Assert.Matches(@"^\d{1,2}:\d\d$", GM._getGameHourFormated); } finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
		Assert.True(GM._getUserData_hungry < hungry && GM._getUserData_energy < energy);
		Assert.Equal(stress, GM._getUserData_stressControl);//stress falls on duty only
	}

	/// <summary>
	/// p is used as a regex pattern; the texts counted here contain no special characters.
	/// </summary>
	static int CountMatches(string s, string p) { return System.Text.RegularExpressions.Regex.Matches(s, p).Count; }

	[Fact]
	public void MonthAndYearRollByTheMonthLengths()
	{
		Play.AtHome();
		_CalendarInGame c = GM._getUserData_calendar;
		// Puts the live calendar on February 28. A 2-hour sleep from the late hour then crosses
		// midnight, and the test expects March 1, so February is taken as 28 days.
		c._currentDay = 28; c._currentMonth = 2;
		Assert.Contains("A MONTH HAS PASSED", Sleep(2));
		Assert.Equal(new[] { 1, 3 }, new[] { c._currentDay, c._currentMonth });
		c._currentDay = 31; c._currentMonth = 12;
		// The three sleeps' outputs are joined, so the year message may come from any of them; 30
		// hours from December 31 passes midnight.
		Assert.Contains("A YEAR HAS PASSED", Sleep(10) + Sleep(10) + Sleep(10));
		Assert.Equal(new[] { 1, 2005 }, new[] { c._currentMonth, c._currentYear });
	}

	[Fact]
	public void BedSleepsChosenHours_ShowerRelaxes_WardrobeChangesAndGoesOnDuty()
	{
		Play.AtHome();
		// The lowered health lets the sleep's healing show.
		Play.Panel(4);//50 damage
		float energy = GM._getUserData_energy, health = GM._getUserData_health;
		string slept = Sleep(5);
		// The second argument is the failure message, so the sleep's output is shown when the date
		// is missing.
		Assert.True(Game.Screen().Contains("02/03/2004"), slept);
		Assert.InRange(GM._getGameHourAsFloat, 4f, 4.3f);
		Assert.True(GM._getUserData_energy > energy && GM._getUserData_health > health);
		// The day change must already be written to the save file after sleeping.
		Assert.Contains("\"_currentDay\": 2", Profile());

		// Lowering stress control by 30 first leaves room for the shower to raise it.
		GM._Player_ChangeStress(-30);
		float stress = GM._getUserData_stressControl;
		Assert.Contains("Take a shower", Play.Run("goto Shower", "key E"));
		Assert.Contains("You feel less stressed", Play.Run("click OK", "wait 10"));
		Assert.True(GM._getUserData_stressControl > stress);

		Assert.Contains("[img:clothesMale2]", Play.Run("goto Wardrobe", "key E"));
		Play.Run("click img:clothesMale2", "click Go on duty", "wait 4");
		// Picking clothesMale2 stores index 2 as the off-duty clothes, even though the same click
		// sequence also puts the player on duty.
		Assert.Equal(2, GM._getUserData_clothesOffDutyEquipped);
		Assert.Equal(_eDutyMode.onDuty, GM._dutyMode);
		Assert.Contains("On shift", Game.Screen());
	}

	[Fact]
	public void ComputerMailsOnTheirDates_StoreBuysASofaToNapOn_RetireGoesToTheHallOfFame()
	{
		Play.AtHome();
		string mail = Play.Run("goto Computer", "key E", "click E-mail");
		// The first mail is unread, so its button caption carries a "[New]" prefix; opening it
		// drops the prefix.
		Assert.Contains("[[New] Chief of Police]", mail);
		Assert.Contains("Welcome to the force", Play.Run("click [New]"));
		Assert.Contains("[Chief of Police]", Game.Screen());
		Assert.Single(GM._getUserData_emailsList);

		Assert.Null(GameObject.Find("Sofa"));
		Play.Run("click X", "click Online", "click House", "click img:sofas");
		Assert.Contains("Cost $", Game.Screen());
		// Two ">" steps reach the 960 sofa. 3000 - 960 = 2040 is the money checked after buying.
		Play.Run("click >", "click >");
		Assert.Contains("Cost $960", Game.Screen());
		// Three Exits leave the store windows. The sofa counts as one saved house object and
		// appears in the house after the wait.
		Play.Run("click Buy", "click Exit", "click Exit", "click Exit", "wait 2");
		Assert.Equal(2040f, GM._getUserData_money);
		Assert.Equal(1, GM._getUserData_houseObjSaved((int)_eHouseObjs.sofas));
		Assert.NotNull(GameObject.Find("Sofa"));
		Assert.Contains("Nap on the sofa", Play.Run("goto Sofa", "key E"));
		Play.Run("click OK", "wait 10");

		Sleep(5);//next day: mother's mail
		// A score of 1000 is set so the Hall of Fame entry can be matched.
		Play.Panel(1);//1000 score
		Assert.Contains("[[New] Mom]", Play.Run("goto Computer", "key E", "click E-mail"));
		Assert.Equal(2, GM._getUserData_emailsList.Count);

		string name = GM._getUserData_name;
		// Retiring ends the career and returns to the main menu. After Restart, the name shows in
		// the Hall of Fame, and its slot is gone from the career list.
		Play.Run("click X", "click Retire", "click OK");
		Assert.Contains("You are now retired", Game.Screen());
		Assert.Contains("--- MainMenu ---", Play.Run("wait 10"));
		Play.Restart();
		string hof = Play.Run("click Hall of fame");
		Assert.Contains(name, hof);
		Assert.Contains("SCORE: 1000", hof);
		Assert.DoesNotContain("[" + name + "]", Play.Run("click Return", "click Career"));//the career deleted
	}

	[Fact]
	public void F1F2F3ToggleTheWindows_ScoreRaisesTheRank()
	{
		Play.AtHome();
		Assert.Contains("Statistics", Play.Run("key F1"));
		// F1 toggles: the second press hides the statistics window.
		Assert.DoesNotContain("Statistics", Play.Run("key F1"));
		Play.Run("key F2");
		Assert.True(PlayerHUD.Instance._showWindowMissions);
		Assert.Contains("Chief of Police", Play.Run("key F2", "key F3"));
		Assert.True(PlayerHUD.Instance._showWindowPromotion);
		Play.Run("key F3");
		// Score starts at 0, so adding threshold - 1 stays one point short of the first promotion.
		// The next +1 reaches the threshold exactly and gives rank 2.
		GM._Player_ChangeScore(GM._ranksScoreRequirement[0] - 1);
		Assert.Equal(_ePlayerRanks.PoliceOfficer, GM._getUserData_level);
		GM._Player_ChangeScore(1);
		Assert.Equal(2, (int)GM._getUserData_level);
		// The promotion text is taken from TextsManager, so the check doesn't depend on the
		// language.
		Assert.Contains(TextsManager._textsList[111], Play.Run("wait 1"));
	}

	[Fact]
	public void PauseHelpOptionsAndQuitToTheMenuSaved()
	{
		Play.AtHome();
		Play.Run("wait 3");
		// Escape opens the pause menu, which stops time by setting timeScale to 0.
		Assert.Contains("[Help]", Play.Run("key Escape"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("CONTROLS", Play.Run("click Help"));
		Assert.Contains("Blood", Play.Run("click Return", "click Options"));
		// OK in Options returns to the pause menu, where Quit is offered.
		Assert.Contains("[Quit]", Play.Run("click OK"));
		// Play time is read before quitting and must already be above zero.
		float played = GM._getUserData_stats((int)_ePlayerStats.hoursPlayed);
		Assert.Contains("--- MainMenu ---", Play.Run("click Quit", "wait 3"));
		// Quitting saves the spawn place inside the house, so the next continue starts there.
		Assert.Contains("\"_currentSpawnPlayerPlace\": \"playerInsideHouse\"", Profile());
		Assert.True(played > 0);
	}
}
