// Scenes 0-2: FirstLoads (the persistent managers and fade prefabs), Intro (logos), MainMenu.
using System;
using UnityEngine;

public static partial class Scenes
{
	// 0: boot screen for 3 s; SystemManager (DontDestroyOnLoad) carries the other managers as children
	static void FirstLoads()
	{
		// Built without fx, because Camera(true) reads SystemManager.Instance's effect names and
		// the SystemManager is only being created below.
		Camera();
		GameObject sys = Root("_SystemManager");
		SystemManager sm = sys.AddComponent<SystemManager>();
		sm._gui1 = Skin("gui1");
		// _optCameraFXs gets one slot per effect name, all 0, and CameraFx enables effect i only
		// when slot i is 1, so every effect starts off.
		sm._optSave_cameraFXs = new string[] { "fxBloom", "fxAmbientOcclusion", "fxMotionBlur", "fxAntialiasing" };
		sm._optCameraFXs = new int[sm._optSave_cameraFXs.Length];

		GameObject music = Child(sys, "ThemeMusic");
		// playOnAwake is off, so the theme waits for an explicit play.
		music.AddComponent<AudioSource>().playOnAwake = false;
		sm._themeMusic = music.AddComponent<AudioObjConfig>();
		sm._themeMusic._audioClip = Clip("themeMusic");
		sm._themeMusic._isMusic = true;

		Child(sys, "_TextsManager").AddComponent<TextsManager>();
		Child(sys, "_DBManager").AddComponent<DBManager>();
		Child(sys, "_InputsManager").AddComponent<InputsManager>();
		Child(sys, "_FPSRate").AddComponent<FPSRate>();
		AudioManager am = Child(sys, "_AudioManager").AddComponent<AudioManager>();
		// Sixteen generic clips, so a _PlayGeneric id must be 0 to 15.
		am._genericSounds = Clips("generic", 16);
		// Tables indexed by an enum are sized by that enum's value count (_radioVoices by
		// _eMissionID, _footStepsSoundFx by _eHitType and so on); a shorter table would throw on
		// the last values.
		am._radioVoices = Clips("radioVoice", Enum.GetValues(typeof(_eMissionID)).Length);
		am._radioVoicesInforms = Clips("radioInform", 2);
		am._screamsMale = Clips("screamMale", 3);
		am._screamsFemale = Clips("screamFemale", 3);
		am._footStepsSoundFx = Clips("footStep", Enum.GetValues(typeof(_eHitType)).Length);
		am._attackSounds = Clips("attack", Enum.GetValues(typeof(_eAttackSounds)).Length);
		am._ambienceSounds_DAY = Clips("ambienceDay", Enum.GetValues(typeof(_eSoundAmbience)).Length);
		am._ambienceSounds_NIGHT = Clips("ambienceNight", Enum.GetValues(typeof(_eSoundAmbience)).Length);
		am._musicOffDutyMission = Clip("musicOffDuty");
		am._musicOnDutyMission = Clip("musicOnDuty");
		am._musicShootOuts = Clip("musicShootOuts");

		// Set reaches these non-public fields by reflection through the base types and throws
		// MissingFieldException if a field name no longer exists.
		Set(sm, "_fadeInScene", FadeScenePrefab("FadeInScene", true));
		Set(sm, "_fadeOutScene", FadeScenePrefab("FadeOutScene", false));
		Set(sm, "_fadeInThenOutFx", FadeFxPrefab("FadeInThenOutFx", "black"));
		Set(sm, "_fadeInThenOutFx_white", FadeFxPrefab("FadeInThenOutFx_white", "white"));
		Set(sm, "_fadeInThenOutPolice", FadeFxPrefab("FadeInThenOutPolice", "policeLights"));
		Set(sm, "_fadeInThenOutHospital", FadeFxPrefab("FadeInThenOutHospital", "hospital"));
		GameObject help = Prefab("FadeHelpText", "fadeText");
		help.AddComponent<FadeHelpText>();
		Set(sm, "_fadeHelpText", help);
		GameObject sub = Prefab("FadeSubtitleText");
		sub.AddComponent<FadeSubtitleText>();
		Set(sm, "_fadeSubtitleText", sub);

		FirstLoads fl = Root("FirstLoads").AddComponent<FirstLoads>();
		fl._timeToChangeScene = 3f;
		fl._nextScene = "Intro";
	}

	static GameObject FadeScenePrefab(string name, bool fadeIn)
	{
		// Both scene fades use a black texture; only _fadeIn tells them apart.
		GameObject g = Prefab(name);
		FadeScene f = g.AddComponent<FadeScene>();
		f._fadeIn = fadeIn;
		f._fadeTexture = Tex("black");
		return g;
	}

	static GameObject FadeFxPrefab(string name, string texture)
	{
		GameObject g = Prefab(name);
		// Each full-screen fade effect gets its own named texture.
		g.AddComponent<FadeInOutFx>()._fadeTexture = Tex(texture);
		return g;
	}

	// 1: three logos in turn, Esc skips to the menu
	static void Intro()
	{
		Camera();
		GameObject root = Root("IntroScene");
		IntroScene intro = root.AddComponent<IntroScene>();
		intro.gui1 = Skin("gui1");
		// The three logos, as children in order: publisher, studio, game.
		intro._logoPicturesObjs = new GameObject[] { Child(root, "LogoPublisher"), Child(root, "LogoStudio"), Child(root, "LogoGame") };
		intro._nextScene = "MainMenu";
	}

	// 2: main menu; the secret-code unlockables wait inactive in the scene
	static void MainMenuScene()
	{
		// Camera(true) relies on the SystemManager made in scene 0 still being present to read its
		// effect names.
		Camera(true);
		GameObject root = Root("MainMenu");
		MainMenu mm = root.AddComponent<MainMenu>();
		mm.gui1 = Skin("gui1");
		mm._gameLogo = Tex("gameLogo", 512, 128);
		mm._textureForNewGame = Tex("loadingNewGame");
		mm._textureForSavedGame = Tex("loadingSavedGame");
		mm._hallFame_silhuette = Tex("hallFameSilhouette", 128, 256);
		mm._hallFame_genre = new Texture2D[] { Tex("hallFameMale", 128, 256), Tex("hallFameFemale", 128, 256) };
		mm._sceneForNewGame = "MapCenter";
		mm._sceneForSavedGame = "PlayerHouse";
		// Created inactive, so these objects stay hidden until something calls SetActive on them.
		mm._secretCode1Obj = Child(root, "SecretItem1_bmx", false);
		mm._secretCode2Obj = Child(root, "SecretItem2_mule", false);
	}
}
