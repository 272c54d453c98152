/*
 * Checks the boot sequence and the main menu: career slots, options that persist, language
 * captions, Hall of Fame, credits, controls and secret codes. Each test boots with Play.NewGame
 * and ToMainMenu. Play.Restart then starts again on the same save folder to prove values were
 * saved. Screen text from Game.Screen is read line by line, with buttons printed as "[caption]".
 * _ValueOf and _Toggle find a button by the label line just above it, and _Count counts
 * occurrences of a substring.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class MenuTests
{
	[Fact]
	public void BootFadesThroughIntroToTheMainMenu()
	{
		// The game boots into FirstLoads, reaches Intro after 4 s, and Escape skips the intro
		// before 25 s more reach the main menu.
		string boot = Play.NewGame();
		Assert.Contains("--- FirstLoads ---", boot);
		string shown = Play.Run("wait 4");
		Assert.Contains("--- Intro ---", shown);
		shown = Play.Run("key Escape", "wait 25");
		Assert.Contains("--- MainMenu ---", shown);
		foreach (string b in new[] { "[Career]", "[Hall of fame]", "[Options]", "[Credits]", "[Exit]" }) {
			Assert.Contains(b, Game.Screen());
		}
	}

	[Fact]
	public void CareerSlots_NewSavedContinuedAndDeletedOnlyAfterConfirmation()
	{
		Play.NewGame();
		Play.ToMainMenu();
		// A fresh save folder shows all three slots as "[New]".
		Assert.Equal(3, _Count(Play.Run("click Career"), "[New]"));
		Assert.Contains("--- MapCenter ---", Play.Run("click New #2", "wait 24"));//saved once playable
		Assert.True(GameManager.Instance._isInTutorial);
		string name = DBManager.Instance._profileActive._name, file = Path.Combine(Play.DataDir, "profile1.json");
		// The career must get a real name, not the "PROFILE" placeholder.
		Assert.NotEqual("PROFILE", name);
		Assert.True(File.Exists(file));

		Play.Restart();
		Play.Run("click Career");
		Assert.Contains("[" + name + "]", Game.Screen());
		Assert.Equal(2, _Count(Game.Screen(), "[New]"));
		Assert.Contains("--- PlayerHouse ---", Play.Run("click " + name, "wait 5"));
		Assert.False(DBManager.Instance._isStartingNewGame);
		Assert.Equal(name, DBManager.Instance._profileActive._name);

		Play.Restart();
		Play.Run("click Career");
		// X asks for confirmation first; Back keeps both the slot and its file.
		Assert.Contains("Are you sure?", Play.Run("click X"));
		Play.Run("click Back");
		Assert.Contains("[" + name + "]", Game.Screen());
		Assert.True(File.Exists(file));
		// X then OK deletes the slot and its file, and Restart shows all three slots empty again.
		Play.Run("click X", "click OK");
		Assert.Equal(3, _Count(Game.Screen(), "[New]"));
		Assert.False(File.Exists(file));
		Play.Restart();
		Assert.Equal(3, _Count(Play.Run("click Career"), "[New]"));
		File.WriteAllText(file, "{\"_name\": \"Ann");//a save cut short is an empty slot
		Play.Restart();
		Assert.Equal(3, _Count(Play.Run("click Career"), "[New]"));
	}

	[Fact]
	public void EveryOptionChangesAndIsKeptAfterRestart()
	{
		Play.NewGame();
		Play.ToMainMenu();
		// The same two clicks reach the options page again after the restart below.
		Play.Run("click Options", "click Options");
		// "<" steps the resolution down. After 3.5 s the game asks to keep it, and OK keeps it;
		// later checks expect 1600x900.
		Play.Run("click <", "click OK", "wait 3.5");
		Assert.Contains("Keep this resolution?", Game.Screen());
		Play.Run("click OK");
		// Each _Toggle flips its option once, and the expected table holds the values after one
		// flip. Ambient occlusion is never clicked and stays OFF.
		foreach (string label in new[] { "Nature distance", "Quality", "Full screen", "Music", "Sound", "Speed", "Blood", "Bloom", "Motion blur" }) {//camera effects last: each change saves itself
			_Toggle(label);
		}
		var expected = new Dictionary<string, string> { { "Bloom", "ON" }, { "Ambient occlusion", "OFF" }, { "Motion blur", "ON" }, { "Nature distance", "Low" },
			{ "Quality", "Very high" }, { "Full screen", "OFF" }, { "Music", "OFF" }, { "Sound", "OFF" }, { "Speed", "KM" }, { "Blood", "OFF" } };
		// Pass 0 checks the values right after the changes; pass 1 checks them after a restart,
		// proving they were saved.
		for (int pass = 0; pass < 2; pass++) {
			foreach (var kv in expected) {
				Assert.Equal(kv.Value, _ValueOf(kv.Key));
			}
			Assert.Equal(new[] { true, false, true, false }, CameraFx.Instance._fxs.Select(f => f.enabled));//the menu camera's effects follow
			Assert.Contains("[1600x900]", Game.Screen());
			Play.Run("click OK");
			if (pass == 0) {
				Play.Restart();
				Play.Run("click Options", "click Options");
			}
		}

		//each language: the main menu's captions change, and the last one chosen is kept
		List<string> menus = new List<string>();
		foreach (string lang in new[] { "English", "Português", "Deutsch", "Español", "Français", "Italiano" }) {
			// Buttons are clicked by the captions TextsManager holds at that moment, so the clicks
			// still find them after the language changes.
			Play.Run("click " + TextsManager._textsList[46], "click " + lang);
			Play.Run("click " + TextsManager._textsList[12], "click " + TextsManager._textsList[12]);//the captions of the new language
			// The menu's captions are the screen lines that start with "[" minus link lines,
			// joined with "|"; the main menu has five.
			string menu = string.Join("|", Game.Screen().Split('\n').Where(s => s.StartsWith("[") && !s.Contains("http")));
			Assert.Equal(5, menu.Split('|').Length);
			menus.Add(menu);
			Play.Run("click " + TextsManager._textsList[41]);
		}
		// Six distinct caption sets prove every language changed them. After the restart, the
		// first caption of the last language, Italiano, must still show.
		Assert.Equal(6, menus.Distinct().Count());
		Play.Restart();
		Assert.Contains(menus[5].Split('|')[0], Game.Screen());
	}

	[Fact]
	public void HallOfFameCreditsAndControlsHelp()
	{
		Play.NewGame();
		Play.ToMainMenu();
		string hof = Play.Run("click Hall of fame");
		Assert.Contains("Hall of fame", hof);
		Assert.DoesNotContain("SCORE", hof);//a retired career's entry: HomeTests.ComputerMailsOnTheirDates_StoreBuysASofaToNapOn_RetireGoesToTheHallOfFame
		Assert.Contains("Thanks for playing!", Play.Run("click Return", "click Credits"));
		Assert.Contains("F1 statistics", Play.Run("click Return", "click Options", "click Controls"));
	}

	[Fact]
	public void SecretCodesUnlockPoliceCarsKeptAfterRestart_WrongCodeRefused()
	{
		Play.NewGame();
		Play.ToMainMenu();
		Assert.Contains("Invalid code", Play.Run("click Options", "click Secret codes", "type WRONG", "click OK"));
		Assert.Equal((0, 0), (SystemManager.Instance._optSecretItem1, SystemManager.Instance._optSecretItem2));
		Assert.Contains("Code accepted!", Play.Run("wait 5", "type " + SystemManager.Instance._publisherSecretCode1, "click OK"));
		Play.Restart();
		Assert.Equal((1, 0), (SystemManager.Instance._optSecretItem1, SystemManager.Instance._optSecretItem2));
		Assert.True(MainMenu.Instance._secretCode1Obj.activeSelf);
		Assert.False(MainMenu.Instance._secretCode2Obj.activeSelf);
		Assert.Contains("Code accepted!", Play.Run("click Options", "click Secret codes", "type " + SystemManager.Instance._publisherSecretCode2, "click OK"));
		Play.Restart();
		Assert.Equal((1, 1), (SystemManager.Instance._optSecretItem1, SystemManager.Instance._optSecretItem2));
	}

	//####################################
	static int _Count(string s, string part)
	{
		// Removes every occurrence and divides the removed length by the part's length. In
		// "[New]a[New]", 10 of 11 characters go, so 10 / 5 = 2.
		return (s.Length - s.Replace(part, "").Length) / part.Length;
	}

	//the caption of the button under a label on the screen
	static string _ValueOf(string label)
	{
		// The label must be a whole screen line, with its button on the next line; the brackets of
		// "[OFF]" are cut to give "OFF".
		List<string> lines = Game.Screen().Split('\n').ToList();
		string b = lines[lines.IndexOf(label) + 1];
		return b.Substring(1, b.Length - 2);
	}

	static void _Toggle(string label)
	{
		List<string> lines = Game.Screen().Split('\n').ToList();
		int at = lines.IndexOf(label) + 1;
		int nth = lines.Take(at + 1).Count(l => l == lines[at]);
		Play.Run("click " + _ValueOf(label) + " #" + nth);
	}
}
