/*
 * Draws the whole in-game HUD and every interaction panel with Unity's immediate-mode GUI,
 * rebuilding it on each OnGUI pass from the state held by GameManager, MissionManager,
 * PlayerController, SystemManager and the other singletons. OnGUI is the single entry point: it
 * applies global gates, then calls the playing-state painters in a fixed order, so later panels
 * draw over earlier ones, and finally the report, pause, message and options screens, which run in
 * any game state. Buttons mostly call into the managers instead of changing game data here, and
 * the next pass redraws from whatever state those calls leave. The class keeps only a little UI
 * state of its own (window toggles, phone and taxi navigation flags, the customisation submenu and
 * its wait timer, the chosen purchase colour, the help scroll position), and it persists between
 * passes. Almost every position and size is a public inspector field, so most layout tuning
 * happens in the editor rather than in code.
 */
using UnityEngine;

public class PlayerHUD : MonoBehaviour {
	/// <summary>
	/// Shared instance assigned by the first Awake; until that Awake runs, Instance returns null,
	/// so other scripts reading it early see null.
	/// </summary>
	private static PlayerHUD instance;
	public static PlayerHUD Instance {get{return instance;}}
	
	
	/// <summary>
	/// Cleared at the start of each playing-state OnGUI pass and set back to true by any
	/// interaction panel drawn during that pass, so after a pass it tells whether some modal window
	/// was shown. Being public, it can be read elsewhere as the result of the latest pass.
	/// </summary>
	public bool _inGameHudOpen;	
	/// <summary>
	/// Skin assigned to GUI.skin on every pass; the style names passed to labels and buttons
	/// ("npc", "text1", "rightRank" and so on) are looked up in it.
	/// </summary>
	public GUISkin _gui1;	//GUI skin
	public Texture2D _blackTransparentTexture;
	public Texture2D _aimTarget;
	public Texture2D _interactAimTarget;
	/// <summary>
	/// Only read here: when true, _GuiAim draws _interactAimTarget instead of the normal crosshair.
	/// Being public, it is set from outside this class.
	/// </summary>
	public bool _aimingToInteractObj;
	public Texture2D _mActive_bgTex;
	/// <summary>
	/// Position of the compact active-mission panel; X is measured from the left edge and Y up from
	/// the screen bottom, because _GuiMissions uses Screen.height - _mActive_startY.
	/// </summary>
	public float _mActive_startX = 0f;
	public float _mActive_startY = 0f;
	
	
	public Texture2D _playerBase;
	public Texture2D _playerFace_male;
	public Texture2D _playerFace_female;
	public Texture2D _playerFaceBar;
	/// <summary>
	/// Status bars: entries 0, 1 and 2 are scaled by hunger, energy and stress-control percentages
	/// in _GuiPlayerBase; any entry past index 2 is drawn 1 pixel wide.
	/// </summary>
	public Texture2D[] _lifeBars;
	public Texture2D[] _statusBars;
	public Texture2D[] _rankOfficer;
	public Texture2D _scoreBase;
	public Texture2D _endOfShiftTex;
	/// <summary>
	/// Needs at least three entries: _GuiScoreAndMissions draws entries 0, 1 and 2, all sized by
	/// entry 0's width and height.
	/// </summary>
	public Texture2D[] _missionIcons;
	public Texture2D _missionIconsBase;
	public float _missionBaseX;

	public Texture2D _weaponMelee;
	public Texture2D _weaponGun;
	public Texture2D _weaponShotgun;
	public Texture2D _weaponSubmachinegun;
	public Texture2D _weaponAmmoBase;
	public Texture2D _weaponAmmoGun;
	public Texture2D _weaponAmmoShotgun;
	public Texture2D _weaponTaser;
	public Texture2D _itemRadio;
	public Texture2D _itemMobile;
	public Texture2D _itemTrafficMode;
	
	
	/// <summary>
	/// Pause-screen sub-views: _screenHelp switches _GuiGamePaused to the help text, and
	/// _graphicWindownOpen hands the paused screen to _GuiOptionsGraphics. _HudMessage_Close clears
	/// both, so the next pause opens on the menu.
	/// </summary>
	public bool 		_screenHelp;
	public bool 		_graphicWindownOpen;
	/// <summary>
	/// The three column windows are kept mutually exclusive by the _Hud_Window*_Toogle methods;
	/// while none of them is open, _GuiMissions shows the compact active-mission panel instead.
	/// </summary>
	public bool 		_showWindowStats;
	public bool 		_showWindowMissions;
	public bool 		_showWindowPromotion;
	
	public Texture2D _vehicleBaseTexture;
	public Texture2D _vehicleBaseTexture_cruise;
	
	public Texture2D _climateBase;
	public Texture2D[] _weatherTypes;
	
	/// <summary>
	/// Indexed by player level minus one for the badge in the player card; its length also sets how
	/// many rows the promotion window lists, and entry 0 gives the size used for every badge.
	/// </summary>
	public Texture2D[] _ranksTextures;
	
	/// <summary>
	/// Phone navigation state, kept across passes: contacts, services and calendar each select a
	/// submenu, and with none of them set the main menu shows. _mobileChecking_taxi is a sub-page
	/// reached from services.
	/// </summary>
	public bool _mobileChecking_contacts;
	public bool _mobileChecking_services;
	public bool _mobileChecking_calendar;
	public bool _mobileChecking_taxi;
	/// <summary>
	/// One flag per taxi region; the length of 7 sets how many region buttons the taxi page lists
	/// (texts 314 to 320), and whichever index is set decides which destination list draws.
	/// </summary>
	public bool[] _mobileChecking_taxi_placesRegions = new bool[7];
	/// <summary>
	/// Set once a region is picked, which hides the region list; a region's back button or
	/// _GuiMobilePhone_Close clears it again.
	/// </summary>
	public bool _movileCheckingTaxiRegions;
	/// <summary>
	/// Confirmation step of the taxi flow: set together with _mobileTaxiDestiny when a destination
	/// is clicked. The cost-and-confirm view needs both this flag and a destiny other than none.
	/// </summary>
	public bool _mobileTaxiConfirmation;
	public _eCityDestinys _mobileTaxiDestiny = _eCityDestinys.none;
	
	/// <summary>
	/// Icon atlas for menus, indexed by the integer value of _eGameMenuIcon in _InGameIcon_Show.
	/// </summary>
	public Texture2D[] _playerMenuIcons;
	
	/// <summary>
	/// Vehicle-customisation submenu: 0 shows the main option list and 1 the police model list; any
	/// other value draws only the titled box.
	/// </summary>
	public int		_policeCustom_menu;
	/// <summary>
	/// Seconds left on the "please wait" view after a model change;
	/// _CustomiseVehicle_ChangePoliceCar sets it to 3 and _GuiCustomiseVehicle counts it down once
	/// per frame, hiding the menus until it reaches zero or below.
	/// </summary>
	public float	_policeCustom_waitTimer;

	/// <summary>
	/// Text index of the first rank name; zero-based rank i (level minus one) reads _textsList[110
	/// + i], so level 3 shows text 112.
	/// </summary>
	private int 	_patenteTextStart = 110;
	/// <summary>
	/// Shared menu layout: icons sit at _baseIconStartX and buttons at _baseButtonStartX. Each row
	/// advances by _baseButtonHeight + _baseSpacesBetweenButtons (51 + 4 = 55 with the defaults)
	/// from a 30-pixel title offset, so row 2 starts at 30 + 2 * 55 = 140.
	/// </summary>
	public float 	_baseIconStartX = 10f;
	public float 	_baseButtonStartX = 40f;
	public float	_baseButtonWidth = 250f;
	/// <summary>
	/// Wider button width used by the NPC chat and house windows, whose windows are _baseMenuWidth
	/// + 80 wide.
	/// </summary>
	public float	_baseButtonWidth2 = 280f;
	public float	_baseButtonHeight = 51f;
	/// <summary>
	/// Default size of the centred modal panels; the back button of each panel is pinned at
	/// windowHeight - _baseButtonHeight - 5, which is 500 - 51 - 5 = 444 with these values.
	/// </summary>
	public float 	_baseMenuWidth = 300f;
	public float 	_baseMenuHeight = 500f;
	public float	_baseSpacesBetweenButtons = 4f;
	/// <summary>
	/// Extra downward offset added to the crosshair's centred Y position.
	/// </summary>
	public float	_aimAdjustY = 5f;
	/// <summary>
	/// Size and inner offsets of the compact active-mission panel; its title, description and
	/// time-left labels are placed relative to the panel's top-left corner.
	/// </summary>
	public float	_mActive_width = 234f;
	public float	_mActive_height = 84f;
	public float	_mActive_titleX = 5f;
	public float	_mActive_titleY = 5f;
	public float	_mActive_timeY = 20f;
	public float	_mActive_textX = 25f;
	public float	_mActive_textY = 5f;
	/// <summary>
	/// Full missions window; Y is measured up from the bottom, so a 1080-pixel screen with the
	/// default 540 puts the window top at 540.
	/// </summary>
	public float 	_missionsWindowStartX = 20f;
	public float 	_missionsWindowStartY = 540f;
	public float 	_missionsWindowWidth = 200f;
	public float 	_missionsWindowHeight = 360f;
	/// <summary>
	/// Mission list entries inside the missions window: entry i starts at _mList_startY + i *
	/// (_mList_difY + _mList_height), so with the defaults the tops are 10, 170, 330 and so on.
	/// </summary>
	public float 	_mList_startX = 10f;
	public float 	_mList_startY = 10f;
	public float 	_mList_width = 300f;
	public float 	_mList_height = 150f;
	public float 	_mList_difY = 10f;
	/// <summary>
	/// Brief of the current mission; it is drawn inside the missions window group, so these
	/// coordinates are relative to that window, not the screen.
	/// </summary>
	public float 	_mBrief_startX = 300f;
	public float 	_mBrief_startY = 10f;
	public float 	_mBrief_width = 300f;
	public float 	_mBrief_height = 300f;
	public float 	_baseX = 10f;	
	public float 	_baseY = 10f;
	public float 	_faceX = 10f;	
	public float 	_faceY = 50f;
	public float 	_faceBarX = 15f;	
	public float 	_faceBarY = 50f;
	/// <summary>
	/// Status bars inside the player card: bar i is placed at _statusBarStartY + i *
	/// _statusBarDifY, e.g. 33, 55 and 77 with the defaults.
	/// </summary>
	public float 	_statusBarStartX = 245f;
	public float 	_statusBarStartY = 33f;
	public float 	_statusBarDifY = 22f;
	public float 	_nameStartX = 35f;
	public float 	_nameStartY = 33f;
	public float 	_nameRankY = 15f;
	public float 	_nameWidth = 200f;
	public float 	_moneyStartX = 80f;
	public float 	_moneyStartY = 55f;
	public float 	_lifeStartX = 70f;
	public float 	_lifeStartY = 70f;
	public float 	_patenteBase_X = 10f;	
	public float 	_patenteBase_Y = 10f;
	public float 	_scoreStartX = 40f;
	public float 	_scoreStartY = 20f;
	/// <summary>
	/// Shift section of the bottom-left block: _shiftTextY is the duty label row and the
	/// _shiftTexture* fields place the shift bar, whose full width is _shiftTextureWidth.
	/// </summary>
	public float 	_shiftTextY = 40f;
	public float 	_shiftTextureStartX = 20f;
	public float 	_shiftTextureStartY = 50f;
	public float 	_shiftTextureWidth = 100f;
	public float 	_shiftTextureHeight = 10f;
	public float 	_missionBaseY = 200f;
	public float 	_missionTextStartY = 70f;
	public float 	_missionsNumbersStartY = 85f;
	public float 	_missionsFailX = 20f;
	public float 	_missionsOnX = 50f;
	public float 	_missionsSuccessX = 80f;
	public float 	_missionIcon1X = 10f;
	public float 	_missionIcon1Y = 200f;
	public float 	_missionIcon2X = 10f;
	public float 	_missionIcon2Y = 200f;
	public float 	_missionIcon3X = 10f;
	public float 	_missionIcon3Y = 200f;
	/// <summary>
	/// Size of each weapon/item slot icon; the slot pitch is this width plus a fixed 10-pixel gap.
	/// </summary>
	public float 	_weaponIconsWidth = 65f;
	public float 	_weaponIconsHeight = 65f;
	public float 	_weaponsStartX;
	public float 	_weaponsStartY = 50f;
	/// <summary>
	/// Slot-number label offset; the slot's own X offset is added to it, so each number sits at the
	/// same spot on its icon.
	/// </summary>
	public float 	_weaponNumberTextStartX = 5f;
	public float 	_weaponNumberTextStartY = 15f;
	/// <summary>
	/// Offsets of the bullet count and magazine count labels inside the pistol's ammo panel; the
	/// _ammo2/_magazine2 fields below play the same role for the submachine gun.
	/// </summary>
	public float 	_ammoNrStartX = 20f;
	public float 	_ammoNrStartY = 20f;
	public float 	_magazineNrStartX = 30f;
	public float 	_magazineNrStartY = 30f;
	public float 	_ammo2NrStartX = 20f;
	public float 	_ammo2NrStartY = 20f;
	public float 	_magazine2NrStartX = 30f;
	public float 	_magazine2NrStartY = 30f;
	
	/// <summary>
	/// Scroll position of the help view; it is passed into BeginScrollView and replaced by its
	/// return value each pass, so the scroll sticks while the help stays open.
	/// </summary>
	private Vector2 	_scrollHelp = Vector2.zero;
	
	/// <summary>
	/// Text shown by the pausedMsg screen; _HudMessage_SetText fills it from the text list.
	/// </summary>
	public string _pausedMessage = string.Empty;
	
	/// <summary>
	/// Vehicle gauge panel offsets, relative to the bottom-centre driving group; text rows step by
	/// _vehicleTextDifY, with speed on row 0, fuel on row 1 and _damage on row 2.
	/// </summary>
	public float 	_vehicleBaseStartX = 10f;
	public float 	_vehicleBaseStartY = 10f;
	public float 	_vehicleTextStartX = 10f;
	public float 	_vehicleKmTextStartX = 10f;
	public float 	_vehicleTextStartY = 10f;
	public float 	_vehicleTextDifY = 10f;
	/// <summary>
	/// Negative offset from the screen bottom for the engine on/off hint: -100 places it at
	/// Screen.height - 100.
	/// </summary>
	public float 	_vehicleEngineText = -100f;
	
	/// <summary>
	/// Offsets inside the bottom-right day and weather panel; each line is a caption (the *1
	/// fields) and a right-aligned value (the *2 fields).
	/// </summary>
	public float 	_dateStartX1 = 100f;
	public float 	_dateStartY1 = 20f;
	public float 	_dateStartX2 = 100f;
	public float 	_dateStartY2 = 20f;
	public float 	_dayTimeX1 = 40f;
	public float 	_dayTimeY1 = 40f;
	public float 	_dayTimeX2 = 40f;
	public float 	_dayTimeY2 = 40f;
	public float 	_dayHourX1 = 60f;
	public float 	_dayHourY1 = 60f;
	public float 	_dayHourX2 = 60f;
	public float 	_dayHourY2 = 60f;
	public float 	_climateTexX = 20f;
	public float 	_climateTexY = 20f;
	
	/// <summary>
	/// Stats window; Y is measured up from the screen bottom and each text row is _statsTextDifY
	/// tall.
	/// </summary>
	public float	_statsStartX = 20f;
	public float 	_statsStartY = 540f;
	public float 	_statsWidth = 180f;
	public float 	_statsHeight = 360f;
	public float 	_statsTextDifY = 20f;
	
	/// <summary>
	/// Promotion window, placed like the stats window; _ranksTextDifY is the Y of the first rank
	/// name, which sits slightly above the matching badge at 40.
	/// </summary>
	public float	_ranksWindowStartX = 20f;
	public float 	_ranksWindowStartY = 540f;
	public float 	_ranksWindowWidth = 200f;
	public float 	_ranksWindowHeight = 360f;
	public float 	_ranksTextDifY = 35f;
	
	/// <summary>
	/// Colour picked in the vehicle purchase panel; it starts as black, keeps the last pick across
	/// visits, and is what the buy button passes on.
	/// </summary>
	private _eColors _vehicleColorSelected = _eColors.black;
	/// <summary>
	/// Colour buttons in the purchase panel: button i sits at _vehicleSell_startX + i *
	/// (_vehicleSell_size + _vehicleSell_space), so the fifth (i = 4) is at 10 + 4 * 30 = 130.
	/// </summary>
	public float 	_vehicleSell_startX = 10f;
	public float	_vehicleSell_size = 25f;
	public float	_vehicleSell_space = 5f;
	
	
	
	//System
	void Awake() {	
		// Keeps the first HUD: any later copy destroys its whole GameObject, not just this
		// component, and returns without touching instance.
		if (instance != null) {
			Destroy(this.gameObject);
			return;
		} else {
			instance = this;
		}
		
	}
	
	void Start() {		
		// Start only runs _Reset, which logs the reset.
		_Reset();
	}
	
	/// <summary>
	/// Unity calls OnGUI several times per frame (layout, repaint and input events), so every
	/// painter below rebuilds its widgets from current state each time, and any per-frame work must
	/// be tied to one event type, as _GuiCustomiseVehicle does for its timer.
	/// </summary>
	void OnGUI() {
		// Global gates: with all HUD hidden, debug logs showing or a city event presenting,
		// nothing draws at all, including the pause, options and report screens.
		if (SystemManager.Instance._hideAllGuiHud) {
			return;
		}
		
		//debug
		if (SystemManager.Instance._showDebugLogs) {
			return;
		}
	
		
		// A presenting city event suppresses the HUD entirely for as long as GameManager keeps
		// that flag set.
		if (GameManager.Instance._cityEventPresenting) {
			return;
		}
		
		// A negative depth puts this GUI in front of other OnGUI scripts that use a higher depth.
		GUI.depth = -1;
		
		// Setting the skin each pass makes the named styles resolve against _gui1.
		GUI.skin = _gui1;//gui skin
		
		if (GameManager.Instance._gameState == _eGameState.playing) {
			// Reset here so that only panels actually drawn in this pass can set it back to true.
			_inGameHudOpen = false;
			
			// Call order is draw order: later painters appear over earlier ones, so the phone,
			// radio, customisation, map and house panels draw on top of the base HUD from
			// _Hud_Playing.
			_GuiForFirstCutScene();
			_Hud_Playing();
			_Hud_Windows();
			_Hud_ChatNpc();
			_Hud_VehicleServices();
			_Hud_ParkedVehicles();
			_Hud_PoliceVehicle();
			_Hud_PlayerIsDead();
			_Hud_PoliceStationInMap();
			_Hud_PoliceStationInternal();
			_Hud_DoorInteraction();
			_Hud_VehicleBuying();
			
			_GuiMobilePhone();
			_GuiRadioDispatch();
			_GuiWarrant();
			_GuiCustomiseVehicle();
			_GuiMainMap();
			_GuiHouseInteraction();
		}
		
		// These run in any game state; each checks its own state (changingDutyMode, paused or
		// pausedMsg) before drawing.
		_GuiCheckingReport();
		
		_GuiGamePaused();
		_GuiGamePausedForMsg();
		_GuiOptionsGraphics();
	}
	
