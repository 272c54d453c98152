/*
 * Checks the debug lock and panel, the debug hotkeys, scene fades, timed help messages, audio
 * options, damage and respawn, and a calendar city event. Debug unlocks only when Alpha8, Alpha9
 * and Space are held together for 3 s. The tests hold them for 3.2 s, and show that 2.9 s or keys
 * held one by one leave the lock on. Values are read from the GameManager, SystemManager,
 * AudioManager, CameraManager and MissionManager singletons after each run.
 */
using UnityEngine;
using Xunit;

// Debug tools, scene fades, help text and audio options, health, calendar city events
public class SystemTests
{
	static GameManager GM { get { return GameManager.Instance; } }

	[Fact]
	public void DebugLockRefusesWithoutTheCombination()
	{
		Play.InCity();
		// While locked, F12 opens nothing and F6 changes no clothes, so the clothing count stays
		// at 0.
		Assert.DoesNotContain("COMMANDS - DEBUG", Play.Run("key F12", "hold Alpha8 1", "hold Alpha9 1", "key F12", "key F6"));
		Assert.True(SystemManager.Instance._debugSystemIsLocked);
		Assert.Equal(0, GM._getUserData_clothesOffDutyEquipped);
		Play.Run("hold Alpha8+Alpha9+Space 2.9", "wait 0.1");//short of 3 s
		Assert.True(SystemManager.Instance._debugSystemIsLocked);
		// The message is looked up by its help-message index, so it matches any language.
		Assert.Contains(TextsManager._textsList[(int)_eHudHelpMsgs.DEBUGMODECHANGED], Play.Run("hold Alpha8+Alpha9+Space 3.2", "wait 0.1"));
		Assert.False(SystemManager.Instance._debugSystemIsLocked);
		Assert.Contains("COMMANDS - DEBUG", Play.Run("key F12"));
		//the same again locks it, and the keys still held do not unlock it
		Play.Run("key F12", "hold Alpha8+Alpha9+Space 3.2", "wait 0.1");
		Assert.True(SystemManager.Instance._debugSystemIsLocked);
	}