	/// <summary>
	/// Only writes a log line; it holds no other reset logic.
	/// </summary>
	public void _Reset() {
		SystemManager._SaveLog(name, "RESETED");
	}
	
	
	
	
	
	//---Tutorial No Stop
	void _GuiForFirstCutScene() {
		// Tutorial hint, hidden while the camera is in free-cam mode and outside the tutorial.
		if (CameraManager.Instance._getCameraMode == _eCameraType.freeCam) {
			return;
		}
		if (!GameManager.Instance._isInTutorial) {
			return;
		}
		
		// Centred 700-pixel banner: x = Screen.width / 2 - 350, so a 1920-pixel screen starts it
		// at 610.
		GUI.Label(new Rect((Screen.width / 2) - 350, 100, 700, 60), TextsManager._textsList[342], "helpMsg");
	}
	
	
	

	
	
	
	
	
	
	/// <summary>
	/// Draws a square icon of side _baseButtonHeight at (x, y), taken from _playerMenuIcons at the
	/// icon's integer enum value, so that array needs an entry at every icon value used by the
	/// panels.
	/// </summary>
	void _InGameIcon_Show(_eGameMenuIcon icon, float x, float y) {
		GUI.DrawTexture(new Rect(x, y, _baseButtonHeight, _baseButtonHeight), _playerMenuIcons[(int)icon]);
	}
	
	
	//gui window - stats 
	void _Hud_Windows() {
		// The direct-mission confirmation draws first and, while a mission awaits acceptance,
		// takes the place of the stats, missions and promotion windows.
		_GuiMissionsCHECK();
		if (MissionManager.Instance._missionWaitingAcceptance) {	//if there is a direct mission, don't show the columns
			return;
		}
		
		_GuiStats();
		_GuiMissions();
		_GuiPromotion();
	}
	/// <summary>
	/// Stats window: twelve user stats, indexes 0 to 11 of _getUserData_stats, one per row, each
	/// row a caption text plus the value; hidden while chatting, at the computer, or when not
	/// toggled on.
	/// </summary>
	void _GuiStats() {
		if (GameManager.Instance._isPlayerChatting) {
			return;
		}
		if (PlayerController.Instance._isUsingComputer) {
			return;
		}
		
		if (!_showWindowStats) {
			return;	//if it's not meant to show the stats
		}
		
		float windowWidth = _statsWidth;
		float windowHeight = _statsHeight;		
		float startX = _statsStartX;
		// Measured from the bottom: a 1080-pixel screen with the default 540 puts the window top
		// at 540.
		float startY = Screen.height - _statsStartY;
		float nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(startX, startY, windowWidth, windowHeight));
		
		GUI.Box(new Rect(0f, 0f, windowWidth, windowHeight), TextsManager._textsList[80]);	//stats;
		
		// Row n sits at 40 + n * _statsTextDifY, so with the default 20 the last row (n = 11) is
		// at 260; the styles alternate between text1 and text2 row by row.
		GUI.Label(new Rect(20f, 40f+nrOfLoops * _statsTextDifY, windowWidth-40f, _statsTextDifY), TextsManager._textsList[83] + ": " + GameManager.Instance._getUserData_stats(0).ToString(), "text1");	//nr of arrests made;
		nrOfLoops++;
		GUI.Label(new Rect(20f, 40f+nrOfLoops * _statsTextDifY, windowWidth-40f, _statsTextDifY), TextsManager._textsList[418] + ": " + GameManager.Instance._getUserData_stats(1).ToString(), "text2");	//nr of mission completed;
		nrOfLoops++;
		GUI.Label(new Rect(20f, 40f+nrOfLoops * _statsTextDifY, windowWidth-40f, _statsTextDifY), TextsManager._textsList[85] + ": " + GameManager.Instance._getUserData_stats(2).ToString(), "text1");	//nr of mission on;
		nrOfLoops++;
		GUI.Label(new Rect(20f, 40f+nrOfLoops * _statsTextDifY, windowWidth-40f, _statsTextDifY), TextsManager._textsList[86] + ": " + GameManager.Instance._getUserData_stats(3).ToString(), "text2");	//nr of missions lost;
		nrOfLoops++;
		// Index 4 is formatted as hours, minutes and seconds by Utils.ConvertRealTime; the other
		// stats print as plain numbers.
		GUI.Label(new Rect(20f, 40f+nrOfLoops * _statsTextDifY, windowWidth-40f, _statsTextDifY), TextsManager._textsList[87] + ": " + Utils.ConvertRealTime(GameManager.Instance._getUserData_stats(4), ConvertTimeType.hms), "text1");	//total play time;
		nrOfLoops++;
		GUI.Label(new Rect(20f, 40f+nrOfLoops * _statsTextDifY, windowWidth-40f, _statsTextDifY), TextsManager._textsList[91] + ": " + GameManager.Instance._getUserData_stats(5).ToString(), "text2");	//police checks
		nrOfLoops++;
		GUI.Label(new Rect(20f, 40f+nrOfLoops * _statsTextDifY, windowWidth-40f, _statsTextDifY), TextsManager._textsList[92] + ": " + GameManager.Instance._getUserData_stats(6).ToString(), "text1");	//checked vehicle
		nrOfLoops++;
		GUI.Label(new Rect(20f, 40f+nrOfLoops * _statsTextDifY, windowWidth-40f, _statsTextDifY), TextsManager._textsList[93] + ": " + GameManager.Instance._getUserData_stats(7).ToString(), "text2");	//vehicles parked traffic
		nrOfLoops++;
		GUI.Label(new Rect(20f, 40f+nrOfLoops * _statsTextDifY, windowWidth-40f, _statsTextDifY), TextsManager._textsList[94] + ": " + GameManager.Instance._getUserData_stats(8).ToString(), "text1");	//tickets applied
		nrOfLoops++;
		GUI.Label(new Rect(20f, 40f+nrOfLoops * _statsTextDifY, windowWidth-40f, _statsTextDifY), TextsManager._textsList[95] + ": " + GameManager.Instance._getUserData_stats(9).ToString(), "text2");	//ticket - wrong
		nrOfLoops++;
		GUI.Label(new Rect(20f, 40f+nrOfLoops * _statsTextDifY, windowWidth-40f, _statsTextDifY), TextsManager._textsList[96] + ": " + GameManager.Instance._getUserData_stats(10).ToString(), "text1");	//warrants
		nrOfLoops++;
		GUI.Label(new Rect(20f, 40f+nrOfLoops * _statsTextDifY, windowWidth-40f, _statsTextDifY), TextsManager._textsList[97] + ": " + GameManager.Instance._getUserData_stats(11).ToString(), "text2");	//radio dispatch
		nrOfLoops++;
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Modal accept/refuse screen for a mission awaiting acceptance; it dims the screen, freezes
	/// time and shows the cursor on each pass while it is up.
	/// </summary>
	void _GuiMissionsCHECK() {
		//check for direct mission request
		if (!MissionManager.Instance._missionWaitingAcceptance) {
			return;	
		}
		
		//confirmation screen
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _blackTransparentTexture, ScaleMode.StretchToFill);
		
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops = 0f;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		// Window centred on screen: with a 1920x1080 screen and a 300x500 window the top-left is
		// (810, 290).
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), TextsManager._textsList[32]);
		
		nrOfLoops++;
		
		// Setting timeScale to 0 on every pass keeps the game frozen until a button restores it;
		// both buttons set it back to 1 and lock the mouse after telling MissionManager.
		Time.timeScale = 0f;
		InputsManager.Instance._ShowMouse();
		
		// A mission id of none shows "???" on a single row; otherwise the description is read from
		// _missionTexts_descriptions at the id's integer value into a label three rows tall.
		if (MissionManager.Instance._missionDirect_ID != _eMissionID.none) {
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight*3), TextsManager._missionTexts_descriptions[(int)MissionManager.Instance._missionDirect_ID]);	
		} else {
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), "???");		
		}
		
		// Four row skips leave room for the tall description: with y = 30 and 55-pixel rows,
		// accept lands at 30 + 5 * 55 = 305 and refuse, two rows later, at 415, inside the
		// 500-pixel window.
		nrOfLoops++;
		nrOfLoops++;
		nrOfLoops++;
		nrOfLoops++;
		_InGameIcon_Show(_eGameMenuIcon.buttonPlay, _baseIconStartX, y + (nrOfLoops * buttonHeight));
		if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[10])) {	//accept
			MissionManager.Instance._Mission_DirectACCEPT();
			
			Time.timeScale = 1f;
			InputsManager.Instance._LockMouse();
		}
		nrOfLoops++;
		nrOfLoops++;
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
		if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//refuse
			MissionManager.Instance._Mission_DirectREFUSE();
			
			Time.timeScale = 1f;
			InputsManager.Instance._LockMouse();
		}
		
		GUI.EndGroup();
	}
	
	
	
	
	
	
	/// <summary>
	/// Mission HUD: a compact panel for the current mission when no column window is open, plus,
	/// when toggled on, a full window listing every mission and a brief of the current one; hidden
	/// while chatting, at the computer, ticketing, on the big map or customising.
	/// </summary>
	void _GuiMissions() {
		if (GameManager.Instance._isPlayerChatting) {
			return;
		}
		if (PlayerController.Instance._isUsingComputer) {
			return;
		}
		if (GameManager.Instance._vehicleIsBeenTicketed) {
			return;
		}
		if (GameManager.Instance._mapBig_playerChecking) {
			return;
		}
		if (GameManager.Instance._playerWillCustomizeVehicle ) {
			return;	
		}
		
		string missionTitle = string.Empty;
		string missionDescription = string.Empty;
		string missionGetTimeLeftString = "00:00";
		// Placeholder value; it is replaced by the active mission's data below, and the method
		// returns before drawing when there is no current mission.
		MissionData missionData = new MissionData();
		
		//current
		if (GameManager.Instance._Mission_GetCurrent >= 0) {
			missionData = GameManager.Instance._Mission_GetActive;
		} else {
			// _Mission_GetCurrent below zero means no active mission, which hides both the compact
			// panel and the full missions window.
			return;	
		}
		
		//screen
		float windowWidth = _mActive_width;
		float windowHeight = _mActive_height;		
		float startX = _mActive_startX;
		// Y is measured up from the screen bottom, like the other bottom-anchored windows.
		float startY = Screen.height - _mActive_startY;
		
		// The compact panel shows only while none of the three column windows is open, so they
		// never overlap.
		if (!_showWindowPromotion && !_showWindowStats && !_showWindowMissions) {
			GUI.BeginGroup(new Rect(startX, startY, windowWidth, windowHeight));
			
			GUI.DrawTexture(new Rect(0, 0, windowWidth, windowHeight), _mActive_bgTex, ScaleMode.StretchToFill);
			
			missionTitle = GameManager.Instance._Mission_GetCurrentTitle;
			missionDescription = GameManager.Instance._Mission_GetCurrentDescription;
			
			
			// Time left is formatted as minutes and seconds; "00:00" is only the starting value of
			// the string.
			missionGetTimeLeftString = Utils.ConvertRealTime(GameManager.Instance._Mission_GetTimeLeftFromCurrentMission, ConvertTimeType.ms);
			
			
			//tickets
			if (missionData._ticketsToApply > 0) {
				// The progress suffix uses the first counter with a positive target in this order:
				// tickets, breathalyzers, speed checks, roadblocks, criminals. For example 2 valid
				// tickets of 5 shows "Title (2/5)".
				GUI.Label(new Rect(_mActive_titleX, _mActive_titleY, windowWidth - (_mActive_titleX*2), 30), missionTitle + " (" + missionData._ticketsAppliedValid +"/" + missionData._ticketsToApply + ")", "text1");
			
			//breathalyzers
			} else if (missionData._breathalyzersToApply > 0) {
				GUI.Label(new Rect(_mActive_titleX, _mActive_titleY, windowWidth - (_mActive_titleX*2), 30), missionTitle + " (" + missionData._breathalyzersApplied +"/" + missionData._breathalyzersToApply + ")", "text1");
			
			//speed check
			} else if (missionData._speedCheckToApply > 0) {
				GUI.Label(new Rect(_mActive_titleX, _mActive_titleY, windowWidth - (_mActive_titleX*2), 30), missionTitle + " (" + missionData._speedCheckApplied +"/" + missionData._speedCheckToApply + ")", "text1");
			
			//roadblock
			} else if (missionData._roadCheckToApply > 0) {
				GUI.Label(new Rect(_mActive_titleX, _mActive_titleY, windowWidth - (_mActive_titleX*2), 30), missionTitle + " (" + missionData._roadChecksApplied +"/" + missionData._roadCheckToApply + ")", "text1");
			
			//crimimals
			} else if (missionData._criminalsNpcsCreatedInScene > 0) {
				// Realistic mode hides how many criminals exist, showing the finalised count over
				// "??".
				if (GameManager.Instance._realisticMode) {
					GUI.Label(new Rect(_mActive_titleX, _mActive_titleY, windowWidth, 30), missionTitle + " (" + missionData._criminalsNpcsFinalized +"/??)", "text1");
				} else {
					GUI.Label(new Rect(_mActive_titleX, _mActive_titleY, windowWidth, 30), missionTitle + " (" + missionData._criminalsNpcsFinalized +"/" + missionData._criminalsNpcsCreatedInScene +")", "text1");
				}
				
			//none of the above
			} else {
				GUI.Label(new Rect(_mActive_titleX, _mActive_titleY, windowWidth, 30), missionTitle, "text1");
			}
			
			// Description and time left share the panel; the time label is right-aligned by the
			// rightRank style and placed at _mActive_timeY.
			GUI.Label(new Rect(_mActive_textX, _mActive_textY, windowWidth - (_mActive_titleX*2), _mActive_height), missionDescription, "text1");	
			GUI.Label(new Rect(5f, _mActive_timeY, windowWidth - 10f, _mActive_height), TextsManager._textsList[57] + ": " + missionGetTimeLeftString, "rightRank");	
			
			GUI.EndGroup();
		}
		
		
		// The full missions window needs its own toggle; the group opened just below is closed by
		// the last EndGroup of the method.
		if (!_showWindowMissions) {
			return;
		}
		windowWidth = _missionsWindowWidth;
		windowHeight = _missionsWindowHeight;		
		startX = _missionsWindowStartX;
		startY = Screen.height - _missionsWindowStartY;
		
		GUI.BeginGroup(new Rect(startX, startY, windowWidth, windowHeight));
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), TextsManager._textsList[32]);
		
		// One boxed entry per mission in GameManager's list, each with the same title/progress
		// rules as the compact panel but reading that mission's own data.
		for (int i = 0; i < GameManager.Instance._Mission_GetList.Count; i++) {
			// Entry i starts at _mList_startY + i * (_mList_difY + _mList_height); with the
			// defaults, tops are 10, 170 and 330, so entries past the window height fall outside
			// the 360-pixel window group.
			GUI.BeginGroup(new Rect(_mList_startX, _mList_startY + i * (_mList_difY + _mList_height), _mList_width, _mList_height));
			GUI.Box(new Rect(0f, 0f, _mList_width, _mList_height), string.Empty);
			
			missionTitle = GameManager.Instance._Mission_GetTitle(i);
			missionDescription = GameManager.Instance._Mission_GetDescription(i);
			
			MissionData listMissionData = GameManager.Instance._Mission_GetList[i]._missionData;
			
			missionGetTimeLeftString = Utils.ConvertRealTime(GameManager.Instance._Mission_GetTimeLeft(i), ConvertTimeType.ms);
			
			//tickets
			if (listMissionData._ticketsToApply > 0) {
				// Same counter order as the compact panel: tickets, breathalyzers, speed checks,
				// roadblocks, then criminals.
				GUI.Label(new Rect(5f, 5f, 200f, 30), missionTitle + " (" + listMissionData._ticketsAppliedValid +"/" + listMissionData._ticketsToApply + ")", "text1");
			
			//breathalyzers
			} else if (listMissionData._breathalyzersToApply > 0) {
				GUI.Label(new Rect(5f, 5f, 200f, 30), missionTitle + " (" + listMissionData._breathalyzersApplied +"/" + listMissionData._breathalyzersToApply + ")", "text1");
			
			//speed check
			} else if (listMissionData._speedCheckToApply > 0) {
				GUI.Label(new Rect(5f, 5f, 200f, 30), missionTitle + " (" + listMissionData._speedCheckApplied +"/" + listMissionData._speedCheckToApply + ")", "text1");
			
			//roadblock
			} else if (listMissionData._roadCheckToApply > 0) {
				GUI.Label(new Rect(5f, 5f, 200f, 30), missionTitle + " (" + listMissionData._roadChecksApplied +"/" + listMissionData._roadCheckToApply + ")", "text1");
			
			//crimimals
			} else if (listMissionData._criminalsNpcsCreatedInScene > 0) {
				if (GameManager.Instance._realisticMode) {
					GUI.Label(new Rect(5f, 5f, 200f, 30), missionTitle + " (" + listMissionData._criminalsNpcsFinalized +"/??)", "text1");
				} else {
					GUI.Label(new Rect(5f, 5f, 200f, 30), missionTitle + " (" + listMissionData._criminalsNpcsFinalized +"/" + listMissionData._criminalsNpcsCreatedInScene.ToString() +")", "text1");
				}
			
			//none of the above
			} else {
				GUI.Label(new Rect(5f, 5f, 200f, 30), missionTitle, "text1");
			}
			
			GUI.Label(new Rect(5f, 25f, _mList_width - 10f, _mList_height - 40f), missionDescription, "text1");
			// Time left is drawn in a rect starting at the same top-left as the title and
			// right-aligned by rightRank, so both fit on one line.
			GUI.Label(new Rect(5f, 5f, _mList_width - 10f, _mActive_height), missionGetTimeLeftString, "rightRank");	
			
			GUI.EndGroup();
		}
		
		//current
		GUI.BeginGroup(new Rect(_mBrief_startX, _mBrief_startY, _mBrief_width, _mBrief_height));
		// Brief of the current mission, drawn inside the missions window group, so its position is
		// relative to that window; it uses the missionData fetched at the top.
		GUI.Box(new Rect(0f, 0f, _mBrief_width, _mBrief_height), string.Empty);
		
		missionTitle = GameManager.Instance._Mission_GetCurrentTitle;
		missionDescription = GameManager.Instance._Mission_GetCurrentDescription;
		
		//npc information
		string suspectDetails = GameManager.Instance._Mission_GetSuspectDetails;
		// Suspect details, when present, are appended to the description after a blank line.
		if (suspectDetails != string.Empty) {
			missionDescription += "\n\n" + suspectDetails;	
		}

		
		//tickets
		if (missionData._ticketsToApply > 0) {
			// Same counter order as above, drawn with the larger text1Big style.
			GUI.Label(new Rect(5f, 5f, _mBrief_width - 10, 30), missionTitle + " (" + missionData._ticketsAppliedValid +"/" + missionData._ticketsToApply + ")", "text1Big");
		
		//breathalyzers
		} else if (missionData._breathalyzersToApply > 0) {
			GUI.Label(new Rect(5f, 5f, _mBrief_width - 10, 30), missionTitle + " (" + missionData._breathalyzersApplied +"/" + missionData._breathalyzersToApply + ")", "text1Big");
		
		//speed check
		} else if (missionData._speedCheckToApply > 0) {
			GUI.Label(new Rect(5f, 5f, _mBrief_width - 10, 30), missionTitle + " (" + missionData._speedCheckApplied +"/" + missionData._speedCheckToApply + ")", "text1Big");
		
		//roadblock
		} else if (missionData._roadCheckToApply > 0) {
			GUI.Label(new Rect(5f, 5f, _mBrief_width - 10, 30), missionTitle + " (" + missionData._roadChecksApplied +"/" + missionData._roadCheckToApply + ")", "text1Big");
		
		//crimimals
		} else if (missionData._criminalsNpcsCreatedInScene > 0) {
			if (GameManager.Instance._realisticMode) {
				GUI.Label(new Rect(5f, 5f, _mBrief_width - 10, 30), missionTitle + " (" + missionData._criminalsNpcsFinalized +"/??)", "text1Big");
			} else {
				GUI.Label(new Rect(5f, 5f, _mBrief_width - 10, 30), missionTitle + " (" + missionData._criminalsNpcsFinalized +"/" + missionData._criminalsNpcsCreatedInScene.ToString() +")", "text1Big");
			}
			
		//none of the above
		} else {
			GUI.Label(new Rect(5f, 5f, _mBrief_width - 10, 30), missionTitle, "text1Big");
		}

		
		GUI.Label(new Rect(5f, 25f, _mBrief_width - 10, _mList_height - 40f), missionDescription, "text1Big");
		
		// The first EndGroup closes the brief and the second closes the missions window opened
		// above; each BeginGroup needs its matching EndGroup or the following GUI is offset.
		GUI.EndGroup();
		
		GUI.EndGroup();
	}
	
	
	/// <summary>
	/// Promotion window listing every rank with its badge, styling the ranks the player has reached
	/// differently from those still ahead.
	/// </summary>
	void _GuiPromotion() {
		if (GameManager.Instance._isPlayerChatting) {
			return;
		}
		if (PlayerController.Instance._isUsingComputer) {
			return;
		}
		
		// Opened only through the toggles, which close the stats and missions windows when this
		// one opens.
		if (!_showWindowPromotion) {
			return;	//if it's not meant to show the promotion
		}
		
		float windowWidth = _ranksWindowWidth;
		float windowHeight = _ranksWindowHeight;		
		float startX = _ranksWindowStartX;
		float startY = Screen.height - _ranksWindowStartY;
		float nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(startX, startY, windowWidth, windowHeight));
		
		GUI.Box(new Rect(0f, 0f, windowWidth, windowHeight), TextsManager._textsList[82]);	//promotion
		
		for (int i = 0; i < _ranksTextures.Length; i++) {
			// Each badge is drawn as a label image at row n, sized by entry 0 of _ranksTextures.
			GUI.Label(new Rect(20f, 40f+nrOfLoops * _statsTextDifY, _ranksTextures[0].width, _ranksTextures[0].height), _ranksTextures[i]);	//rank badge

			// Zero-based current rank: level 3 gives 2, so rows 0 to 2 use text1 (reached) and
			// later rows text3.
			int lvl = (int)GameManager.Instance._getUserData_level - 1;
			if (lvl >= i) {
				GUI.Label(new Rect(20f + _ranksTextures[0].width, (_ranksTextDifY) + nrOfLoops * _statsTextDifY, windowWidth - 40f, _statsTextDifY), TextsManager._textsList[_patenteTextStart + i], "text1");
			} else {
				GUI.Label(new Rect(20f + _ranksTextures[0].width, (_ranksTextDifY) + nrOfLoops * _statsTextDifY, windowWidth - 40f, _statsTextDifY), TextsManager._textsList[_patenteTextStart + i], "text3");
			}
			
			nrOfLoops++;
		}
		
		GUI.EndGroup();
	}
	
	
	
	
	//toogle gui windows
	public void _Hud_WindowStats_Toogle(bool forceOff = false) {
		// forceOff only closes this window and returns, so the mutual calls below cannot recurse.
		// Opening it force-closes missions and promotion, keeping at most one column window open;
		// closing it by toggle leaves the others as they are.
		if (forceOff) {
			_showWindowStats = false;
			return;
		}
		
		_showWindowStats = !_showWindowStats;
		if (_showWindowStats) {
			_Hud_WindowMissions_Toogle(true);
			_Hud_WindowPromotion_Toogle(true);
		}
	}
	/// <summary>
	/// Same scheme as the stats toggle: opening the missions window force-closes stats and
	/// promotion, while forceOff just closes it.
	/// </summary>
	public void _Hud_WindowMissions_Toogle(bool forceOff = false) {
		if (forceOff) {
			_showWindowMissions = false;
			return;
		}
		
		_showWindowMissions = !_showWindowMissions;
		if (_showWindowMissions) {
			_Hud_WindowStats_Toogle(true);
			_Hud_WindowPromotion_Toogle(true);
		}
	}
	/// <summary>
	/// Same scheme again for the promotion window: opening force-closes stats and missions.
	/// </summary>
	public void _Hud_WindowPromotion_Toogle(bool forceOff = false) {
		if (forceOff) {
			_showWindowPromotion = false;
			return;
		}
		
		_showWindowPromotion = !_showWindowPromotion;
		if (_showWindowPromotion) {
			_Hud_WindowStats_Toogle(true);
			_Hud_WindowMissions_Toogle(true);
		}
	}
	
	/// <summary>
	/// Four service panels; each draws only while its own GameManager flag is set, so at most the
	/// ones whose flags are set appear.
	/// </summary>
	void _Hud_VehicleServices() {
		_GuiFuelVehicle();
		_GuiFixVehicle();
		_GuiFastFood();
		_GuiHealAtHospital();
	}
	
	/// <summary>
	/// Refuel prompt: shown while the player is at a pump and refuelling has not started; it
	/// disappears once _vehicleBeenRefueled is set.
	/// </summary>
	void _GuiFuelVehicle() {
		if (!GameManager.Instance._isPlayerRefuelingVehicle) {
			return;
		}
		if (GameManager.Instance._vehicleBeenRefueled) {
			return;	
		}
		
		_inGameHudOpen = true;
		
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		// Centred window; every row below is placed at y + nrOfLoops * buttonHeight, with y = 30
		// and buttonHeight 55 by default.
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), TextsManager._textsList[100]);
		
		nrOfLoops++;
		
		// Row 1 (y = 85 with defaults) shows the price with two decimals.
		GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[101] + ": $" + GameManager.Instance._getRefuelingCosts.ToString("f2"), "npc");
		
		nrOfLoops++;
		
		// When refuelling is not possible, text 103 replaces the accept button in the same row.
		if (GameManager.Instance._canRefuelVehicle) {
			_InGameIcon_Show(_eGameMenuIcon.fuel, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[10])) {
				GameManager.Instance._Player_RefuelVehicleAction();
			}
			nrOfLoops++;
		} else {
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[103], "npc");
		}
		
		// These increments do not move the back button, which is pinned to the window bottom at
		// windowHeight - _baseButtonHeight - 5.
		nrOfLoops++;
		nrOfLoops++;
		
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		// The back button hands the end of refuelling to GameManager; this panel keeps showing
		// until GameManager clears the refuelling flag.
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[12])) {
			GameManager.Instance._Player_RefuelEnd();
		}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Same layout and flow as the refuel panel, for repairs: price, accept button or text 103, and
	/// a pinned back button; hidden once _vehicleBeenFixing is set.
	/// </summary>
	void _GuiFixVehicle() {
		if (!GameManager.Instance._isPlayerFixingVehicle) {
			return;
		}
		if (GameManager.Instance._vehicleBeenFixing) {
			return;	
		}
		
		_inGameHudOpen = true;
		
		
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), TextsManager._textsList[104]);
		
		nrOfLoops++;
		
		GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[101] + ": $" + GameManager.Instance._getFixVehicleCosts.ToString("f2"), "npc");
		
		nrOfLoops++;
		
		if (GameManager.Instance._canFixVehicle) {
			_InGameIcon_Show(_eGameMenuIcon.fixVehicle, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[10])) {
				GameManager.Instance._Player_FixVehicleAction();
			}
			nrOfLoops++;
		} else {
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[103], "npc");
		}
		
		nrOfLoops++;
		nrOfLoops++;
		
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[12])) {
			GameManager.Instance._Player_FixVehicleEnd();
		}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Same layout as the refuel panel, for the food cart; hidden while the player is eating.
	/// </summary>
	void _GuiFastFood() {
		if (!GameManager.Instance._isPlayerBuyingFoodFromCart) {
			return;
		}
		if (GameManager.Instance._playerIsEating) {
			return;	
		}
		
		_inGameHudOpen = true;
		
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), TextsManager._textsList[108]);
		
		nrOfLoops++;
		
		GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[101] + ": $" + GameManager.Instance._getFoodCosts.ToString("f2"), "npc");
		
		nrOfLoops++;
		
		if (GameManager.Instance._canBuyFastFood) {
			_InGameIcon_Show(_eGameMenuIcon.buyFood, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[10])) {
				GameManager.Instance._Player_FoodCartBuy();
			}
			nrOfLoops++;
		} else {
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[103], "npc");
		}
		
		nrOfLoops++;
		nrOfLoops++;
		
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[12])) {
			GameManager.Instance._Player_FoodCartEnd();
		}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Same layout as the refuel panel, for hospital healing; hidden while healing runs.
	/// </summary>
	void _GuiHealAtHospital() {
		if (!GameManager.Instance._isPlayerAtHospital) {
			return;
		}
		if (GameManager.Instance._playerIsHealingAtHospital) {
			return;	
		}
		
		_inGameHudOpen = true;
		
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), TextsManager._textsList[109]);
		
		nrOfLoops++;
		
		GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[101] + ": $" + GameManager.Instance._getHospitalHealCosts.ToString("f2"), "npc");
		
		nrOfLoops++;
		
		if (GameManager.Instance._canHealAtHospital) {
			_InGameIcon_Show(_eGameMenuIcon.heal, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[10])) {
				GameManager.Instance._Player_HospitalHealAction();
			}
			nrOfLoops++;
		} else {
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[103], "npc");
		}
		
		nrOfLoops++;
		nrOfLoops++;
		
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[12])) {
			GameManager.Instance._Player_HospitalHealEnd();
		}
		
		GUI.EndGroup();
	}
	
	
	void _Hud_Playing() {
		// The base HUD is skipped inside the police station, at the computer, while customising
		// the vehicle and while the big map is open.
		if (GameManager.Instance._getUserData_currentSpawnPlayerPlace == _eSpawnPlayerPlace.policeStationInside) {
			return;	
		}
		if (PlayerController.Instance._isUsingComputer) {
			return;	
		}
		if (GameManager.Instance._playerWillCustomizeVehicle){
			return;
		}
		
		if (GameManager.Instance._mapBig_playerChecking) {
			return;	
		}
		
		// Order matters for overlap: the crosshair is drawn last, so it sits over the bars and
		// panels.
		_GuiPlayerBase();
		_GuiDayAndWeather();
		_GuiScoreAndMissions();
		_GuiItemsAndInputs_OnFoot();
		_GuiItemsAndInputs_Driving();
		_GuiAim();
	}
	
	/// <summary>
	/// Centred crosshair, hidden while a mission awaits acceptance or when PlayerController reports
	/// the player cannot move; with no PlayerController instance the crosshair still draws.
	/// </summary>
	void _GuiAim() {
		if (MissionManager.Instance._missionWaitingAcceptance) {	//if there is a direct mission, don't show the columns
			return;
		}
		
		if (PlayerController.Instance != null && !PlayerController.Instance._CheckMoveAvailability) {	//if cannot move any other way - return
			return;
		}
		
		// Both textures are drawn at _aimTarget's size; a 32-pixel target on a 1920x1080 screen
		// starts at (944, 524), then moves down by _aimAdjustY.
		float posX = (Screen.width / 2) - _aimTarget.width / 2;
		float posY = (Screen.height / 2) - _aimTarget.height / 2;
		
		if (!_aimingToInteractObj) {
			GUI.DrawTexture(new Rect(posX, posY + _aimAdjustY, _aimTarget.width, _aimTarget.height), _aimTarget, ScaleMode.StretchToFill);
		} else {
			GUI.DrawTexture(new Rect(posX, posY + _aimAdjustY, _aimTarget.width, _aimTarget.height), _interactAimTarget, ScaleMode.StretchToFill);
		}
	}
	  
	/// <summary>
	/// Top-left player card in a fixed 350x150 group: base frame, face chosen by gender, status
	/// bars, name, rank name and badge, money and health.
	/// </summary>
	void _GuiPlayerBase() {
		float windowWidth = 350f;
		float windowHeight = 150f;		
		float startX = 0f;
		float startY = 0f;
		
		GUI.BeginGroup(new Rect(startX, startY, windowWidth, windowHeight));
		
		GUI.DrawTexture(new Rect(_baseX, _baseY, _playerBase.width, _playerBase.height), _playerBase, ScaleMode.StretchToFill);
		
		// Male shows the male face; any other gender value shows the female face.
		if (GameManager.Instance._getUserData_gender == _eGender.male) {
			GUI.DrawTexture(new Rect(_faceX, _faceY, _playerFace_male.width, _playerFace_male.height), _playerFace_male, ScaleMode.StretchToFill);
		} else {
			GUI.DrawTexture(new Rect(_faceX, _faceY, _playerFace_female.width, _playerFace_female.height), _playerFace_female, ScaleMode.StretchToFill);
		}
		
		GUI.DrawTexture(new Rect(_faceBarX, _faceBarY, _playerFaceBar.width, _playerFaceBar.height), _playerFaceBar, ScaleMode.StretchToFill);
		
		//stats


		for (int i = 0; i < _statusBars.Length; i++) {
			float tamX = 1f;
			if (i == 0) {
				// Bar width is texture width times percentage / 100: a 200-pixel bar at 75 hunger
				// draws 150 pixels wide, stretched to fit.
				tamX = _statusBars[i].width * GameManager.Instance._getUserData_hungry / 100;
			} else if (i == 1) {
				tamX = _statusBars[i].width * GameManager.Instance._getUserData_energy / 100;
			} else if (i == 2) {
				tamX = _statusBars[i].width * GameManager.Instance._getUserData_stressControl /100;
			}
			GUI.DrawTexture(new Rect(_statusBarStartX, _statusBarStartY + (i * _statusBarDifY), tamX, _statusBars[i].height), _statusBars[i], ScaleMode.StretchToFill);
		}
		
		
		//name
		GUI.Label(new Rect(_nameStartX, _nameStartY, _nameWidth, 30), GameManager.Instance._getUserData_name, "rightName");
		
		//rank
		int lvl =  (int)GameManager.Instance._getUserData_level - 1;
		// lvl is the zero-based rank (level minus one) used for both the rank text at 110 + lvl
		// and the badge index, so level 1 gives text 110 and badge 0.
		string myRank = TextsManager._textsList[lvl + _patenteTextStart];
		GUI.Label(new Rect(_nameStartX, _nameStartY + _nameRankY, _nameWidth, 30), myRank, "rightRank");
		// The badge is drawn as a label image from _ranksTextures at the same index, sized by
		// entry 0.
		GUI.Label(new Rect(_patenteBase_X, _patenteBase_Y, _ranksTextures[0].width, _ranksTextures[0].height), _ranksTextures[lvl]);
		
		//money
		GUI.Label(new Rect(_moneyStartX, _moneyStartY, 200, 30), GameManager.Instance._getUserData_money.ToString("f2"), "money");
		
		//life
		GUI.Label(new Rect(_lifeStartX, _lifeStartY, 200, 30), GameManager.Instance._getUserData_health.ToString("f0") + "%", "life");
		
		
		GUI.EndGroup();
	}
	
  
	/// <summary>
	/// Bottom-left block, 150x160, 20 pixels above the screen bottom: score, duty label, shift bar
	/// and three mission counters beside three icons captioned F1 to F3.
	/// </summary>
	void _GuiScoreAndMissions() {
		float windowWidth = 150f;
		float windowHeight = 160f;		
		float startX = 20f;
		float startY = Screen.height - windowHeight - 20f;
		
		GUI.BeginGroup(new Rect(startX, startY, windowWidth, windowHeight));
		
		//background
		GUI.DrawTexture(new Rect(_missionBaseX, _missionBaseY, _scoreBase.width, _scoreBase.height), _scoreBase, ScaleMode.StretchToFill);
		
		// The three icon frames are drawn first and the three mission icons over them at the same
		// positions.
		GUI.DrawTexture(new Rect(_missionIcon1X, _missionIcon1Y, _missionIconsBase.width, _missionIconsBase.height), _missionIconsBase, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(_missionIcon2X, _missionIcon2Y, _missionIconsBase.width, _missionIconsBase.height), _missionIconsBase, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(_missionIcon3X, _missionIcon3Y, _missionIconsBase.width, _missionIconsBase.height), _missionIconsBase, ScaleMode.StretchToFill);
		
		GUI.DrawTexture(new Rect(_missionIcon1X, _missionIcon1Y, _missionIcons[0].width, _missionIcons[0].height), _missionIcons[0], ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(_missionIcon2X, _missionIcon2Y, _missionIcons[0].width, _missionIcons[0].height), _missionIcons[1], ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(_missionIcon3X, _missionIcon3Y, _missionIcons[0].width, _missionIcons[0].height), _missionIcons[2], ScaleMode.StretchToFill);
		
		GUI.Label(new Rect(_missionIcon1X + 3, _missionIcon1Y + _missionIconsBase.height - 10, 120, 30), "F1", "small");
		GUI.Label(new Rect(_missionIcon2X + 3, _missionIcon2Y + _missionIconsBase.height - 10, 120, 30), "F2", "small");
		GUI.Label(new Rect(_missionIcon3X + 3, _missionIcon3Y + _missionIconsBase.height - 10, 120, 30), "F3", "small");
		
		GUI.Label(new Rect(_scoreStartX, _scoreStartY, 120, 30), TextsManager._textsList[30] + ": " + GameManager.Instance._getUserData_score, "small2");
		// On duty the label shows text 31, off duty text 57.
		if (GameManager.Instance._dutyMode == _eDutyMode.onDuty) {
			GUI.Label(new Rect(_scoreStartX, _shiftTextY, 120, 30), TextsManager._textsList[31], "small");
		} else {
			GUI.Label(new Rect(_scoreStartX, _shiftTextY, 120, 30), TextsManager._textsList[57], "small");
		}
		
		// Shift bar width is _dutyShiftTime as a share of the current mode's shift length, times
		// _shiftTextureWidth: 300 of 600 with the 100-pixel default draws 50 pixels.
		float tamData = 0f;
		if (GameManager.Instance._dutyMode == _eDutyMode.onDuty) {
			tamData = GameManager.Instance._dutyShiftTime * _shiftTextureWidth / GameManager.Instance._onDutyShiftTime;
		} else {
			tamData = GameManager.Instance._dutyShiftTime * _shiftTextureWidth / GameManager.Instance._offDutyShiftTime;
		}
		
		GUI.DrawTexture(new Rect(_shiftTextureStartX, _shiftTextureStartY, tamData, _shiftTextureHeight), _endOfShiftTex, ScaleMode.StretchToFill);
		
		
		GUI.Label(new Rect(_scoreStartX, _missionTextStartY, 120, 30), TextsManager._textsList[32], "small");
		// Counters are padded to two digits: 7 shows "07", 12 shows "12". The success slot shows
		// stat 2, the middle slot the mission list count, and the fail slot stat 3.
		if (GameManager.Instance._getUserData_stats(2) > 9) {
			GUI.Label(new Rect(_missionsSuccessX, _missionsNumbersStartY, 120, 30), GameManager.Instance._getUserData_stats(2).ToString(), "small2");
		} else {
			GUI.Label(new Rect(_missionsSuccessX, _missionsNumbersStartY, 120, 30), "0" + GameManager.Instance._getUserData_stats(2).ToString(), "small2");
		}
		
		if (GameManager.Instance._Mission_GetList.Count > 9) {
			GUI.Label(new Rect(_missionsOnX, _missionsNumbersStartY, 120, 30), GameManager.Instance._Mission_GetList.Count.ToString(), "small2");
		} else {
			GUI.Label(new Rect(_missionsOnX, _missionsNumbersStartY, 120, 30), "0" + GameManager.Instance._Mission_GetList.Count.ToString(), "small2");
		}
		
		if (GameManager.Instance._getUserData_stats(3) > 9) {
			GUI.Label(new Rect(_missionsFailX, _missionsNumbersStartY, 120, 30), GameManager.Instance._getUserData_stats(3).ToString(), "small2");
		} else {
			GUI.Label(new Rect(_missionsFailX, _missionsNumbersStartY, 120, 30), "0" + GameManager.Instance._getUserData_stats(3).ToString(), "small2");
		}
		
		
		GUI.EndGroup();
	}

	void _GuiItemsAndInputs_OnFoot() {
		// Weapon and item bar along the bottom; hidden when PlayerController reports the player
		// cannot move, shown when there is no PlayerController instance.
		if (PlayerController.Instance != null && !PlayerController.Instance._CheckMoveAvailability) {	//if cannot move any other way - return
			return;
		}
		
		float windowWidth = Screen.width - 20;
		float windowHeight = 160f;		
		// The group starts 170 pixels in, to the right of the score block, and its width is
		// Screen.width - 20.
		float startX = 170f;
		float startY = Screen.height - windowHeight - 20f;
		
		float iconWidth = _weaponIconsWidth;
		float iconHeight = _weaponIconsHeight;
		float spaceIcons = 10;
		
		GUI.BeginGroup(new Rect(startX, startY, windowWidth, windowHeight));
		
		// nrOfItems is the slot index: slot n starts at _weaponsStartX + n * (iconWidth + 10), so
		// with 65-pixel icons slot 2 begins 150 pixels into the group.
		int nrOfItems = 0;
		
		//punch
		GUI.DrawTexture(new Rect(_weaponsStartX, _weaponsStartY, iconWidth, iconHeight), _weaponMelee, ScaleMode.StretchToFill);
		GUI.Label(new Rect(_weaponNumberTextStartX, _weaponNumberTextStartY, 30, 30), "1");
		nrOfItems++;
		
		
		//gun
		if (GameManager.Instance._getUserData_attackSelected == _eCharacterAction.gun) {
			GUI.DrawTexture(new Rect(_weaponsStartX + (iconWidth*nrOfItems) + (spaceIcons*nrOfItems), _weaponsStartY - (iconHeight/2), iconWidth, iconHeight), _weaponGun, ScaleMode.StretchToFill);
			GUI.Label(new Rect(_weaponNumberTextStartX + ((iconWidth*nrOfItems) + (spaceIcons*nrOfItems)), _weaponNumberTextStartY - (iconHeight/2), 30, 30), "2");
			
			GUI.DrawTexture(new Rect(_weaponsStartX + (iconWidth*nrOfItems) + (spaceIcons*nrOfItems), _weaponsStartY + (iconHeight/2), iconWidth, iconHeight), _weaponAmmoBase, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(_weaponsStartX + (iconWidth*nrOfItems) + (spaceIcons*nrOfItems), _weaponsStartY + (iconHeight/2), iconWidth, iconHeight), _weaponAmmoGun, ScaleMode.StretchToFill);
			
			string bulletsInMagazine = GameManager.Instance._getUserData_Attack_GetGun._gunBulletsInMagazine.ToString();
			// Bullet counts under 10 get a leading zero so the label keeps two digits.
			if (GameManager.Instance._getUserData_Attack_GetGun._gunBulletsInMagazine < 10) {
				bulletsInMagazine = "0" + bulletsInMagazine;
			}
			GUI.Label(new Rect(_ammoNrStartX, _weaponsStartY + (iconHeight/2) + _ammoNrStartY, 30, 30), bulletsInMagazine, "ammo");
			GUI.Label(new Rect(_magazineNrStartX, _weaponsStartY + (iconHeight/2) + _magazineNrStartY, 30, 30), "x" + GameManager.Instance._getUserData_Attack_GetGun._gunMagazinesLeft.ToString(), "ammo");
			
		} else {
			GUI.DrawTexture(new Rect(_weaponsStartX + (iconWidth*nrOfItems) + (spaceIcons*nrOfItems), _weaponsStartY, iconWidth, iconHeight), _weaponGun, ScaleMode.StretchToFill);
			GUI.Label(new Rect(_weaponNumberTextStartX + ((iconWidth*nrOfItems) + (spaceIcons*nrOfItems)), _weaponNumberTextStartY, 30, 30), "2");
		}
		
		nrOfItems++;
		
		//mobile or radio
		Texture2D itemTex;
		// Slot 3 shows the mobile phone off duty and the radio on duty.
		if (GameManager.Instance._dutyMode == _eDutyMode.offDuty) {
			itemTex = _itemMobile;
		} else {
			itemTex = _itemRadio;
		}
		GUI.DrawTexture(new Rect(_weaponsStartX + (iconWidth*nrOfItems) + (spaceIcons*nrOfItems), _weaponsStartY, iconWidth, iconHeight), itemTex, ScaleMode.StretchToFill);
		GUI.Label(new Rect(_weaponNumberTextStartX + ((iconWidth*nrOfItems) + (spaceIcons*nrOfItems)), _weaponNumberTextStartY, 30, 30), "3");
		
		// With three slots drawn, on duty adds slots 4 to 6: traffic mode, submachine gun and
		// taser; off duty the bar stops here.
		nrOfItems++;
		
		//secret skill + Submachine gun + taser
		if (GameManager.Instance._dutyMode == _eDutyMode.onDuty) {
			
			//secret
			GUI.DrawTexture(new Rect(_weaponsStartX + (iconWidth*nrOfItems) + (spaceIcons*nrOfItems), _weaponsStartY, iconWidth, iconHeight), _itemTrafficMode, ScaleMode.StretchToFill);
			GUI.Label(new Rect(_weaponNumberTextStartX + ((iconWidth*nrOfItems) + (spaceIcons*nrOfItems)), _weaponNumberTextStartY, 30, 30), "4");
			nrOfItems++;
			
			//submachinegun
			if (GameManager.Instance._getUserData_attackSelected == _eCharacterAction.subMachineGun) {
				// A selected submachine gun is raised and gets its own ammo panel, placed with the
				// _ammo2 and _magazine2 offsets.
				GUI.DrawTexture(new Rect(_weaponsStartX + (iconWidth*nrOfItems) + (spaceIcons*nrOfItems), _weaponsStartY - (iconHeight/2), iconWidth, iconHeight), _weaponSubmachinegun, ScaleMode.StretchToFill);
				GUI.Label(new Rect(_weaponNumberTextStartX + ((iconWidth*nrOfItems) + (spaceIcons*nrOfItems)), _weaponNumberTextStartY - (iconHeight/2), 30, 30), "5");
				
				GUI.DrawTexture(new Rect(_weaponsStartX + (iconWidth*nrOfItems) + (spaceIcons*nrOfItems), _weaponsStartY + (iconHeight/2), iconWidth, iconHeight), _weaponAmmoBase, ScaleMode.StretchToFill);
				GUI.DrawTexture(new Rect(_weaponsStartX + (iconWidth*nrOfItems) + (spaceIcons*nrOfItems), _weaponsStartY + (iconHeight/2), iconWidth, iconHeight), _weaponAmmoGun, ScaleMode.StretchToFill);
			
				string bulletsInMagazine = GameManager.Instance._getUserData_Attack_GetSubmachinegun._gunBulletsInMagazine.ToString();
				if (GameManager.Instance._getUserData_Attack_GetSubmachinegun._gunBulletsInMagazine < 10) {
					bulletsInMagazine = "0" + bulletsInMagazine;
				}
				GUI.Label(new Rect(_ammo2NrStartX, _weaponsStartY + (iconHeight/2) + _ammo2NrStartY, 30, 30), bulletsInMagazine, "ammo");
				GUI.Label(new Rect(_magazine2NrStartX, _weaponsStartY + (iconHeight/2) + _magazine2NrStartY, 30, 30), "x" + GameManager.Instance._getUserData_Attack_GetSubmachinegun._gunMagazinesLeft.ToString(), "ammo");
			} else {
				GUI.DrawTexture(new Rect(_weaponsStartX + (iconWidth*nrOfItems) + (spaceIcons*nrOfItems), _weaponsStartY, iconWidth, iconHeight), _weaponSubmachinegun, ScaleMode.StretchToFill);
				GUI.Label(new Rect(_weaponNumberTextStartX + ((iconWidth*nrOfItems) + (spaceIcons*nrOfItems)), _weaponNumberTextStartY, 30, 30), "5");
			}
			
			nrOfItems++;
			
			
			
			//taser
			GUI.DrawTexture(new Rect(_weaponsStartX + (iconWidth*nrOfItems) + (spaceIcons*nrOfItems), _weaponsStartY, iconWidth, iconHeight), _weaponTaser, ScaleMode.StretchToFill);
			GUI.Label(new Rect(_weaponNumberTextStartX + ((iconWidth*nrOfItems) + (spaceIcons*nrOfItems)), _weaponNumberTextStartY, 30, 30), "6");
			nrOfItems++;
		}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Vehicle gauge panel at the bottom centre, 200x150: speed, fuel and the _damage value, plus
	/// an engine hint line across the screen.
	/// </summary>
	void _GuiItemsAndInputs_Driving() {
		// Returns when not driving; a missing PlayerController does not return, leaving the
		// _vehicleInUse check as the gate.
		if (PlayerController.Instance != null && !PlayerController.Instance._isDriving) {	//if cannot move any other way - return
			return;
		}
		
		if (GameManager.Instance._vehicleInUse == null) {
			return;	
		}
		
		VehicleCarController car = GameManager.Instance._vehicleInUse;
		
		float width = 65f;
		float height = 65f;
		
		float windowWidth = 200f;
		float windowHeight = 150f;		
		// Centred horizontally and flush with the screen bottom: on 1920 pixels it starts at x =
		// 860.
		float startX = (Screen.width/2)-(windowWidth/2);
		float startY = Screen.height - windowHeight;
		
		GUI.BeginGroup(new Rect(startX, startY, windowWidth, windowHeight));
		
		
		// Cruise control swaps the background texture but keeps the normal texture's size.
		if (GameManager.Instance._vehicleInUse._cruiseControlIsOn) {
			GUI.DrawTexture(new Rect(_vehicleBaseStartX, _vehicleBaseStartY, _vehicleBaseTexture.width, _vehicleBaseTexture.height), _vehicleBaseTexture_cruise, ScaleMode.StretchToFill);	
		} else {
			GUI.DrawTexture(new Rect(_vehicleBaseStartX, _vehicleBaseStartY, _vehicleBaseTexture.width, _vehicleBaseTexture.height), _vehicleBaseTexture, ScaleMode.StretchToFill);
		}
		
		
		float speedToShow = car._currentSpeed;
		// Speed option 0 divides by 1.6 before display, so 80 becomes 50; the unit suffix comes
		// from SystemManager._speedMeasure.
		if (SystemManager.Instance._optSpeedMeasure == 0) {
			speedToShow /= 1.6f;
		}
		GUI.Label(new Rect(_vehicleKmTextStartX, _vehicleTextStartY + (_vehicleTextDifY * 0f), 120f, height), speedToShow.ToString("f0") + SystemManager.Instance._speedMeasure, "npcRight");
		
		
		// Fuel colour: 20 or less red, up to 40 yellow, above that plain; e.g. 35 shows yellow.
		if (car._fuel <= 20f) {
			GUI.Label(new Rect(_vehicleTextStartX, _vehicleTextStartY + (_vehicleTextDifY * 1f), width, height), car._fuel.ToString("f0") + "%", "npcCenterRed");
		} else if (car._fuel <= 40f) {
			GUI.Label(new Rect(_vehicleTextStartX, _vehicleTextStartY + (_vehicleTextDifY * 1f), width, height), car._fuel.ToString("f0") + "%", "npcCenterYellow");
		} else {
			GUI.Label(new Rect(_vehicleTextStartX, _vehicleTextStartY + (_vehicleTextDifY * 1f), width, height), car._fuel.ToString("f0") + "%", "npcCenter");
		}
		
		// _damage uses thresholds 20 and 50 with the same colours, so low values show red and
		// values above 50 plain.
		if (car._damage <= 20f) {
			GUI.Label(new Rect(_vehicleTextStartX, _vehicleTextStartY + (_vehicleTextDifY * 2f), width, height), car._damage.ToString("f0") + "%", "npcCenterRed");
		} else if (car._damage <= 50f) { 
			GUI.Label(new Rect(_vehicleTextStartX, _vehicleTextStartY + (_vehicleTextDifY * 2f), width, height), car._damage.ToString("f0") + "%", "npcCenterYellow");
		} else {
			GUI.Label(new Rect(_vehicleTextStartX, _vehicleTextStartY + (_vehicleTextDifY * 2f), width, height), car._damage.ToString("f0") + "%", "npcCenter");
		}
		
		GUI.EndGroup();
		
		//engine ON/OFF
		if (car._engineON && car._currentSpeed <= 20f) {
			// Engine hint across the screen width, placed by the negative _vehicleEngineText
			// offset: a running engine at 20 or below shows text 348, a stopped engine text 347,
			// and a running engine above 20 shows nothing.
			GUI.Label(new Rect(0f, Screen.height + _vehicleEngineText, Screen.width, 40f), TextsManager._textsList[348] + " (R)", "npcCenter");
		} else if (!car._engineON) {
			GUI.Label(new Rect(0f, Screen.height + _vehicleEngineText, Screen.width, 40f), TextsManager._textsList[347] + " (R)", "npcCenter");
		}
	}
	
	
	/// <summary>
	/// Bottom-right panel, 210x82, 10 pixels from the right and bottom edges, with weather icon,
	/// date, time of day and hour.
	/// </summary>
	void _GuiDayAndWeather() {
		float windowWidth = 210f;
		float windowHeight = 82f;		
		float startX = Screen.width - windowWidth - 10;
		float startY = Screen.height - windowHeight - 10;
		
		GUI.BeginGroup(new Rect(startX, startY, windowWidth, windowHeight));
		GUI.DrawTexture(new Rect(0, 0, windowWidth, windowHeight), _climateBase, ScaleMode.StretchToFill);
		
		// The weather icon is taken from _weatherTypes at _getGameWeather and sized by entry 0.
		GUI.DrawTexture(new Rect(_climateTexX, _climateTexY, _weatherTypes[0].width, _weatherTypes[0].height), _weatherTypes[GameManager.Instance._getGameWeather], ScaleMode.StretchToFill);
		
		GUI.Label(new Rect(_dateStartX1, _dateStartY1, 180, 30), TextsManager._textsList[105] + ": ", "small");
		GUI.Label(new Rect(_dateStartX2, _dateStartY2, 180, 30), GameManager.Instance._getCalendarFormated, "small2Right");
		GUI.Label(new Rect(_dayTimeX1, _dayTimeY1, 180, 30), TextsManager._textsList[106] + ": ", "small");
		// The time-of-day name is text 20 plus the integer value of _gameDayTime.
		GUI.Label(new Rect(_dayTimeX2, _dayTimeY2, 180, 30), TextsManager._textsList[20 + (int)GameManager.Instance._gameDayTime], "small2Right");		
		GUI.Label(new Rect(_dayHourX1, _dayHourY1, 180, 30), TextsManager._textsList[107] + ": ", "small");
		GUI.Label(new Rect(_dayHourX2, _dayHourY2, 180, 30), GameManager.Instance._getGameHourFormated, "hour");
		
		GUI.EndGroup();
	}

  
	void _GuiGamePaused() {
		// Two views of the paused state: the menu while neither help nor options is open, the help
		// text while _screenHelp is set. With options open and help closed this draws nothing and
		// _GuiOptionsGraphics takes over.
		if (GameManager.Instance._gameState == _eGameState.paused && !_screenHelp && !_graphicWindownOpen) {
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _blackTransparentTexture, ScaleMode.StretchToFill);
			
			float windowWidth = _baseMenuWidth;
			float windowHeight = _baseMenuHeight;		
			float nrOfLoops;
			float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
			float y = 30f;
			
			nrOfLoops = 0f;
			
			GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
			GUI.Box(new Rect(0, 0, windowWidth, windowHeight), TextsManager._textsList[18]);
			
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.buttonHelp, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[4])) {	//help
				// Help and graphics buttons only set flags; the next pass switches view.
				_screenHelp = true;
			} 
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.buttonGraphics, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[41])) {	//graphics
				_graphicWindownOpen = true;
			} 
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[9])) {	//quit
				// Quit hands control to GameManager; this screen keeps drawing as long as the
				// state stays paused.
				GameManager.Instance._Game_QuitToMainMenu();
			}
			nrOfLoops++;
			
			// The resume button is pinned to the window bottom and calls _Game_Play(false).
			_InGameIcon_Show(_eGameMenuIcon.buttonPlay, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[12])) {	//return
				GameManager.Instance._Game_Play(false);
			}
			
			nrOfLoops++;
			
			GUI.EndGroup();
		} else if (GameManager.Instance._gameState == _eGameState.paused  && _screenHelp) {
			// Help view: a fixed 800x400 window centred on screen with a scroll view over the
			// first help text.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _blackTransparentTexture, ScaleMode.StretchToFill);
			
			float windowWidth = 800;
			float windowHeight = 400;		
			float startX = Screen.width/2 - windowWidth/2;
			float startY = Screen.height/2 - windowHeight/2;
			
			GUI.BeginGroup(new Rect(startX, startY, windowWidth, windowHeight));
			GUI.Box(new Rect(0, 0, windowWidth, windowHeight), string.Empty);
			
			// The content height comes from SystemManager._helpScrollSize; the returned position
			// is stored so the scroll persists between passes.
			_scrollHelp = GUI.BeginScrollView(new Rect(10, 10, windowWidth-20, windowHeight-60), _scrollHelp, new Rect(0, 0, 70, SystemManager.Instance._helpScrollSize));
				GUI.Label(new Rect(0, 0, windowWidth-70, SystemManager.Instance._helpScrollSize), TextsManager._helpTexts[0], "npc");
			GUI.EndScrollView ();
			
			// OK only clears _screenHelp, returning to the pause menu while the game stays paused.
			if (GUI.Button(new Rect((windowWidth/2)-(120/2), 360, 120, 30), TextsManager._textsList[12])) {	//ok
				_screenHelp = false;
			}
			GUI.EndGroup();
		}
	}
	
	void _GuiGamePausedForMsg() {
		// Message screen for the pausedMsg state: dims the screen and shows _pausedMessage with an
		// OK button that resumes play.
		if (GameManager.Instance._gameState == _eGameState.pausedMsg) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _blackTransparentTexture, ScaleMode.StretchToFill);
			
			float windowWidth = 600;
			float windowHeight = 120;	
			
			GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
			GUI.Box(new Rect(0, 0, windowWidth, windowHeight), string.Empty);
			GUI.Label(new Rect(10, 10, windowWidth-20, 40), _pausedMessage, "npc");
			
			if (GUI.Button(new Rect((windowWidth/2)-70, windowHeight-50, 140, 40), TextsManager._textsList[12])) {	//ok
				_HudMessage_Close();
			}
			GUI.EndGroup();
		}
	}
	
	/// <summary>
	/// Pauses the game into the message state first, then loads the text whose index equals the
	/// integer value of msgType.
	/// </summary>
	public void _HudMessage_SetText(_eHudHelpMsgs msgType) {	//to main
		GameManager.Instance._Game_PauseForMessage();
		_pausedMessage = TextsManager._textsList[(int)msgType];
		SystemManager._SaveLog(name, "SET CUSTOM PAUSE MESSAGE");
	}
	
	public void _HudMessage_Close() {
		// Clears the help and options flags so the next pause opens on the menu, then resumes
		// play.
		_graphicWindownOpen = false;
		_screenHelp = false;
		GameManager.Instance._Game_Play(false);
	}
	
	
	
	
	
	
	
	
	
	
	void _Hud_ChatNpc() {
		_GuiNpcChat();
		_GuiNpcInVehicleChat();
	}
	
	/// <summary>
	/// On-foot chat window with an NPC, 380x600 with defaults. It is hidden while a mission awaits
	/// acceptance or any chat sub-action runs (talking, cuffing, frisking, breathalysing), and when
	/// the chat target is a vehicle, which _GuiNpcInVehicleChat handles.
	/// </summary>
	void _GuiNpcChat() {
		if (MissionManager.Instance._missionWaitingAcceptance) {	//if there is a direct mission, don't show the columns
			return;
		}
		
		if (!GameManager.Instance._isPlayerChatting) {
			return;
		}
		if (GameManager.Instance._playerIsTalkingSomething) {
			return;	
		}
		if (PlayerController.Instance._isHandCuffingSomeone) {
			return;	
		}
		if (GameManager.Instance._playerIsFriskingSomeone) {
			return;	
		}
		if (GameManager.Instance._carDataChatting != null) {
			return;	
		}
		if (GameManager.Instance._playerIsBreathalyzingSomeone) {
			return;	
		}
		
		_inGameHudOpen = true;
		
		float windowWidth = _baseMenuWidth + 80;
		float windowHeight = _baseMenuHeight + 100;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), string.Empty);
		
		
		// The NPC whose chat is open, as held by GameManager; the buttons below act on it.
		NpcController npc = GameManager.Instance._npcDataChatting;
		
		//arrested
		if (npc._isArrested) {
			// An arrested NPC offers only release, and only when it is not a mission criminal, was
			// not caught with illegal items and does not have a high alcohol reading.
			if (!npc._missionCriminal && !npc._isCaughtWithIllegalThings && !npc._criminal_hasHighAlcohol) {
				_InGameIcon_Show(_eGameMenuIcon.npcChat_releaseArrested, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth2, _baseButtonHeight), TextsManager._textsList[158])) {	//set free - cuff
					PlayerController.Instance._Interact_ReleaseArrested(npc);
				}
				nrOfLoops++;
			}
		} else {
			// The civilian reply id depends on whether this NPC saw suspect activity.
			int chatIds = 0;
			if (npc._npcSawSuspectActivity) {
				chatIds = npc._npcChatData._chatId_civilian_sawSuspect;
			} else {
				chatIds = npc._npcChatData._chatId_civilian_didNotSeeSuspect;
			}
			
			//ask for suspect manually (civilian) or missionCriminal - show name
			if (npc._npcIdRevealed && !npc._npcAskedAboutSuspectActivity || npc._npcIdRevealed && npc._missionCriminal) {
				// && binds before ||: the name alone shows when the ID is revealed and either
				// nobody asked about suspects yet or the NPC is the mission criminal.
				GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), windowWidth - 20, _baseButtonHeight), TextsManager._textsList[75] +": " + npc._npcData._name, "npc");
				
			//asked for suspect description and haven't show name (civilian)
			} else if (!npc._npcIdRevealed && npc._npcAskedAboutSuspectActivity && !npc._missionCriminal) {
				//victim with info about criminal
				if (npc._missionVictim && !npc._mVictim_noSuspectDetails) {
					// A victim with suspect details describes the criminal; any other NPC gives
					// the civilian reply chosen above.
					GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), windowWidth - 20, _baseButtonHeight), TextsManager._textsList[138] +": " + npc._Victim_GetDescriptionOfTheCriminal(), "npc");
				//victim with no info about criminal or regular civilian
				} else {
					GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), windowWidth - 20, _baseButtonHeight), TextsManager._textsList[76] +": " + TextsManager._npcChats[chatIds], "npc");
				}
				
			//show name and description
			} else if (npc._npcIdRevealed && npc._npcAskedAboutSuspectActivity) {
				// Both revealed and asked: the name goes on this row and the reply 25 pixels lower
				// in the same two-row space.
				GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[75] +": " + npc._npcData._name, "npc");
				
				if (npc._missionVictim && !npc._mVictim_noSuspectDetails) {
					GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight) + 25f, windowWidth - 20, _baseButtonHeight), TextsManager._textsList[138] +": " + npc._Victim_GetDescriptionOfTheCriminal(), "npc");
				} else {
					GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight) + 25f, windowWidth - 20, _baseButtonHeight), TextsManager._textsList[76] +": " + TextsManager._npcChats[chatIds], "npc");
				}
				
				
			//show name and no description
			} else {
				int helloChatId =  npc._npcChatData._chatId_civilian_hello;
				
                // Neither revealed nor asked: a greeting, or "..." from a frightened NPC.
                if (npc._npcAction == _eNpcAction.hasFear) {
                    GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), windowWidth - 20, _baseButtonHeight), "...", "npc");
                } else {
                    GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), windowWidth - 20, _baseButtonHeight), TextsManager._npcChats[helloChatId], "npc");
                }

			}
			// Two rows are kept for the dialogue text before the action buttons.
			nrOfLoops++;
			nrOfLoops++;
			
			// Actions appear only on duty; each visible button takes the next row, so positions
			// shift with the NPC's state. Off duty only the dialogue and the back button show.
			if (GameManager.Instance._dutyMode == _eDutyMode.onDuty) {
				//check ID
				_InGameIcon_Show(_eGameMenuIcon.npcChat_checkId, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth2, _baseButtonHeight), TextsManager._textsList[132])) {	//ID
					GameManager.Instance._Player_ChatNpc_AskID();
				}
				nrOfLoops++;
				
                // Questioning about suspect activity is offered to anyone but a mission criminal.
                if (!npc._missionCriminal) {
      				//ask
                    _InGameIcon_Show(_eGameMenuIcon.npcChat_askQuestions, _baseIconStartX, y + (nrOfLoops * buttonHeight));
                    if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth2, _baseButtonHeight), TextsManager._textsList[133])) {	//ask
                        GameManager.Instance._Player_ChatNpc_AskSuspectActivity();
                    }
                    nrOfLoops++;
                }
				
				//frisk
				if (!npc._missionVictim && npc._npcAction == _eNpcAction.startToCooperate) {
					// Frisking needs a non-victim that is already cooperating.
					_InGameIcon_Show(_eGameMenuIcon.npcChat_frisk, _baseIconStartX, y + (nrOfLoops * buttonHeight));
					if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth2, _baseButtonHeight), TextsManager._textsList[135])) {	//frisk
						GameManager.Instance._Player_ChatNpc_Frisk();
					}
					nrOfLoops++;
				}
				
				//breathalyzer
				if (!npc._missionCriminal && npc._npcIsVehicleDriver && !npc._isDriving) {
					// The breathalyzer is offered for a non-criminal driver who is currently out
					// of the car.
					_InGameIcon_Show(_eGameMenuIcon.npcChat_breathalyzer, _baseIconStartX, y + (nrOfLoops * buttonHeight));
					if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth2, _baseButtonHeight), TextsManager._textsList[134])) {	//breathalyzer
						GameManager.Instance._Player_ChatNpc_UseBreathalyzer();
					}
					nrOfLoops++;
				}

				//cuff or send away in else
				if (npc._npcAction == _eNpcAction.startToCooperate && !npc._missionVictim) {
					// Arrest also needs a cooperating non-victim, so it appears together with
					// frisk.
					_InGameIcon_Show(_eGameMenuIcon.npcChat_arrest, _baseIconStartX, y + (nrOfLoops * buttonHeight));
					if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth2, _baseButtonHeight), TextsManager._textsList[139])) {	//arrest - cuff
						GameManager.Instance._Player_ChatNpc_Arrest(npc);
					}
					nrOfLoops++;
				}
				
				//compliance - consists of stoping npc, arresting is deceiding what to do with it.
				if (!npc._missionVictim && npc._npcAction != _eNpcAction.startToCooperate) {	//stop npc and try cooperation
					// Compliance shows for non-victims not yet cooperating, so it and arrest never
					// show together; it reuses the frisk icon.
					_InGameIcon_Show(_eGameMenuIcon.npcChat_frisk, _baseIconStartX, y + (nrOfLoops * buttonHeight));
					if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth2, _baseButtonHeight), TextsManager._textsList[398])) {	//compliance
						PlayerController.Instance._Action_Compliance(npc);
					}
					nrOfLoops++;
				}

				//send back to vehicle (only if he was driving)
				if (!npc._missionVictim && npc._npcIsVehicleDriver && !npc._isDriving && !npc._criminal_triedToRunAway) {
					// A driver out of the car who did not try to run away can be sent back to the
					// vehicle.
					_InGameIcon_Show(_eGameMenuIcon.npcChat_backToVehicle, _baseIconStartX, y + (nrOfLoops * buttonHeight));
					if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth2, _baseButtonHeight), TextsManager._textsList[163])) {	//back to vehicle
						GameManager.Instance._Player_ChatNpc_SendBackToVehicle();
					}
					nrOfLoops++;
				} else if (!npc._missionVictim && !npc._npcIsVehicleDriver) {
					_InGameIcon_Show(_eGameMenuIcon.freeToGo, _baseIconStartX, y + (nrOfLoops * buttonHeight));
					if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth2, _baseButtonHeight), TextsManager._textsList[163])) {	//free to go
						npc._PoliceAction_NpcGoesBackToNormalActivity();
						GameManager.Instance._Player_ChatNpcEnd();
					}
					nrOfLoops++;
				}
			}
		}
		
		
		nrOfLoops++;
		
		// The back button is pinned to the window bottom and uses the wider button width of this
		// window.
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth2, _baseButtonHeight), TextsManager._textsList[12])) {	//finish chat
			GameManager.Instance._Player_ChatNpcEnd();
		}
		
		nrOfLoops++;
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Chat with an NPC in a vehicle; the same sub-action gates as the on-foot chat apply, plus
	/// vehicle check and ticketing.
	/// </summary>
	void _GuiNpcInVehicleChat() {
		if (MissionManager.Instance._missionWaitingAcceptance) {	//if there is a direct mission, don't show the columns
			return;
		}
		
		if (!GameManager.Instance._isPlayerChatting) {
			return;
		}
		if (GameManager.Instance._playerIsTalkingSomething) {
			return;	
		}
		if (PlayerController.Instance._isHandCuffingSomeone) {
			return;	
		}
		if (GameManager.Instance._playerIsFriskingSomeone) {
			return;	
		}
		
		// A null _carDataChatting means the chat is on foot, so this panel stays hidden.
		VehicleCarController carDialog = GameManager.Instance._carDataChatting;
		if (carDialog == null) {
			return;	
		}
		if (GameManager.Instance._playerIsCheckingVehicle) {
			return;	
		}
		if (GameManager.Instance._vehicleIsBeenTicketed) {
			return;	
		}
		if (GameManager.Instance._playerIsBreathalyzingSomeone) {
			return;	
		}
		
		_inGameHudOpen = true;
		
		// _aiNpcDriving may be null, so each driver-related button checks it before use.
		NpcController npcDriving = carDialog._aiNpcDriving;
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), TextsManager._textsList[221]);
		
		nrOfLoops++;
		
		if (GameManager.Instance._dutyMode == _eDutyMode.onDuty) {
			//npc only
			if (npcDriving != null && npcDriving._isDriving) {
				// Asking the driver out plays the voice line first, then sends the request to
				// GameManager.
				_InGameIcon_Show(_eGameMenuIcon.npcChat_backToVehicle, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[160])) {	//ask to get out
					PlayerController.Instance._Audio_Voice(_eVoiceType.easy_comeOutOfTheCar);
					GameManager.Instance._Player_ChatInVehicle_AskToGetOut();		
				} 
				nrOfLoops++;
			}
			// The in-car breathalyzer also needs the NPC to be flagged as the vehicle's driver.
			if (npcDriving != null && npcDriving._npcIsVehicleDriver && npcDriving._isDriving) {
				_InGameIcon_Show(_eGameMenuIcon.npcChat_breathalyzer, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[134])) {	//breathalyzer
					GameManager.Instance._Player_ChatNpc_UseBreathalyzer();				
				} 
				nrOfLoops++;
			}
			
			//vehicle
			_InGameIcon_Show(_eGameMenuIcon.checkVehicle, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			// Licence and plate check is offered on duty whether or not there is a driver.
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[161])) {	//ask for license
				GameManager.Instance._Player_ChatInVehicle_CheckLicenseAndPlate();		
			} 
			nrOfLoops++;
			
			//fine
			if (!carDialog._criminal_isFined) {
				// The ticket button disappears once the car is fined.
				_InGameIcon_Show(_eGameMenuIcon.ticketVehicle, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[136])) {	//ticket
					GameManager.Instance._Player_ChatInVehicle_TicketVehicleApply(carDialog);		
				} 
				nrOfLoops++;
			}
			
			//go away.
			if (npcDriving != null && npcDriving._isDriving) {
				// Lets a driver still in the car go, through the same send-back call the on-foot
				// chat uses.
				_InGameIcon_Show(_eGameMenuIcon.freeToGo, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[163])) {	//back to vehicle
					GameManager.Instance._Player_ChatNpc_SendBackToVehicle();
				}
				nrOfLoops++;
			}
		}
		
		nrOfLoops++;
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[12])) {	//finish chat
			GameManager.Instance._Player_ChatInVehicle_NpcChatEND();
		}
		
	
		GUI.EndGroup();
	}
	
	
	
	
	
	
	
	
	
	
	void _Hud_ParkedVehicles() {
		_GuiParkedVehicles();
	}
	
	/// <summary>
	/// Ticket panel for a parked vehicle; hidden while a ticket is being written and while a
	/// mission awaits acceptance.
	/// </summary>
	void _GuiParkedVehicles() {
		if (GameManager.Instance._vehicleIsBeenTicketed) {
			return;	
		}
		if (!GameManager.Instance._isPlayerFiningVehicle) {
			return;	
		}
		if (MissionManager.Instance._missionWaitingAcceptance) {	//if there is a direct mission, don't show the columns
			return;
		}
		
		_inGameHudOpen = true;
		
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		
		GUI.Box(new Rect(0f, 0f, windowWidth, windowHeight), TextsManager._textsList[221]);
		
		nrOfLoops++;
		
		if (GameManager.Instance._dutyMode == _eDutyMode.onDuty) {
			
			// An already fined vehicle shows text 137 in place of the ticket button.
			if (GameManager.Instance._vehicleParkedToCheck._isFined) {
				GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[137]);
				nrOfLoops++;
			} else {
				//ticket here        
				
				_InGameIcon_Show(_eGameMenuIcon.ticketVehicle, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[136])) {	//ticket
					GameManager.Instance._Player_TicketVehicleApply();		
				} 
				nrOfLoops++;
			}
		}
		
	
		nrOfLoops++;
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
			GameManager.Instance._Player_TicketVehicleEnd();				
		} 
		
		GUI.EndGroup();
	}

	
	
	

	
	
	 	
	
	
	
	void _Hud_PoliceVehicle() {
		_GuiPoliceVehicleChat();
	}
	
	void _GuiPoliceVehicleChat() {
		// Police-vehicle menu; the options offered depend on whether the player is escorting
		// someone or carrying something.
		if (!GameManager.Instance._playerIsAcessingPoliceVehicle) {
			return;	
		}
		
		_inGameHudOpen = true;
		
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		
		GUI.Box(new Rect(0f, 0f, windowWidth, windowHeight), TextsManager._textsList[221]);
		
		nrOfLoops++;
		
		VehicleCarController car = GameManager.Instance._policeVehicleForGui;
		
		if (GameManager.Instance._dutyMode == _eDutyMode.onDuty) {
			// Entering needs empty hands: not escorting anyone and not carrying anything.
			if (!PlayerController.Instance._isTransportingSomeone && !PlayerController.Instance._isCarryingSomething) {
				_InGameIcon_Show(_eGameMenuIcon.enterVehiclePolice, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				// Each action first calls _Player_PoliceVehicleSetForGui_END to close this panel,
				// then performs the action on the vehicle.
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[140])) {	//enter the police vehicle 
					GameManager.Instance._Player_PoliceVehicleSetForGui_END();
					PlayerController.Instance._Vehicle_Enter(car);
				} 
				nrOfLoops++;
			}
			
			// Placing a detainee needs a current _vehicleDriving and someone being escorted.
			if (PlayerController.Instance._vehicleDriving != null && PlayerController.Instance._isTransportingSomeone) {
				_InGameIcon_Show(_eGameMenuIcon.putCriminalInVehicle, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[141])) {	//arrest
					GameManager.Instance._Player_PoliceVehicleSetForGui_END();
					PlayerController.Instance._Vehicle_PutArrestedInVehicle(car);
				} 
				nrOfLoops++;
			}
			
			if (PlayerController.Instance._vehicleDriving != null && !PlayerController.Instance._isTransportingSomeone && !PlayerController.Instance._isCarryingSomething) {
				// Back-seat buttons: the left seat passes 0 and the right seat 1, each shown only
				// while that seat of _vehicleDriving is occupied.
				if (PlayerController.Instance._vehicleDriving._npcAtBackLeftInVehicle != null) {
					_InGameIcon_Show(_eGameMenuIcon.getCriminalOutOfVehicle, _baseIconStartX, y + (nrOfLoops * buttonHeight));
					if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[142] + " (" + TextsManager._textsList[38] + ")")) {	//arrest
						GameManager.Instance._Player_PoliceVehicleSetForGui_END();
						PlayerController.Instance._Vehicle_GetArrestedPersonOutOfVehicle(car, 0);
					} 
					nrOfLoops++;
				}
				
				if (PlayerController.Instance._vehicleDriving._npcAtBackRightInVehicle != null) {
					_InGameIcon_Show(_eGameMenuIcon.getCriminalOutOfVehicle, _baseIconStartX, y + (nrOfLoops * buttonHeight));
					if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[142] + " (" + TextsManager._textsList[39] + ")")) {	//arrest
						GameManager.Instance._Player_PoliceVehicleSetForGui_END();
						PlayerController.Instance._Vehicle_GetArrestedPersonOutOfVehicle(car, 1);
					} 
					nrOfLoops++;
				}
			}
			
			// Cone and speed radar are offered with empty hands.
			if (!PlayerController.Instance._isTransportingSomeone && !PlayerController.Instance._isCarryingSomething) {
				//cone
				_InGameIcon_Show(_eGameMenuIcon.getTrafficCone, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[182])) {	//get cone
					GameManager.Instance._Player_PoliceVehicleSetForGui_END();
					GameManager.Instance._Player_TrafficItems_GetTrafficCone();
				} 
				nrOfLoops++;
				
				//speedradar
				_InGameIcon_Show(_eGameMenuIcon.getSpeedRadar, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[183])) {	//get radar
					GameManager.Instance._Player_PoliceVehicleSetForGui_END();
					GameManager.Instance._Player_TrafficItems_GetTrafficRadar();
				} 
				nrOfLoops++;
			}
		}
		
	
		nrOfLoops++;
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[12])) {	//finish chat
			GameManager.Instance._Player_PoliceVehicleSetForGui_END();
		}
		
		GUI.EndGroup();
	}
	
	
	
	void _Hud_PlayerIsDead() {
		_GuiPlayerDead();	
	}
	void _GuiPlayerDead() {
		// Death screen while playing: the screen is dimmed and a titled box drawn; outside
		// realistic mode it also offers a respawn button.
		if (!GameManager.Instance._isPlayerDead) {
			return;	
		}
		if (GameManager.Instance._gameState != _eGameState.playing) {
			return;	
		}
		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _blackTransparentTexture, ScaleMode.StretchToFill);
		_inGameHudOpen = true;
		
		
		float windowWidth = 600;
		float windowHeight = 500;		
		float buttonWidth = 300;		
		float buttonHeight = 40;
		float nrOfLoops = 0;
		float yStart = 140;
		float yDif = 50;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		GUI.Box(new Rect(0f, 0f, windowWidth, windowHeight), TextsManager._textsList[28]);
		
		
		if (!GameManager.Instance._realisticMode) {
			// Incrementing first places the button at 140 + 50 = 190.
			nrOfLoops++;
			if (GUI.Button(new Rect(windowWidth/2 - buttonWidth/2, yStart + (nrOfLoops * yDif), buttonWidth, buttonHeight), TextsManager._textsList[269])) {	//Respawn at Hospital
				GameManager.Instance.Player_RESSURRECT();
			}
			nrOfLoops++;
		}
		
		
		GUI.EndGroup();
	}
	
	
	
	
	void _Hud_PoliceStationInMap() {
		_GuiPoliceStationInMap();	
	}
	void _GuiPoliceStationInMap() {
		// Station entrance menu: a carried arrested NPC takes precedence and can be jailed;
		// otherwise entering is offered when GameManager allows the scene change.
		if (!GameManager.Instance._playerIsAtPoliceStation) {
			return;
		}
		
		_inGameHudOpen = true;
		
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), string.Empty);
		
		NpcController npcArrested = PlayerController.Instance._npcArrested;
		if (npcArrested != null) {	//npc to jail
			_InGameIcon_Show(_eGameMenuIcon.npcChat_arrest, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[143])) {	//jail
				// The interaction is ended before jailing, so this panel closes in the same click.
				GameManager.Instance._Player_PoliceStationInteract_END();
				GameManager.Instance._Player_PoliceStation_PutPersonInJail(npcArrested, false);
			} 
			nrOfLoops++;
		} else if (GameManager.Instance._CanPlayerChangeScene(_eSpawnPlayerPlace.policeStationInside)) {	//enter
			_InGameIcon_Show(_eGameMenuIcon.door, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[140])) {	//enter
				GameManager.Instance._Player_PoliceStationInteract_END();
				// The door sound plays before the scene change is requested.
				AudioManager.Instance._PlayGeneric(_eAudioGeneric.doorOpen);
				GameManager.Instance._Interact_ChangeScene(_eSpawnPlayerPlace.policeStationInside);
			}
			nrOfLoops++;
		} 
		
		nrOfLoops++;
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[12])) {	//end
			GameManager.Instance._Player_PoliceStationInteract_END();
		}
		
		GUI.EndGroup();
	}
	
	
	void _Hud_PoliceStationInternal() {
		_GuiPoliceStationInternal();	
	}
	void _GuiPoliceStationInternal() {
		//first check if player is outside is inside police station
		if (Application.loadedLevel != (int)_eScenes.PoliceStation) {	//only show inside police station
			return;
		}
		
		// Inside the station scene this menu shows unless the player is at the computer or reading
		// the duty report; the last button leaves the station.
		if (PlayerController.Instance._isUsingComputer) {
			return;
		}
		
		if (GameManager.Instance._dutyCheckingReport) {	//checking report at the station
			return;
		}
		
		_inGameHudOpen = true;
		
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), string.Empty);
		
		//other interactions
		
		//1 message
		_InGameIcon_Show(_eGameMenuIcon.messages, _baseIconStartX, y + (nrOfLoops * buttonHeight));
		if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[129])) {	//computer message
			PlayerController.Instance._Interact_UseComputer();
		}
		nrOfLoops++;
		
		//2 warrant
		_InGameIcon_Show(_eGameMenuIcon.npcChat_askQuestions, _baseIconStartX, y + (nrOfLoops * buttonHeight));
		if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[185])) {	//request warrant
			GameManager.Instance._Player_Warrant_Request();
		}
		nrOfLoops++;
		
		
		//3 ammo
		_InGameIcon_Show(_eGameMenuIcon.npcChat_askQuestions, _baseIconStartX, y + (nrOfLoops * buttonHeight));
		// The ammo price is read from DBManager._generalManager_ammoCost on each pass.
		if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[188] + ": " + TextsManager._textsList[368] + " $" + DBManager.Instance._generalManager_ammoCost.ToString())) {	//buy ammo
			GameManager.Instance._Player_Ammo_Buy();
		}
		nrOfLoops++;
		
		
		//4 end of shift
		if (GameManager.Instance._dutyMode == _eDutyMode.onDuty && GameManager.Instance._dutyShiftTime <= 0) {
			// End of shift is offered only on duty once _dutyShiftTime is zero or below.
			_InGameIcon_Show(_eGameMenuIcon.confirmButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[31])) {	//end of shift
				GameManager.Instance._Interact_SetOffDuty();
			}
			nrOfLoops++;
		}
		
		nrOfLoops++;
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		// Leaving plays the door sound and changes scene to the station exterior.
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[43])) {	//leave
			AudioManager.Instance._PlayGeneric(_eAudioGeneric.doorOpen);
			GameManager.Instance._Interact_ChangeScene(_eSpawnPlayerPlace.policeStationOutside);
		}
		
		GUI.EndGroup();
	}
	
	
	
	
	/// <summary>
	/// Mobile phone: a flag-driven menu with main, contacts, services, calendar and a multi-step
	/// taxi flow (region, destination, confirmation). Sections are separate ifs checked in order,
	/// and all rows share nrOfLoops.
	/// </summary>
	void _GuiMobilePhone() {
		//phone

		if (!GameManager.Instance._playerIsUsingMobilePhone) {
			// Hidden while calling on the radio or trying to reach someone, and while a mission
			// awaits acceptance.
			return;
		}
		if (GameManager.Instance._playerIsCallingOnRadio) {
			return;
		}
		if (GameManager.Instance._playerIsTryingToCallSomeone) {
			return;
		}
		if (MissionManager.Instance._missionWaitingAcceptance) {
			return;
		}
		
		_inGameHudOpen = true;
		
		float windowWidth = _baseMenuWidth;
		// Window is 60 pixels taller than the other panels and rows start at y = 20.
		float windowHeight = _baseMenuHeight + 60;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 20f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		
		// Title: text 170 for the phone, with a " MM/DD" hint on the calendar, and text 313 on any
		// taxi page.
		if (!_mobileChecking_taxi && !_mobileChecking_calendar) {
			GUI.Box(new Rect(0f, 0f, windowWidth, windowHeight), TextsManager._textsList[170]);
		} else if (!_mobileChecking_taxi && _mobileChecking_calendar) {
			GUI.Box(new Rect(0f, 0f, windowWidth, windowHeight), TextsManager._textsList[170]+ " MM/DD");
		} else {
			GUI.Box(new Rect(0f, 0f, windowWidth, windowHeight), TextsManager._textsList[313]);
		}
		
		nrOfLoops++;
		
		//main
		if (!_mobileChecking_contacts && !_mobileChecking_services && !_mobileChecking_calendar) {
			// Main menu shows while no submenu flag is set; each button sets exactly one. Later
			// sections test the flags in the same pass, so after a click the chosen submenu also
			// draws in that event, and from the next pass it shows alone.
			_InGameIcon_Show(_eGameMenuIcon.playerMobilePhone_contacts, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[171])) {	//contacts
				_mobileChecking_contacts = true;
				_mobileChecking_services = false;
				_mobileChecking_calendar = false;
			}
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.playerMobilePhone_services, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[172])) {	//services
				_mobileChecking_contacts = false;
				_mobileChecking_services = true;
				_mobileChecking_calendar = false;
			}
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.playerMobilePhone_calendar, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[173])) {	//calendar
				_mobileChecking_contacts = false;
				_mobileChecking_services = false;
				_mobileChecking_calendar = true;
			}
			nrOfLoops++;
			
			nrOfLoops++;
			// Back clears all three submenu flags and asks GameManager to close the phone.
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
				_mobileChecking_contacts = false;
				_mobileChecking_services = false;
				_mobileChecking_calendar = false;
				GameManager.Instance._Player_Phone_Close();
			}
		}
		
		
		
		
		//contacts
		if (_mobileChecking_contacts && !_mobileChecking_taxi) {
			// Contacts: four outings, each passing its city event to
			// _Player_Phone_TryGoOutWithSomeone.
			_InGameIcon_Show(_eGameMenuIcon.callParents, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[285] + " - " + TextsManager._textsList[287] + "(+4h)")) {	//two persons
				GameManager.Instance._Player_Phone_TryGoOutWithSomeone(_eCityEvents.partyMother);
			}
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.callParents, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[285] + " - " + TextsManager._textsList[288] + "(+4h)")) {	//two persons
				GameManager.Instance._Player_Phone_TryGoOutWithSomeone(_eCityEvents.partyGrandparents);
			}
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.callBrotherOrSister, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			// The sibling entry uses text 289 for a male player and 290 otherwise.
			string partyBroYou = TextsManager._textsList[285] + " - " + TextsManager._textsList[290] + "(+4h)";	//two persons
			if (GameManager.Instance._getUserData_gender == _eGender.male) {
				partyBroYou = TextsManager._textsList[285] + " - " + TextsManager._textsList[289] + "(4+h)";	//two persons
			}			
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), partyBroYou)) {	//two persons
				GameManager.Instance._Player_Phone_TryGoOutWithSomeone(_eCityEvents.partyBrothers);
			}
			nrOfLoops++;
			
			
			_InGameIcon_Show(_eGameMenuIcon.callParents, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[285] + " - " + TextsManager._textsList[286] + "(+4h)")) {	//two persons
				GameManager.Instance._Player_Phone_TryGoOutWithSomeone(_eCityEvents.partyFriends);
			}
			nrOfLoops++;
			
			nrOfLoops++;
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
				// Back only leaves contacts, returning to the main menu.
				_mobileChecking_contacts = false;
			}
		}
		
		
		
		//services
		if (_mobileChecking_services && !_mobileChecking_taxi) {
			// Services: the taxi button opens the taxi page and keeps services set, since every
			// taxi section needs both flags.
			_InGameIcon_Show(_eGameMenuIcon.callTaxi, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[177])) {	//go to taxi
				_mobileChecking_taxi = true;
			}
			nrOfLoops++;
			
			//call tow
			_InGameIcon_Show(_eGameMenuIcon.callTow, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			// Tow for the player's own vehicle, showing _fixVehicleTowCost in the label.
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[355] + " ($ " + GameManager.Instance._fixVehicleTowCost.ToString() + ")")) {	//call tow
				GameManager.Instance._Player_Emergency_CallTow_FixOwnVehicle();
			}
			nrOfLoops++;
			
			
			nrOfLoops++;
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
				_mobileChecking_services = false;
			}
		}
		
		if (_mobileChecking_calendar) {
			// Calendar rows are half a button apart: row n at y + n * 27.5 with defaults, starting
			// from row 1 after the title step.
			float space = buttonHeight / 2;
			for (int i = 0; i < CityEventsManager.Instance._cityEventsList.Count; i++) {
				CityEventData cityEvent = CityEventsManager.Instance._cityEventsList[i];
				// Events that must be called manually are left out of the list.
				if (cityEvent._mustBeManuallyCalled) {
					continue;
				}
				
				string dayTime = string.Empty;
				
				// Month and day are zero-padded into MM/DD: month 3, day 9 gives "03/09".
				string month = cityEvent._dateToStart._currentMonth.ToString();
				if (cityEvent._dateToStart._currentMonth < 10) {
					month = "0" + cityEvent._dateToStart._currentMonth.ToString();
				}
				string day = cityEvent._dateToStart._currentDay.ToString();
				if (cityEvent._dateToStart._currentDay < 10) {
					day = "0" + cityEvent._dateToStart._currentDay.ToString();
				}
				
				dayTime = month + "/" + day;
				
				
				
				// Date and name are drawn as buttons, but clicking them runs no action.
				if(GUI.Button(new Rect(10, y + (nrOfLoops * space), _baseButtonWidth / 3, _baseButtonHeight / 2), dayTime, "npcCenterSmall")){
					
				}
				
				
				
				string cityEventName = TextsManager._textsList[cityEvent._eventTextId];
				// A second text id of -1 means the event has no second name part.
				if (cityEvent._eventTextId2 != -1)
					cityEventName += " - " + TextsManager._textsList[cityEvent._eventTextId2];
				
				if(GUI.Button(new Rect(10 + (_baseButtonWidth / 3), y + (nrOfLoops * space), _baseButtonWidth - (_baseButtonWidth / 3), _baseButtonHeight / 2), cityEventName, "npcCenterSmall")){
					
				}
				
				nrOfLoops++;
			}
			
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
				_mobileChecking_calendar = false;
			}
		}
		
		
		//taxi
		if (_mobileChecking_services && _mobileChecking_taxi && !_movileCheckingTaxiRegions) {
			// Region list: one button per region flag, labelled text 314 + i; picking sets that
			// region and hides the list.
			for (int i = 0; i < _mobileChecking_taxi_placesRegions.Length; i++) {
				_InGameIcon_Show(_eGameMenuIcon.confirmButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[314 + i])) {	//destiny
					_mobileChecking_taxi_placesRegions[i] = true;
					_movileCheckingTaxiRegions = true;
				}
				nrOfLoops++;
			}
			
			
			nrOfLoops++;
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
				// Back from the region list resets the whole taxi state through
				// _GuiMobilePhone_Close, leaving services open.
				_GuiMobilePhone_Close();
			}
		}
		
		// Region 0 destinations; each click stores a destiny and moves to the confirmation step,
		// which hides this list.
		if (_mobileChecking_services && _mobileChecking_taxi && _mobileChecking_taxi_placesRegions[0] && !_mobileTaxiConfirmation) {
			_InGameIcon_Show(_eGameMenuIcon.confirmButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[321])) {	//destiny - home
				_mobileTaxiDestiny = _eCityDestinys.home;
				_mobileTaxiConfirmation = true; 
			}
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.confirmButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[322])) {	//destiny - police station
				_mobileTaxiDestiny = _eCityDestinys.policeStation;
				_mobileTaxiConfirmation = true; 
			}
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.confirmButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[323])) {	//destiny - hospital
				_mobileTaxiDestiny = _eCityDestinys.hospital;
				_mobileTaxiConfirmation = true; 
			}
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.confirmButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[324])) {	//destiny - minimarket
				_mobileTaxiDestiny = _eCityDestinys.miniMarketCenter;
				_mobileTaxiConfirmation = true; 
			}
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.confirmButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[331])) {	//destiny - gasstation
				_mobileTaxiDestiny = _eCityDestinys.gasStationCenter;
				_mobileTaxiConfirmation = true; 
			}
			nrOfLoops++;
			
			nrOfLoops++;
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
				// Back from a region clears its flag and shows the region list again.
				_mobileChecking_taxi_placesRegions[0] = false;
				_movileCheckingTaxiRegions = false;
			}
		}
		
		// Region 1 has a single destination.
		if (_mobileChecking_services && _mobileChecking_taxi && _mobileChecking_taxi_placesRegions[1] && !_mobileTaxiConfirmation) {
			_InGameIcon_Show(_eGameMenuIcon.confirmButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[330])) {	//destiny - city factory
				_mobileTaxiDestiny = _eCityDestinys.cityFactory;
				_mobileTaxiConfirmation = true; 
			}
			
			nrOfLoops++;
			nrOfLoops++;
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
				_mobileChecking_taxi_placesRegions[1] = false;
				_movileCheckingTaxiRegions = false;
			}
		}
		
		// Region 2 also has a single destination.
		if (_mobileChecking_services && _mobileChecking_taxi && _mobileChecking_taxi_placesRegions[2] && !_mobileTaxiConfirmation) {
			_InGameIcon_Show(_eGameMenuIcon.confirmButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[327])) {	//destiny - mothers house
				_mobileTaxiDestiny = _eCityDestinys.mothersHouse;
				_mobileTaxiConfirmation = true; 
			}

			nrOfLoops++;
			nrOfLoops++;
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
				_mobileChecking_taxi_placesRegions[2] = false;
				_movileCheckingTaxiRegions = false;
			}
		}
		
		// Regions 3, 4 and 6 offer only the back button.
		if (_mobileChecking_services && _mobileChecking_taxi && _mobileChecking_taxi_placesRegions[3] && !_mobileTaxiConfirmation) {
			nrOfLoops++;
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
				_mobileChecking_taxi_placesRegions[3] = false;
				_movileCheckingTaxiRegions = false;
			}
		}
		
		if (_mobileChecking_services && _mobileChecking_taxi && _mobileChecking_taxi_placesRegions[4] && !_mobileTaxiConfirmation) {
			nrOfLoops++;
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
				_mobileChecking_taxi_placesRegions[4] = false;
				_movileCheckingTaxiRegions = false;
			}
		}
		
		// Region 5 has two destinations.
		if (_mobileChecking_services && _mobileChecking_taxi && _mobileChecking_taxi_placesRegions[5] && !_mobileTaxiConfirmation) {
			_InGameIcon_Show(_eGameMenuIcon.confirmButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[332])) {	//destiny - outlet
				_mobileTaxiDestiny = _eCityDestinys.suburbanCenter;
				_mobileTaxiConfirmation = true; 
			}
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.confirmButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[331])) {	//destiny - gas station
				_mobileTaxiDestiny = _eCityDestinys.gasStationNorthwest;
				_mobileTaxiConfirmation = true; 
			}
			
			nrOfLoops++;
			nrOfLoops++;
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
				_mobileChecking_taxi_placesRegions[5] = false;
				_movileCheckingTaxiRegions = false;
			}
		}
		
		if (_mobileChecking_services && _mobileChecking_taxi && _mobileChecking_taxi_placesRegions[6] && !_mobileTaxiConfirmation) {
			nrOfLoops++;
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
				_mobileChecking_taxi_placesRegions[6] = false;
				_movileCheckingTaxiRegions = false;
			}
		}
		
		
		// Confirmation: the taxi cost, then a confirm button that boards the taxi. Back clears the
		// destiny and confirmation, so the same region's list returns because its flag is still
		// set.
		if (_mobileChecking_services && _mobileChecking_taxi && _mobileTaxiConfirmation && _mobileTaxiDestiny != _eCityDestinys.none) {
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[101] + ": $" + GameManager.Instance._getTaxiCosts.ToString("f2"), "npc");
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.confirmButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[10])) {	//confirm
				GameManager.Instance._Player_Taxi_BoardIn(_mobileTaxiDestiny);
			}
			nrOfLoops++;
			
			nrOfLoops++;
			_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
			if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
				_mobileTaxiDestiny = _eCityDestinys.none;
				_mobileTaxiConfirmation = false;
			}
		}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Resets only the taxi sub-state: the page flag, all seven region flags, the region-list flag,
	/// confirmation and destiny. Contacts, services and calendar flags are left as they are.
	/// </summary>
	public void _GuiMobilePhone_Close() {
		_mobileChecking_taxi = false;
		for (int i = 0; i < _mobileChecking_taxi_placesRegions.Length; i++) {
			_mobileChecking_taxi_placesRegions[i] = false;	
		}
		_movileCheckingTaxiRegions = false;
		_mobileTaxiConfirmation = false;
		_mobileTaxiDestiny = _eCityDestinys.none;
	}
	
	
	
	
	/// <summary>
	/// Radio dispatch menu: police, ambulance and tow requests plus a tow for the player's own
	/// vehicle; hidden while calling on the radio or while a mission awaits acceptance.
	/// </summary>
	void _GuiRadioDispatch() {
		if (!GameManager.Instance._playerIsUsingRadioDispatch) {
			return;
		}
		if (GameManager.Instance._playerIsCallingOnRadio) {
			return;
		}
		if (MissionManager.Instance._missionWaitingAcceptance) {
			return;
		}
		
		_inGameHudOpen = true;
		
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), TextsManager._textsList[181]);
		
		nrOfLoops++;
		
		//actions
		_InGameIcon_Show(_eGameMenuIcon.callPolice, _baseIconStartX, y + (nrOfLoops * buttonHeight));
		// Each request button only forwards to GameManager; the panel stays open until the back
		// button closes the radio.
		if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[178])) {	//police
			GameManager.Instance._Player_Emergency_TryCallPolice();
		}
		nrOfLoops++;
		
		_InGameIcon_Show(_eGameMenuIcon.callAmbulance, _baseIconStartX, y + (nrOfLoops * buttonHeight));
		if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[179])) {	//ambulance
			GameManager.Instance._Player_Emergency_TryCallAmbulance();
		}
		nrOfLoops++;
		
		_InGameIcon_Show(_eGameMenuIcon.callTow, _baseIconStartX, y + (nrOfLoops * buttonHeight));
		if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[184])) {	//tow
			GameManager.Instance._Player_Emergency_TryCallTow();
		}
		nrOfLoops++;
		
		//call tow
		_InGameIcon_Show(_eGameMenuIcon.callTow, _baseIconStartX, y + (nrOfLoops * buttonHeight));
		// Same own-vehicle tow as the phone's services menu, with the cost in the label.
		if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[355] + " ($ " + GameManager.Instance._fixVehicleTowCost.ToString() + ")")) {	//call tow for own vehicle
			GameManager.Instance._Player_Emergency_CallTow_FixOwnVehicle();
		}
		nrOfLoops++;
		
		
		nrOfLoops++;
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[11])) {	//back
			GameManager.Instance._Player_CloseDispatchRadio();
		}
		
		GUI.EndGroup();
	}
	
	
	

	void _Hud_DoorInteraction() {
		_GuiDoorInteraction();	
	}
	
	/// <summary>
	/// Door menu with open, knock and kick; hidden while a mission awaits acceptance and while the
	/// chosen door action runs.
	/// </summary>
	void _GuiDoorInteraction() {

		if (MissionManager.Instance._missionWaitingAcceptance) {
			return;
		}
		
		if (!GameManager.Instance._playerIsCheckingDoor) {
			return;
		}
		
		if (GameManager.Instance._playerIsInteractingWithDoor) {
			return;
		}
		
		_inGameHudOpen = true;
		
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), string.Empty);
		
		_InGameIcon_Show(_eGameMenuIcon.door, _baseIconStartX, y + (nrOfLoops * buttonHeight));
		if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[207])) {	//interact open
			GameManager.Instance._Player_InteractWithDoor_Open();
		} 
		nrOfLoops++;
		
		_InGameIcon_Show(_eGameMenuIcon.npcChat_talking, _baseIconStartX, y + (nrOfLoops * buttonHeight));
		if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[208])) {	//knock the door
			GameManager.Instance._Player_InteractWithDoor_KnockDoor();
		} 
		nrOfLoops++;
		
		_InGameIcon_Show(_eGameMenuIcon.kickDoor, _baseIconStartX, y + (nrOfLoops * buttonHeight));
		if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[209])) {	//kick the door
			GameManager.Instance._Player_InteractWithDoor_KickDoor();
		} 
		nrOfLoops++;
		
		
		
		nrOfLoops++;
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[43])) {	//leave the door
			GameManager.Instance._Player_InteractWithDoor_Stop();
		}
		
		GUI.EndGroup();
	}
	
	
	
	
	
	
	void _Hud_VehicleBuying() {
		_GuiVehicleBuying();	
	}
	
	/// <summary>
	/// Vehicle shop panel: details of the vehicle being inspected, five colour buttons and a buy
	/// button; hidden while a mission awaits acceptance and once a vehicle is bought.
	/// </summary>
	void _GuiVehicleBuying() {

		if (MissionManager.Instance._missionWaitingAcceptance) {
			return;
		}
		
		if (!GameManager.Instance._playerIsCheckingVehicleToBuy) {
			return;
		}
		
		if (GameManager.Instance._playerBoughtVehicle) {
			return;
		}
		
		_inGameHudOpen = true;
		
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float buttonHeight2 = (_baseButtonHeight + _baseSpacesBetweenButtons) / 2;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), string.Empty);
		
		// With no vehicle set, only the back button is drawn.
		if (GameManager.Instance._vehicleToBuyInteraction != null) {
			VehicleData newData = new VehicleData();
			// A vehicle with a police type reads emergency data; any other reads civilian data.
			if (GameManager.Instance._vehicleToBuyInteraction._policeType != _eVehiclePoliceType.none) {
				newData = GameManager.Instance._Vehicle_GetEmergencyData(GameManager.Instance._vehicleToBuyInteraction._policeType);
			} else {
				newData = GameManager.Instance._Vehicle_GetCivilianData(GameManager.Instance._vehicleToBuyInteraction._civilianType);
			}
			
			//details
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight2), _baseButtonWidth, _baseButtonHeight), "Max " + TextsManager._textsList[228] + ": " + newData._vehicleName);
			nrOfLoops++;
			
			// Same speed unit conversion as the gauge: option 0 divides by 1.6.
			float speed = newData._maxSpeed;
			if (SystemManager.Instance._optSpeedMeasure == 0) {
				speed /= 1.6f;
			}
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight2), _baseButtonWidth, _baseButtonHeight), "Max " + TextsManager._textsList[225] + ": " + speed.ToString() + " " + SystemManager.Instance._speedMeasure);
			nrOfLoops++;
			
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight2), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[310] + ": " + newData._horsePower.ToString());
			nrOfLoops++;
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight2), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[226] + ": " + newData._damageResistance.ToString());
			nrOfLoops++;
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight2), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[311] + ": " + newData._fuelDecrease.ToString());
			nrOfLoops++;
			
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight2), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[101] + ": $" + newData._costToBuy.ToString());
			nrOfLoops++;
			
			// The row count is reset to 4 at full spacing so the colour buttons sit at 30 + 4 * 55
			// = 250, below the six detail rows.
			nrOfLoops = 0f;
			nrOfLoops++;
			nrOfLoops++;
			nrOfLoops++;
			nrOfLoops++;
			
			int nrOfColors = 5;
			for (int i = 0; i < nrOfColors; i++) {
				// The cast binds before the addition, so button i selects colour value i + 1:
				// button "1" picks value 1. The car's colour changes right away and the pick is
				// kept for the buy button.
				if(GUI.Button(new Rect(_vehicleSell_startX + (i * (_vehicleSell_size + _vehicleSell_space)), y + (nrOfLoops * buttonHeight), _vehicleSell_size, _vehicleSell_size), (i+1).ToString())){
					_vehicleColorSelected = (_eColors)i+1;
					GameManager.Instance._vehicleToBuyInteraction._ChangeColor((_eColors)i+1);
				}
			}
			nrOfLoops++;
			
			nrOfLoops++;
			
			_InGameIcon_Show(_eGameMenuIcon.confirmButton, _baseIconStartX, y + (nrOfLoops * buttonHeight));
			// Buy sits at row 6 (30 + 6 * 55 = 360) and passes the civilian type and the selected
			// colour.
			if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[188])) {	//buy
				GameManager.Instance._Player_VehicleStore_BuyCivilian(GameManager.Instance._vehicleToBuyInteraction._civilianType, _vehicleColorSelected);
			}
			nrOfLoops++;
		}
		
		nrOfLoops++;
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[43])) {	//end
			GameManager.Instance._Player_VehicleStore_Close();
		}
		
		GUI.EndGroup();
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	//warrant
	void _GuiWarrant() {
		// Warrant status line at (10, 400), drawn in play except while reading the duty report.
		if (GameManager.Instance._dutyCheckingReport) {	//checking report at the station
			return;
		}
		
		float windowWidth = 350f;
		float windowHeight = 150f;		
		float startX = 10;
		float startY = 400f;
		
		GUI.BeginGroup(new Rect(startX, startY, windowWidth, windowHeight));
		
		
		//requesting
		if (GameManager.Instance._warrantCurrentTimeToMakeAvailable > 0f) {
			// While the request countdown is positive it shows text 186 with the remaining time;
			// otherwise, while the active timer runs, text 187 with that timer; otherwise the
			// group stays empty.
			GUI.Label(new Rect(0f, 0f, windowWidth, windowHeight), TextsManager._textsList[186] + ": " + GameManager.Instance._warrantCurrentTimeToMakeAvailable.ToString("f2"));
		} else if (GameManager.Instance._warrantCurrentActiveTimer > 0f) {
			GUI.Label(new Rect(0f, 0f, windowWidth, windowHeight), TextsManager._textsList[187] + " (" + GameManager.Instance._warrantCurrentActiveTimer.ToString("f2") + ")");
		}
		
		GUI.EndGroup();
	}
	
	
	
	
	
	
	
	
	
	
	
	//graphics
	void _GuiOptionsGraphics() {
		// Options window for the paused state, opened from the pause menu; each row is a caption
		// and a button showing the current value that cycles or toggles it.
		if (GameManager.Instance._gameState != _eGameState.paused) {
			return;	
		}
		
		if (!_graphicWindownOpen) {
			return;	
		}
		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _blackTransparentTexture, ScaleMode.StretchToFill);
		
		float windowWidth = 600;
		float windowHeight = 700;		
		float buttonY = 100;		
		float buttonWidth = 300;		
		float buttonHeight = 40;
		float nrOfLoops = 0;
		float yStart = 30;
		float yDif = 50;
		float xPos = 40;
		
		// The window top is fixed at y = 100 rather than centred; rows step by 50 from y = 30.
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, buttonY, windowWidth, windowHeight));
		GUI.Box(new Rect(0f, 0f, windowWidth, windowHeight), string.Empty);
		
		string textToChange = "ON";
		// One ON/OFF row per entry of _optCameraFXs, captioned by text 52 + i; a stored 0 means
		// off.
		for (int i = 0; i < SystemManager.Instance._optCameraFXs.Length; i++) {
			if (SystemManager.Instance._optCameraFXs[i] == 0) {	//off
				textToChange = "OFF";
			} else {
				textToChange = "ON";
			}
			GUI.Label(new Rect(xPos, yStart + (nrOfLoops * yDif), buttonWidth, buttonHeight), TextsManager._textsList[52 + i]);
			if (GUI.Button(new Rect(50 + buttonWidth, yStart + (nrOfLoops * yDif), 200, buttonHeight), textToChange)) {	//change camera fx
				_Graphics_ChangeCameraFX(i);
			}
			nrOfLoops++;
		}
		
		// Nature distance 0, 1 and other values show low, middle and high.
		if (SystemManager.Instance._optNatureDistance == 0) {
			textToChange = TextsManager._textsList[13];	//low
		} else if (SystemManager.Instance._optNatureDistance == 1) {
			textToChange = TextsManager._textsList[14];	//middle
		} else {
			textToChange = TextsManager._textsList[15];	//hight
		}
		GUI.Label(new Rect(xPos, yStart + (nrOfLoops * yDif), buttonWidth, buttonHeight), TextsManager._textsList[48]);
		if (GUI.Button(new Rect(50 + buttonWidth, yStart + (nrOfLoops * yDif), 200, buttonHeight), textToChange)) {	//change nature distance
			_Graphics_ChangeNature();
		}
		nrOfLoops++;
		
		
		// Quality levels 0 to 2 map to low, middle and high; any higher level shows very high.
		if (QualitySettings.GetQualityLevel() == 0) {
			textToChange = TextsManager._textsList[13];	//low
		} else if (QualitySettings.GetQualityLevel() == 1) {
			textToChange = TextsManager._textsList[14];	//middle
		} else if (QualitySettings.GetQualityLevel() == 2) {
			textToChange = TextsManager._textsList[15];	//hight
		} else {
			textToChange = TextsManager._textsList[16];	//Very hight
		}
		GUI.Label(new Rect(xPos, yStart + (nrOfLoops * yDif), buttonWidth, buttonHeight), TextsManager._textsList[49]);
		if (GUI.Button(new Rect(50 + buttonWidth, yStart + (nrOfLoops * yDif), 200, buttonHeight), textToChange)) {	//change quality
			_Graphics_ChangeQuality();
		}
		nrOfLoops++;
		
		if (SystemManager.Instance._optFullScreen == 0) {
			textToChange = "OFF";	
		} else {
			textToChange = "ON";
		}
		GUI.Label(new Rect(xPos, yStart + (nrOfLoops * yDif), buttonWidth, buttonHeight), TextsManager._textsList[50]);
		if (GUI.Button(new Rect(50 + buttonWidth, yStart + (nrOfLoops * yDif), 200, buttonHeight), textToChange)) {	//change fullscreen
			_Graphics_FullScreenToogle();
		}
		nrOfLoops++;
		
		if (SystemManager.Instance._optMusic == 0) {
			textToChange = "OFF";	
		} else {
			textToChange = "ON";
		}
		GUI.Label(new Rect(xPos, yStart + (nrOfLoops * yDif), buttonWidth, buttonHeight), TextsManager._textsList[380]);
		if (GUI.Button(new Rect(50 + buttonWidth, yStart + (nrOfLoops * yDif), 200, buttonHeight), textToChange)) {	//change music
			_Graphics_Music_Toogle();
		}
		nrOfLoops++;
		
		if (SystemManager.Instance._optSound == 0) {
			textToChange = "OFF";	
		} else {
			textToChange = "ON";
		}
		GUI.Label(new Rect(xPos, yStart + (nrOfLoops * yDif), buttonWidth, buttonHeight), TextsManager._textsList[381]);
		if (GUI.Button(new Rect(50 + buttonWidth, yStart + (nrOfLoops * yDif), 200, buttonHeight), textToChange)) {	//change sound
			_Graphics_Sound_Toogle();
		}
		nrOfLoops++;
		
		GUI.Label(new Rect(xPos, yStart + (nrOfLoops * yDif), buttonWidth, buttonHeight), TextsManager._textsList[225]);
		if (GUI.Button(new Rect(50 + buttonWidth, yStart + (nrOfLoops * yDif), 200, buttonHeight), SystemManager.Instance._speedMeasure)) {	//change speed measure
			_Graphics_SpeedMeasure_Toogle();
		}
		nrOfLoops++;
		
		if (SystemManager.Instance._optBlood == 0) {
			textToChange = "OFF";	
		} else {
			textToChange = "ON";
		}
		GUI.Label(new Rect(xPos, yStart + (nrOfLoops * yDif), buttonWidth, buttonHeight), TextsManager._textsList[367]);
		if (GUI.Button(new Rect(50 + buttonWidth, yStart + (nrOfLoops * yDif), 200, buttonHeight), textToChange)) {	//change blood
			_Graphics_Blood_Toogle();
		}
		nrOfLoops++;
		
		//ok
		nrOfLoops++;
		// The Return key also closes the window; Input.GetKeyDown stays true for the whole frame,
		// so any OnGUI event in that frame closes it.
		if (GUI.Button(new Rect((windowWidth/2)-(buttonWidth/2), yStart + (nrOfLoops * yDif), buttonWidth, buttonHeight), TextsManager._textsList[10]) || Input.GetKeyDown(KeyCode.Return)) {	//ok
			_graphicWindownOpen = false;
		}
		nrOfLoops++;
		
		GUI.EndGroup();
	}
	

	//change graphics
	void _Graphics_ChangeCameraFX(int nrGraphic) {
		// Forwards the entry index to SystemManager, which owns the option value.
		SystemManager.Instance._Graphics_Fx_Toogle(nrGraphic);
	}
	void _Graphics_ChangeNature() {
		// Cycles 0 to 1 to 2; any other value goes to 0.
		if (SystemManager.Instance._optNatureDistance == 0) {
			SystemManager.Instance._SetNatureDistance(1);
		} else if (SystemManager.Instance._optNatureDistance == 1) {
			SystemManager.Instance._SetNatureDistance(2);
		} else {
			SystemManager.Instance._SetNatureDistance(0);
		}
	}
	void _Graphics_ChangeQuality() {
		// Cycles quality 0, 1, 2, 3; any level of 3 or above wraps to 0.
		if (QualitySettings.GetQualityLevel() == 0) {
			SystemManager.Instance._SetQualityLevel(1);
		} else if (QualitySettings.GetQualityLevel() == 1) {
			SystemManager.Instance._SetQualityLevel(2);
		} else if (QualitySettings.GetQualityLevel() == 2) {
			SystemManager.Instance._SetQualityLevel(3);
		} else {
			SystemManager.Instance._SetQualityLevel(0);
		}
	}
	void _Graphics_FullScreenToogle() {
		SystemManager.Instance._Graphics_FullScreen_Toogle();
	}
	void _Graphics_Music_Toogle() {
		SystemManager.Instance._Music_Toogle();
	}
	void _Graphics_Sound_Toogle() {
		SystemManager.Instance._SoundFx_Toogle();
	}
	void _Graphics_SpeedMeasure_Toogle() {
		SystemManager.Instance._SpeedMeasure_Toogle();
	}
	void _Graphics_Blood_Toogle() {
		SystemManager.Instance._Blood_Toogle();
	}
	
	
	
	
	
	
	
	
	
	//costumise player vehicle
	void _GuiCustomiseVehicle() {
		// Customisation menu at the top-left (10, 10), shown while the player customises the
		// police vehicle.
		if (!GameManager.Instance._playerWillCustomizeVehicle) {
			return;
		}
		
		float windowWidth = _baseMenuWidth;
		float windowHeight = _baseMenuHeight;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		_inGameHudOpen = true;
		
		GUI.BeginGroup(new Rect(10, 10, windowWidth, windowHeight));
		
		GUI.Box(new Rect(0f, 0f, windowWidth, windowHeight), TextsManager._textsList[233]);
		
		nrOfLoops = 0f;
		nrOfLoops++;
		
		
		if (_policeCustom_waitTimer > 0f) {
			GUI.Label(new Rect(_baseIconStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[0] + "...");
			// OnGUI runs several times per frame, so the timer only counts down on the Repaint
			// event, subtracting deltaTime once per frame; 3 seconds last about 3 seconds.
			if (Event.current.type == EventType.Repaint) { _policeCustom_waitTimer -= Time.deltaTime; }//once a frame
			nrOfLoops++;
		} else {
			// Main menu: each option shows its current value one-based (stored value + 1) and asks
			// GameManager to step it.
			if (_policeCustom_menu == 0) {	//main
				//wheel
				_InGameIcon_Show(_eGameMenuIcon.wheel, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[235] + ": " + (GameManager.Instance._getUserData_Vehicle_policeWheelId+1).ToString())) {	//change
					GameManager.Instance._Player_CustomizeVehicle_ChangeWheel(false);
				} 
				nrOfLoops++;
				
				//lightbars
				_InGameIcon_Show(_eGameMenuIcon.siren, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[236] + ": " + (GameManager.Instance._getUserData_Vehicle_policeLightbarsType+1).ToString())) {	//change
					GameManager.Instance._Player_CustomizeVehicle_ChangeLightbars(false);
				} 
				nrOfLoops++;
				
				//text
				_InGameIcon_Show(_eGameMenuIcon.spray, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[390] + ": " + (GameManager.Instance._getUserData_Vehicle_policeTextureColor+1).ToString())) {	//change
					GameManager.Instance._Player_CustomizeVehicle_ChangeVisualStyle(false);
				} 
				nrOfLoops++;
				
				//mainLights
				string txt = string.Empty;
				// Light colour 0, 1 and 2 map to _npcDetails 31, 36 and 32; another value leaves
				// txt unchanged.
				if (GameManager.Instance._getUserData_Vehicle_policeMainLightsColor == 0) {
					txt = TextsManager._npcDetails[31];
				} else if (GameManager.Instance._getUserData_Vehicle_policeMainLightsColor == 1) {
					txt = TextsManager._npcDetails[36];
				} else if (GameManager.Instance._getUserData_Vehicle_policeMainLightsColor == 2) {
					txt = TextsManager._npcDetails[32];
				}
				
				_InGameIcon_Show(_eGameMenuIcon.siren, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[333] + " 1: " + txt)) {	//change
					GameManager.Instance._Player_CustomizeVehicle_ChangeSirenMainLightColor(false);
				} 
				nrOfLoops++;
				
				//secondaryLights
				if (GameManager.Instance._getUserData_Vehicle_policeSecondaryLightsColor == 0) {
					txt = TextsManager._npcDetails[31];
				} else if (GameManager.Instance._getUserData_Vehicle_policeSecondaryLightsColor == 1) {
					txt = TextsManager._npcDetails[36];
				} else if (GameManager.Instance._getUserData_Vehicle_policeSecondaryLightsColor == 2) {
					txt = TextsManager._npcDetails[32];
				}
				
				// txt is reused from the main-lights step, so a secondary value outside 0 to 2
				// shows the main lights' colour name.
				_InGameIcon_Show(_eGameMenuIcon.siren, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[333] + " 2: " + txt)) {	//change
					GameManager.Instance._Player_CustomizeVehicle_ChangeSirenSecondaryLightColor(false);
				} 
				nrOfLoops++;
				
				
				//chang base style / model
				_InGameIcon_Show(_eGameMenuIcon.callPolice, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[387])) {	//change base style - model
					// Opens the model list; the main menu returns through that list's back button.
					_policeCustom_menu = 1;
				} 
				nrOfLoops++;
				
				
				
				
				nrOfLoops++;
				
				//close
				_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
				if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[12])) {	//ok
					GameManager.Instance._Player_CustomizeVehicleEnd();
				}
			} else if (_policeCustom_menu == 1) {	//change vehicle style
				
				_InGameIcon_Show(_eGameMenuIcon.callPolice, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[387] + " 1")) {	//change base style - model
					_CustomiseVehicle_ChangePoliceCar(_eVehiclePoliceType.police0_crowBased);
				} 
				nrOfLoops++;
				
				_InGameIcon_Show(_eGameMenuIcon.callPolice, _baseIconStartX, y + (nrOfLoops * buttonHeight));
				if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[387] + " 2")) {	//change base style - model
					_CustomiseVehicle_ChangePoliceCar(_eVehiclePoliceType.police1_chargerBased);
				} 
				nrOfLoops++;
				
				// Models 3 and 4 need their unlock options equal to 1; otherwise a button with
				// text 391 shows and does nothing when clicked.
				if (SystemManager.Instance._optSecretItem1 == 1) {
					_InGameIcon_Show(_eGameMenuIcon.callPolice, _baseIconStartX, y + (nrOfLoops * buttonHeight));
					if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[387] + " 3")) {	//change base style - model
						_CustomiseVehicle_ChangePoliceCar(_eVehiclePoliceType.police2_suv);
					} 
					nrOfLoops++;
				} else {
					_InGameIcon_Show(_eGameMenuIcon.callPolice, _baseIconStartX, y + (nrOfLoops * buttonHeight));
					if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[391] + " 3")) {	//locked model
					} 
					nrOfLoops++;
				}
				
				if (SystemManager.Instance._optSecretItem2 == 1) {
					_InGameIcon_Show(_eGameMenuIcon.callPolice, _baseIconStartX, y + (nrOfLoops * buttonHeight));
					if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[387] + " 4")) {	//change base style - model
						_CustomiseVehicle_ChangePoliceCar(_eVehiclePoliceType.police3_unmarked);
					} 
					nrOfLoops++;
				} else {
					_InGameIcon_Show(_eGameMenuIcon.callPolice, _baseIconStartX, y + (nrOfLoops * buttonHeight));
					if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[391] + " 4")) {	//locked model
					} 
					nrOfLoops++;
				}
				
				
				nrOfLoops++;
				_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
				if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth, _baseButtonHeight), TextsManager._textsList[12])) {	//ok
					// Back returns to the main customisation menu.
					_policeCustom_menu = 0;
				}
			}
		}
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Logs, then refuses with a "cannot do this right now" message while either back seat of
	/// _vehicleInUse is occupied; otherwise asks GameManager to create the chosen model and starts
	/// the 3-second wait view.
	/// </summary>
	void _CustomiseVehicle_ChangePoliceCar(_eVehiclePoliceType model) {
		SystemManager._SaveLog(name, "Changing police model vehicle...");
		if (GameManager.Instance._vehicleInUse._npcAtBackLeftInVehicle != null || GameManager.Instance._vehicleInUse._npcAtBackRightInVehicle != null) {	//has npcs in the back
			GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.cannotDoThisRightNow);
			return;
		}
		
		GameManager.Instance._Game_CreatePoliceVehicleInstance(model, false, true);
		_policeCustom_waitTimer = 3f;
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Legend overlay for the big map: a caption, one icon-and-name row per entry of
	/// _mapPlacesAvailable, and the current region's name centred at the top.
	/// </summary>
	void _GuiMainMap() {
		if (!GameManager.Instance._mapBig_playerChecking) {
			return;
		}
		
		
		float spaceIconsToShow = 25;
		float difIconToShow = 30;
		GUI.Label(new Rect(10, 20, 600, 40), TextsManager._textsList[339], "npc");
		
		// Rows are 30 pixels apart from y = 60; _mapIdForTexts is read at the same index, so it
		// needs at least as many entries.
		for (int i = 0; i < MapSystem.Instance._mapPlacesAvailable.Length; i++) {
			Texture2D placeAvailable = MapSystem.Instance._mapPlacesAvailable[i];
			int placeTextId = MapSystem.Instance._mapIdForTexts[i];
			GUI.DrawTexture(new Rect(10, 60 + (i*difIconToShow), spaceIconsToShow, spaceIconsToShow), placeAvailable);
			GUI.Label(new Rect(30+spaceIconsToShow, 60 + (i*difIconToShow), 600, 30), TextsManager._textsList[placeTextId], "npc");
		}
		
		GUI.Label(new Rect(10, 0, Screen.width - 20, 30), TextsManager._textsList[MapSystem.Instance._mapRegionTextId], "npcCenterBig");
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Confirm window for a house object; the title depends on its type (sofa 360, TV 356, shower
	/// 357) and stays empty for other types.
	/// </summary>
	void _GuiHouseInteraction() {
		if (GameManager.Instance._houseInteractingObj == null) {
			return;
		}
		
		_inGameHudOpen = true;
		
		float windowWidth = _baseMenuWidth + 80;
		float windowHeight = _baseMenuHeight + 100;		
		float nrOfLoops;
		float buttonHeight = _baseButtonHeight + _baseSpacesBetweenButtons;
		float y = 30f;
		
		nrOfLoops = 0f;
		
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, Screen.height/2 - windowHeight/2, windowWidth, windowHeight));
		
		
		string txt = string.Empty;
		if (GameManager.Instance._houseInteractingObj._houseObjType == _eHouseObjs.sofas) {
			txt = TextsManager._textsList[360];
		} else if (GameManager.Instance._houseInteractingObj._houseObjType == _eHouseObjs.tv) {
			txt = TextsManager._textsList[356];
		} else if (GameManager.Instance._houseInteractingObj._houseObjType == _eHouseObjs.shower) {
			txt = TextsManager._textsList[357];
		}
		
		GUI.Box(new Rect(0, 0, windowWidth, windowHeight), txt);
		
		nrOfLoops++;
		
		_InGameIcon_Show(_eGameMenuIcon.buttonPlay, _baseIconStartX, y + (nrOfLoops * buttonHeight));
		if (GUI.Button(new Rect(_baseButtonStartX, y + (nrOfLoops * buttonHeight), _baseButtonWidth2, _baseButtonHeight), TextsManager._textsList[10])) {	//ok
			// OK runs the object's interaction through GameManager; the panel stays until
			// GameManager clears _houseInteractingObj.
			GameManager.Instance._Player_HouseInteraction_EXECUTE();
		}
		nrOfLoops++;
		
		nrOfLoops++;
		_InGameIcon_Show(_eGameMenuIcon.backButton, _baseIconStartX, windowHeight-_baseButtonHeight-5);
		if (GUI.Button(new Rect(_baseButtonStartX, windowHeight-_baseButtonHeight-5, _baseButtonWidth2, _baseButtonHeight), TextsManager._textsList[11])) {	//close
			GameManager.Instance._Player_HouseInteraction_Close();				
		} 
		nrOfLoops++;
		
	
		GUI.EndGroup();
	}
	
	
	
	
	void _GuiCheckingReport() {
		// End-of-duty report, drawn in the changingDutyMode state outside the playing gate, until
		// GameManager starts waiting for the report to end.
		if (GameManager.Instance._gameState != _eGameState.changingDutyMode) {
			return;
		}
		if (!GameManager.Instance._dutyCheckingReport) {
			return;	
		}
		if (GameManager.Instance._dutyWaitingEndReport) {
			return;
		}
		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _blackTransparentTexture, ScaleMode.StretchToFill);
		float windowWidth = 400;
		float windowHeight = 620;		
		float buttonWidth = 380;	
		float buttonHeight = 40;
		float nrOfLoops = 0;
		float yDif = 28;
		float startY = 35;
		float labelY = 25;
		
		
		// The window is centred horizontally with its top fixed at y = 100.
		GUI.BeginGroup(new Rect(Screen.width/2 - windowWidth/2, 100f, windowWidth, windowHeight));
		GUI.Box(new Rect(0f, 0f, windowWidth, windowHeight), TextsManager._textsList[230]);
		
		// 18 rows: the caption text 400 + i on the left and the count right-aligned in the same
		// rect through npcRight. Rows sit at 35 + i * 28, so the last is at 511; _reportsTypes
		// needs at least 18 entries.
		for (int i = 0; i < 18; i++) {
			GUI.Label(new Rect(10, startY + (nrOfLoops*yDif), buttonWidth, labelY), TextsManager._textsList[400+i]);
			
			// Counts under 10 get a leading zero, e.g. 4 shows "04".
			string valueToAdd = MissionManager.Instance._reportDaily._reportsTypes[i].ToString();
			if (MissionManager.Instance._reportDaily._reportsTypes[i] < 10) {
				valueToAdd = "0" + valueToAdd;
			}
			GUI.Label(new Rect(10, startY + (nrOfLoops*yDif), buttonWidth, labelY), valueToAdd, "npcRight");

			nrOfLoops++;
		}
		
		// OK sits at 620 - 5 - 40 = 575 and tells GameManager to finish the report.
		if(GUI.Button(new Rect(10, windowHeight - 5 - buttonHeight, buttonWidth, buttonHeight), TextsManager._textsList[10])) {	//ok
			GameManager.Instance._Interact_SetOffDuty_EndReport();
		}
		
		GUI.EndGroup();
	}
}