	[Fact]
	public void DebugPanelAndHotkeys()
	{
		Play.InCity();
		Play.Run("key F4");
		Assert.Contains("FPS: ", Game.Screen());
		Assert.DoesNotContain("FPS: ", Play.Run("key F4", "screen"));
		// Swapping the player's name for a fixed word turns "the name is hidden after F10" into a
		// DoesNotContain check; the second F10 shows it again.
		Assert.DoesNotContain("Steve", Play.Run("key F10", "screen").Replace(GM._getUserData_name, "Steve"));
		Assert.Contains(GM._getUserData_name, Play.Run("key F10"));
		// Panel 1, 2 and 4 give 1000 score, money from 3000 to 53000 and 50 damage, leaving 50
		// health.
		Play.Run("hold Alpha8+Alpha9+Space 3.2", "wait 0.1", "key F12", "click X #1", "click X #2", "click X #4", "wait 1");
		Assert.Equal(new float[] { 1000, 53000, 50 }, new[] { GM._getUserData_score, GM._getUserData_money, GM._getUserData_health });
		Play.Panel(5);
		// Panel 5's ammo is paid for at DBManager's ammo cost.
		Assert.Equal(53000 - DBManager.Instance._generalManager_ammoCost, GM._getUserData_money);
		Play.Run("key F12", "click X #6");
		// With invincibility on, panel 4's damage leaves health at 50.
		Assert.Contains("Player invencible : ON", Game.Screen());
		Play.Run("click X #4", "wait 1");
		Assert.Equal(50, GM._getUserData_health);
		Play.Run("key F12", "key F2");
		// F2 with the debug panel open empties the log list.
		Assert.Empty(SystemManager._logList);
		Play.Run("key F12");
		bool locked = Screen.lockCursor;
		Play.Run("key F5");
		// F5 flips the cursor lock.
		Assert.Equal(!locked, Screen.lockCursor);
		int cloth = GM._getUserData_clothesOnDutyEquipped + GM._getUserData_clothesOffDutyEquipped;
		Play.Run("key F6", "key F7", "key F8", "key F9");
		// F6 to F9 add one clothing change and set the police car's colour, lightbar and wheels to
		// 1.
		Assert.Equal(cloth + 1, GM._getUserData_clothesOnDutyEquipped + GM._getUserData_clothesOffDutyEquipped);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { GM._getUserData_Vehicle_policeTextureColor, GM._getUserData_Vehicle_policeLightbarsType, GM._getUserData_Vehicle_policeWheelId });
		Play.Run("key F11");
		// F11 switches to a free camera that the arrow keys move; the second F11 switches back.
		Assert.Equal(_eCameraType.freeCam, CameraManager.Instance._getCameraMode);
		Vector3 cam = CameraManager.Instance.transform.position;
		Play.Run("hold UpArrow 1");
		Assert.NotEqual(cam, CameraManager.Instance.transform.position);
		Play.Run("key F11");
		Assert.Equal(_eCameraType.playerMode, CameraManager.Instance._getCameraMode);
		// With LeftShift held, N sets the hour to 21:00 and B to 8:00. The newline swap joins the
		// label and its value onto one line, and Shift is let go so later keys act normally.
		Input.SetKeyHeld(KeyCode.LeftShift, true);
		Assert.Contains("Hour: | 21:0", Play.Run("key N", "wait 0.5").Replace("\n", " | "));
		Assert.Contains("Hour: | 8:0", Play.Run("key B", "wait 0.5").Replace("\n", " | "));
		Input.SetKeyHeld(KeyCode.LeftShift, false);
		Play.Panel(3);
		// Panel 3 changes duty mode, and 8 s lets the change finish.
		Play.Run("wait 8");
		Assert.Equal(_eDutyMode.onDuty, GM._dutyMode);
		// X #7 gives the warrant and X #13 offers the drunk mission over the radio.
		Play.Run("key F12", "click X #7", "click X #13", "key F12", "wait 1");
		Assert.Contains(TextsManager._textsList[32], Game.Screen());//the radio offer
		Assert.True(GM._warrantIsAvailable);
		Assert.True(MissionManager.Instance._missionWaitingAcceptance);
		Assert.Equal(_eMissionID.directDrunk, MissionManager.Instance._missionDirect_ID);
	}

	[Fact]
	public void SceneChangesFade_HelpTextShowsAndFades_AudioOptionsReachAudioManager()
	{
		Play.NewGame();
		Play.ToMainMenu();
		AudioSource theme = SystemManager.Instance._themeMusic.GetComponent<AudioSource>();
		Assert.True(theme.isPlaying && !theme.mute);
		// After music turns OFF, "ON #2" points at another button, which the SFX checks show is
		// sound; "OFF #5" twice turns both back on the same way.
		Play.Run("click Options", "click Options", "click ON #2", "wait 0.2");
		Assert.False(AudioManager.Instance._musicOn);
		Assert.True(theme.mute);
		Play.Run("click ON #2", "wait 0.2");
		Assert.False(AudioManager.Instance._sfxOn);
		Assert.True(AudioManager.Instance._getSfxMuted);
		Play.Run("click OFF #5", "click OFF #5", "wait 0.2", "click OK", "click Return");
		Assert.True(AudioManager.Instance._musicOn && AudioManager.Instance._sfxOn && !theme.mute);

		Play.Run("click Career", "click New #1");
		// Right after New the scene is still MainMenu while a FadeScene runs; the load happens
		// once the fade ends.
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Object.FindObjectOfType<FadeScene>() != null);
		Play.Run("wait 2");
		Assert.Equal("MapCenter", Application.loadedLevelName);
		Play.Run("wait 22");
		// The help message shows within 0.2 s and is gone 7 s later.
		GM._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youAreHungry);
		string msg = TextsManager._textsList[(int)_eHudHelpMsgs.youAreHungry];
		Assert.Contains(msg, Play.Run("wait 0.2"));
		Assert.DoesNotContain(msg, Play.Run("wait 7", "screen"));
	}

	[Fact]
	public void DamageIncapacitatesKillsAndRespawnsAtTheHospitalWithAPenalty()
	{
		Play.InCity();
		Play.Panel(4);
		// 100 - 50 - 40 leaves 10 health, so the player is incapacitated but alive; another 50
		// from the panel kills.
		GM._Player_Damage_Receive(-40);//an NPC's hit
		Assert.True(PlayerController.Instance._isIncapacitated);
		Assert.False(GM._isPlayerDead);
		Play.Panel(4);
		Assert.True(GM._isPlayerDead && PlayerController.Instance._isDead);
		string dead = Play.Run("wait 1", "screen");
		Assert.Contains("You died", dead);
		// Respawning heals to 100 at the hospital and costs 200 score from 0.
		string back = Play.Run("click Respawn", "wait 5");
		Assert.False(GM._isPlayerDead);
		Assert.Equal(100, GM._getUserData_health);
		Assert.Equal(_eSpawnPlayerPlace.mapCenter_hospitalOutside, GM._getUserData_currentSpawnPlayerPlace);
		Assert.Equal(-200, GM._getUserData_score);
		Assert.Contains("Score: -200", back);
		Assert.Equal(Play.At(Scenes.SpawnName(_eSpawnPlayerPlace.mapCenter_hospitalOutside)), PlayerController.Instance.transform.position);
		Play.Panel(4);
		float money = GM._getUserData_money;
		// After 50 more damage, healing at the hospital costs GameManager's heal price and raises
		// health above 50.
		Play.Run("goto Hospital", "key E", "click " + TextsManager._textsList[10], "wait 5");
		Assert.Equal(money - GM._getHospitalHealCosts, GM._getUserData_money);
		Assert.True(GM._getUserData_health > 50);
	}

	[Fact]
	public void CalendarEventStartsOnItsDate_ThenRandomMissionsCanComeAgain()
	{
		Play.InCity(true);
		MissionManager mm = MissionManager.Instance;
		_CalendarInGame c = GM._getUserData_calendar;
		c._currentDay = 15; c._currentMonth = 4;//the city's birthday
		string shown = Play.Run("goto HouseEntrance", "key E", "wait 2");
		// The event's two texts print on consecutive lines, and the newline swap lets one check
		// match both.
		Assert.Contains(TextsManager._textsList[299] + " | " + TextsManager._textsList[291], shown.Replace("\n", " | "));
		Assert.True(GM._cityEventInProgress);
		// The random-mission timer is held during the event. Once it ends after about 9 s, the
		// timer drops by more than 1.5 in 2 s.
		float timer = mm._missionsRandom_currentStartTimer;
		Play.Run("wait 2");
		Assert.Equal(timer, mm._missionsRandom_currentStartTimer);//held while the event is on
		Play.Run("wait 7");
		Assert.False(GM._cityEventInProgress || GM._cityEventPresenting);
		timer = mm._missionsRandom_currentStartTimer;
		Play.Run("wait 2");
		Assert.True(mm._missionsRandom_currentStartTimer < timer - 1.5f);
	}
}
