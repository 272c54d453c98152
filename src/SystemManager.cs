/*
 * Acts as a persistent singleton that owns the game's saved options, an in-game debug overlay, a
 * custom log list and helpers that spawn fade and text prefabs. Awake keeps the first instance
 * alive across scene loads and destroys any later copy. Start runs _Reset, which writes defaults
 * on first run, reads every option from PlayerPrefs into fields and applies them one second later
 * through Invoke. Each frame, Update polls the keyboard: a held 8+9 then Space flips the debug
 * lock, and unlocked function keys drive the overlay that OnGUI draws. Every _Set* method stores
 * its value and then rewrites all option keys and raises _OnGameOptionsChanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class SystemManager : MonoBehaviour
{
    /// <summary>
    /// Set only by the first Awake to run; any later copy destroys itself before reaching the
    /// assignment, so this keeps pointing at the surviving object.
    /// </summary>
    private static SystemManager instance;
    /// <summary>
    /// Stays null until an Awake has run; the static _SaveLog and _SaveLogFEATURE dereference it
    /// directly, so they need this object to exist already.
    /// </summary>
    public static SystemManager Instance
    {
        get
        {
            return instance;
        }
    }

    // ON: SYSTEM VARS
    private string debugTitle = "SystemManager";
    public string _version = "0.1.11a";
    /// <summary>
    /// Assigned to GUI.skin on every OnGUI call; the log panel asks it for the custom styles
    /// "logsTitle", "logsError" and "logs" by name.
    /// </summary>
    public GUISkin _gui1;

    // ON: DEBUG VARS
    public float _debugSystemTimerLock;
    /// <summary>
    /// Flipped by the overlay's invincibility button; nothing in this class reads it, so its effect
    /// lies with whatever code checks it.
    /// </summary>
    public bool _playerIsInvencible;
    public bool _showDebugLogs;
	/// <summary>
	/// When true, OnGUI returns before drawing either panel, but Update still handles keys, so F10
	/// can turn the HUD back on even while the debug system is locked.
	/// </summary>
	public bool _hideAllGuiHud;
    /// <summary>
    /// One static list shared by every log call; Awake creates it, entries go on the end, and the
    /// log panel draws from the end backwards so the newest appears first.
    /// </summary>
    public static List<_LogMsg> _logList;
    /// <summary>
    /// These four counts are refreshed only when _DebugToogle opens the overlay, so the panel shows
    /// a snapshot from that moment, not live values.
    /// </summary>
    private int _propsWithPhysics;
    private int _propsWithPhysicsOn;
    private int _lightsInScene;
    private int _lightsOnInScene;

    void Awake()
    {
        // A second copy, for example one placed in a scene that is loaded again, removes its whole
        // GameObject and skips the registration below.
        if (instance != null) {
            Destroy (this.gameObject);
            return;
        }
        instance = this;
        // Keeping the object alive across scene loads is what lets options, logs and the debug
        // lock carry over from one scene to the next.
        DontDestroyOnLoad (this.gameObject);
        // Only the surviving instance creates the list; afterwards it is emptied through
        // _ClearLogs and never replaced.
        _logList = new List<_LogMsg>();
    }

    void Start()
    {
        // Start runs after every Awake in the loaded scene, so by the time _Reset reaches
        // TextsManager.Instance and the AudioManager calls in the option setters, those objects
        // have had their Awake.
        _Reset();
    }

    void OnGUI()
    {
		if (_hideAllGuiHud) {
			return;
		}
		// GUI.skin has to be set inside each OnGUI call for the labels below to use this skin and
		// its custom styles.
		GUI.skin = _gui1;
        // The commands panel is drawn before the log panel; each returns at once unless
        // _showDebugLogs is on.
        _GuiDebugCommands();
        _GuiDebugLogs();
    }

    void Update()
    {
        // Console commands run first, so a lock change made this frame already applies to the
        // debug keys checked next.
        _Handle_ConsoleCommands();
        _Handle_DebugInputs();
    }

    public void _Reset()
    {
        // OPTIONS VARS - ON : fullscreen, resolution, natureDistance, graphics, music, volume, language
        // CHECK PLAYER PREFS
        if (PlayerPrefs.GetString(_prefs_firstPlaying) == _optionsSaveKey)
        {
            _SaveLog(debugTitle, "LOADING OPTIONS DATA...");
            _firstTimePlaying = false;
            _LoadGameOptions();
        }
        else
        {
            _SaveLog(debugTitle, "LOADING OPTIONS DATA for THE FIRST TIME...");
            _firstTimePlaying = true;
            // Saving before loading means every key the load reads exists; a missing key reads as
            // 0 from PlayerPrefs.GetInt and would replace defaults such as _optResolutionIndex =
            // 5.
            _SaveGameOptions();
            _LoadGameOptions();
        }
        // after load options
        if (_themeMusic != null)
        {
            // The theme starts only in these three scenes; Application.loadedLevelName is the
            // active scene's name.
            if (Application.loadedLevelName == "FirstLoads" || Application.loadedLevelName == "Intro" || Application.loadedLevelName == "MainMenu")
            {
                _themeMusic._PlayWith2secDelay();
            }
        }
        // Texts load right away with the language just read; _ApplyLoadGameOptions loads them
        // again a second later through _SetLanguage.
        TextsManager.Instance._LoadMainTexts(_optLanguage);
    }

    /// <summary>
    /// Handles the unlock gesture: hold 8 and 9 together for more than 3 seconds, then press Space.
    /// Nothing happens while GameManager.Instance is null, because the confirmation message needs
    /// it.
    /// </summary>
    void _Handle_ConsoleCommands()
    {
        if (GameManager.Instance == null) {
            return;
        }
        // lock/unlock system commands
        if (Input.GetKey(KeyCode.Alpha8) && Input.GetKey(KeyCode.Alpha9))
        {
            // Adds frame time while both digits are held; at a steady 60 fps the total passes 3
            // seconds after about 180 frames.
            _debugSystemTimerLock = _debugSystemTimerLock + Time.deltaTime;
            // Space is read with GetKey, not GetKeyDown, but the timer resets to 0 right after a
            // flip, so holding everything down flips the lock again only after another 3 seconds.
            if (_debugSystemTimerLock > 3f && Input.GetKey(KeyCode.Space))
            {
                // The on-screen notice is shown before the flip and carries no text saying which
                // way the lock went.
                GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.DEBUGMODECHANGED, string.Empty);
                _debugSystemIsLocked = !_debugSystemIsLocked;
                _debugSystemTimerLock = 0;
            }
        }
        else
        {
            // Letting go of either digit restarts the count, so the 3 seconds must be one unbroken
            // hold.
            _debugSystemTimerLock = 0;
        }
    }

    /// <summary>
    /// F4 and F10 are checked before the lock test, so they work while the debug system is locked;
    /// every key below needs _debugSystemIsLocked to be false.
    /// </summary>
    void _Handle_DebugInputs()
    {
		if (Input.GetKeyDown(KeyCode.F4) && FPSRate.Instance != null) {
			FPSRate.Instance._FPSShowToogle();
		}
		if (Input.GetKeyDown (KeyCode.F10)) {
			_hideAllGuiHud = !_hideAllGuiHud;
		}
        if (_debugSystemIsLocked) {
            return;
        }
		// open /close debug logs
        if (Input.GetKeyDown(KeyCode.F12))
        {
            // F12 opens or closes the overlay through _DebugToogle, which also refreshes the scene
            // counts and switches the mouse mode.
            _DebugToogle();
        }
        // clear logs
        if (_showDebugLogs && Input.GetKeyDown(KeyCode.F2))
        {
            // F2 clears the logs only while the log panel is on screen.
            _ClearLogs();
        }
        // lock/unlock mouse from window and camera control
        if (Input.GetKeyDown(KeyCode.F5))
        {
            InputsManager.Instance._ToogleMouseMode();
        }
		// change player clothes
		if (Input.GetKeyDown(KeyCode.F6) && PlayerController.Instance != null && GameManager.Instance != null)
		{
			// F6 needs both a PlayerController and a GameManager instance before it changes the
			// player's clothes.
			GameManager.Instance._Player_ChangeToNextCloth();
		}
		// change visual style of car
		if (Input.GetKeyDown(KeyCode.F7) && GameManager.Instance != null)
		{
			// F7, F8 and F9 act only while the player has a vehicle in use; the false argument is
			// passed on unchanged to the GameManager customisers.
			if (GameManager.Instance._vehicleInUse != null) {
				GameManager.Instance._Player_CustomizeVehicle_ChangeVisualStyle(false);
			}
		}
		// change lightbars from car
		if (Input.GetKeyDown(KeyCode.F8) && GameManager.Instance != null)
		{
			if (GameManager.Instance._vehicleInUse != null) {
				GameManager.Instance._Player_CustomizeVehicle_ChangeLightbars(false);
			}
		}
		// change wheels from car
		if (Input.GetKeyDown(KeyCode.F9) && GameManager.Instance != null)
		{
			if (GameManager.Instance._vehicleInUse != null) {
				GameManager.Instance._Player_CustomizeVehicle_ChangeWheel(false);
			}
		}
		// free cam toogle
        if (Input.GetKeyDown(KeyCode.F11) && CameraManager.Instance != null)
        {
			// When a GameManager exists and its state is anything but playing, F11 is refused. The
			// return leaves the whole method, so the Shift time shortcuts below are skipped on
			// that frame. With no GameManager the free camera toggles anyway.
			if (GameManager.Instance != null) {
				if (GameManager.Instance._gameState != _eGameState.playing) 
				{
					return;
				}
			}
            CameraManager.Instance._SetCam_ToogleFreeMode();
        }
        // set time at 21h
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.N) && TOD_Sky.Instance != null)
        {
            // LeftShift held while N goes down this frame moves the TOD_Sky cycle straight to hour
            // 21; the next block does the same with B and hour 8.
            TOD_Sky.Instance.Cycle.Hour = 21;
        }
        // set it at 8h
        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.B) && TOD_Sky.Instance != null)
        {
            TOD_Sky.Instance.Cycle.Hour = 8;
        }
    }

    /// <summary>
    /// Opening refreshes the prop, light and camera-speed values and shows the mouse. Closing locks
    /// the mouse again only in the in-game states listed below. Many overlay buttons call this
    /// before acting, so the panel closes before the action runs.
    /// </summary>
    public void _DebugToogle()
    {
        _showDebugLogs = !_showDebugLogs;
        if (_showDebugLogs)
        {
            _CheckPropsWithPhysics();
			_CheckLightsOnScene();
			_CheckCameraSpeed();
            InputsManager.Instance._ShowMouse();
        }
        else
        {
            if (GameManager.Instance != null)
            {
                // Any state missing from this list, such as a menu state, leaves the cursor free
                // after the overlay closes.
                if (GameManager.Instance._gameState == _eGameState.playing || GameManager.Instance._gameState == _eGameState.changingDutyMode || GameManager.Instance._gameState == _eGameState.changingScene || GameManager.Instance._gameState == _eGameState.cutScene || GameManager.Instance._gameState == _eGameState.sleeping ||
                    GameManager.Instance._gameState == _eGameState.starting
                )
                {
                    InputsManager.Instance._LockMouse();
                }
            }
        }
    }

    /// <summary>
    /// Draws an immediate-mode panel of four columns, each sW/4 = 256 px wide, inside one 1024-px
    /// group. Each row sits at padTop + jumpLine * padCompEach, and a button returns true only on
    /// the frame it is clicked, so each action runs once per click. Nothing is drawn while the logs
    /// are hidden, the system is locked or there is no GameManager.
    /// </summary>
    void _GuiDebugCommands()
    {
        if (!_showDebugLogs || _debugSystemIsLocked) {
            return;
        }
        
		if (GameManager.Instance == null) {
            return;
        }
        
		// The group width is fixed at 1024 px whatever Screen.width is; only the height follows
		// the screen.
		float sW = 1024f;
        float sH = (float)Screen.height - 20;
        float posX = 10f;
        float posY = 10f;
        float padLeft = 20f;
        float padTop = 30f;

        float panelW = (sW - 20);
        float panelH = 25;
        float jumpLine= 0f;
        float padCompEach = 18f;

        GUI.BeginGroup(new Rect(posX, posY, sW, sH));
        GUI.Box(new Rect(0, 0, sW / 4, sH), "COMMANDS - DEBUG");

        // generic Game commands
        GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "### DEBUGS ###");
        jumpLine++;
        jumpLine++;
        // Rows are spaced 18 px apart: the header sits at y = 30, and after two increments this
        // label sits at 30 + 2 * 18 = 66.
        GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Debug system = F12");
        jumpLine++;
        GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Clear logs = F2");
        jumpLine++;
		GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "FPS Toogle = F4");
        jumpLine++;
        GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Lock/Unlock Mouse = F5");
        jumpLine++;
		GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Player CLOTHES = F6");
        jumpLine++;
		GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Vehicle Visual = F7");
        jumpLine++;
		GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Vehicle Lightbars = F8");
        jumpLine++;
		GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Vehicle Wheels = F9");
        jumpLine++;
        jumpLine++;
		GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Hide / Show HUD/GUI = F10");
        jumpLine++;
        GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Fly Cam On/Off = F11");
        jumpLine++;
        GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Set Time 21h = LShift + N");
        jumpLine++;
        GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Set Time 8h = LShift + B");
        jumpLine++;

        // ON : generic info from scene/game
        // lists of all props on scene
        jumpLine++;
        GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "### SCENE INFO ###");
        jumpLine++;
        jumpLine++;
        GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Props with physics: " + _propsWithPhysics);
        jumpLine++;
        GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Non-Kinematic: " + _propsWithPhysicsOn);
        jumpLine++;
		GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Lights In Scene: " + _lightsInScene);
		jumpLine++;
		GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Lights-ON In Scene: " + _lightsOnInScene);
		jumpLine++;
		if (CityManager.Instance != null) {
			// The NPC and vehicle rows appear only when a CityManager exists, so without one the
			// player commands below move up two rows.
			GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "NPCs on scene: " + CityManager.Instance._npcsOnScene.Count + "/" + CityManager.Instance._npcsMaxPermittedOnScene);
			jumpLine++;
			GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Vehicles on scene: " + CityManager.Instance._vehiclesOnScene.Count + "/" + CityManager.Instance._vehiclesMaxPermittedOnScene);
			jumpLine++;
		}

        // player commands
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Give 1000 Score");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
        {
			if (GameManager.Instance != null) {
				GameManager.Instance._Player_ChangeScore (1000f);
			}
        }
        jumpLine++;
        jumpLine++;
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Give 50k Money");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
        {
			if (GameManager.Instance != null) {
				GameManager.Instance._Player_ChangeMoney (50000);
			}
        }
        jumpLine++;
		jumpLine++;
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Toogle DUTY Mode (may broke the game)");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
		{
			if (GameManager.Instance != null) {
				_DebugToogle();
				// The overlay is closed first, which may lock the mouse, and then duty mode is
				// toggled.
				GameManager.Instance._Player_ToogleDutyMode ();
			}
		}
		jumpLine++;
		jumpLine++;
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Receive 50 Damage");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
		{
			if (GameManager.Instance != null) {
				_DebugToogle();
				// The amount is passed as -50; how the sign is read is left to
				// _Player_Damage_Receive.
				GameManager.Instance._Player_Damage_Receive(-50);
			}
		}
		jumpLine++;
		jumpLine++;
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Replenish ammo");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
		{
			if (GameManager.Instance != null) {
				_DebugToogle();
				GameManager.Instance._Player_Ammo_Buy();
			}
		}
		jumpLine++;
		jumpLine++;
		// The label shows the flag as it is during this pass; after a click the new value shows on
		// the next repaint.
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Player invencible : " + (_playerIsInvencible ? "ON" : "OFF"));
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
		{
			_playerIsInvencible = !_playerIsInvencible;
		}
		jumpLine++;
		jumpLine++;

        // OFF: generic Game commands
        // ON: Missions COMMANDS
        jumpLine = 0;
        // Second column: jumpLine starts again at 0 and padLeft moves from 20 to 20 + 10 + 256 =
        // 286, just inside the box drawn at x = 266.
        padLeft = padLeft + 10 + (sW / 4);
        GUI.Box(new Rect(10 + (sW / 4), 0, sW / 4, sH), "MISSIONS");
        jumpLine++;
		if (MissionManager.Instance != null) {
			// Mission shortcuts are offered only while fewer than 3 missions are listed and the
			// player is on duty; otherwise the single fallback label is drawn.
			if (GameManager.Instance._Mission_GetList.Count < 3 && GameManager.Instance._dutyMode == _eDutyMode.onDuty) {
				// Labels are shifted 15 px down and buttons 10 px, so within each mission row a
				// label sits 5 px lower than its button.
				float xx = 15;
				float yy = 10;
				if (GameManager.Instance._warrantIsAvailable) {
					GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "Create Warrant (AVAILABLE)");
				}
				else {
					GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "Create Warrant (UNAVAILABLE)");
				}
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					// This button only ever sets the warrant flag to true; the label above reports
					// the current value.
					GameManager.Instance._warrantIsAvailable = true;
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Passive: Random");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_PrepareSceneForMissions();
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Passive: Tickets to Vehicles");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_StartPassive(_eMissionID.passiveTickets);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Passive: Breathalyzers");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_StartPassive(_eMissionID.passiveBreathalyzers);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Passive: Speed Check");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_StartPassive(_eMissionID.passiveSpeedCheck);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Passive: Road Check");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_StartPassive(_eMissionID.passiveRoadCheck);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Direct: Drunk");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_PrepareDirect(_eMissionID.directDrunk);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Direct: Thief");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_PrepareDirect(_eMissionID.directThief);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Direct: Vandalism");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_PrepareDirect(_eMissionID.directVandalism);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Direct: Assault");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_PrepareDirect(_eMissionID.directAssault);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Direct: Injured Person");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_PrepareDirect(_eMissionID.directInjuredPerson);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Direct: Accessory");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_PrepareDirect(_eMissionID.directAccessory);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Direct: Burglary");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_PrepareDirect(_eMissionID.directBurglary);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Direct: Robbery");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_PrepareDirect(_eMissionID.directRobbery);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Direct: Drug possession");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_PrepareDirect(_eMissionID.directDrugPossession);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Direct: Drug trafficking");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_PrepareDirect(_eMissionID.directDrugTrafficking);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Direct: Kidnapping");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_PrepareDirect(_eMissionID.directKidnapping);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "MISSION Direct: Murder");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_PrepareDirect(_eMissionID.directMurder);
				}
				jumpLine++;
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach) + xx, panelW, panelH), "DISABLE MARKER");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach) + yy, 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_DisableMarker();
				}
				jumpLine++;
			}
			else {
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "You must be ON DUTY");
			}

			// ON : cancel all missions
			if (GameManager.Instance._Mission_GetCurrent >= 0) {
				// The cancel and nearest-criminal buttons show whenever the current mission index
				// is 0 or more, whether or not the on-duty branch above ran.
				jumpLine++;
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "CANCEL ALL MISSIONs");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_CloseAllMissions(false);
				}
				jumpLine++;
				GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Get nearest CRIMINAL (bad boy)");
				if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
				{
					MissionManager.Instance._Mission_SetMarkerToNearestCriminal();
				}
				jumpLine++;
			}
		}
        // OFF : Missions COMMANDS

        // ON: DEBUG CHANGES FOR REAL TIME 
        jumpLine = 0;
        // Third column: padLeft becomes 286 + 10 + 256 = 552, inside the box at x = 20 + 512 =
        // 532; labelWide places the - and + buttons 170 px to the right of each label.
        padLeft = padLeft + 10 + (sW / 4);
		float labelWide = 170.0f;
		GUI.Box(new Rect(20 + ((sW / 4) * 2), 0, sW / 4, sH), "REAL TIME CHANGES");
        GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Camera Speed: ");
        // The text field allows at most 4 characters and keeps its text between frames in
        // _cameraSpeed, which _CheckCameraSpeed fills with the live speed when the overlay opens.
        _cameraSpeed = GUI.TextField(new Rect(padLeft + 120, padTop + (jumpLine * padCompEach), 60f, panelH), _cameraSpeed, 4);
        jumpLine++;
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 100f, 25f), "SET SPEED"))
        {
            if (CameraManager.Instance != null)
            {
                float speed;
                // Text that will not parse is ignored; for example "ab" leaves the free-camera
                // speed unchanged. float.TryParse follows the current culture's decimal separator.
                if (float.TryParse(_cameraSpeed, out speed)) { CameraManager.Instance._freeModeMoveSpeed = speed; }
            }
        }
        jumpLine++;
        jumpLine++;
        GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Shift turn speed: ");
        _shiftTurnSpeed = GUI.TextField(new Rect(padLeft + 120, padTop + (jumpLine * padCompEach), 60f, panelH), _shiftTurnSpeed, 4);
        jumpLine++;
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 100f, 25f), "SET SPEED"))
        {
            if (GameManager.Instance != null)
            {
                float speed;
                // Same pattern as the camera speed: only a value that parses is written to the
                // GameManager.
                if (float.TryParse(_shiftTurnSpeed, out speed)) { GameManager.Instance._dutyShiftSpeedPass = speed; }
            }
        }

        jumpLine++;
        jumpLine++;
        GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "### CITY BEHAVIORS ###");
        jumpLine++;
        jumpLine++;
        if (CityManager.Instance != null)
        {
			GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Max roaming NPCs: " + CityManager.Instance._npcsMaxPermittedOnScene);
			if (GUI.Button(new Rect(padLeft + labelWide, padTop + (jumpLine * padCompEach), 25f, panelH), "-")) 
            {
                // The - and + buttons move the limit by one and clamp it: NPCs stay within 0 to
                // 60, roaming vehicles within 0 to 20.
                CityManager.Instance._npcsMaxPermittedOnScene--;
                if (CityManager.Instance._npcsMaxPermittedOnScene < 0)
                {
                    CityManager.Instance._npcsMaxPermittedOnScene = 0;
                }
			}
			if (GUI.Button(new Rect(padLeft + labelWide + 30, padTop + (jumpLine * padCompEach), 25f, panelH), "+")) 
			{
                CityManager.Instance._npcsMaxPermittedOnScene++;
                if (CityManager.Instance._npcsMaxPermittedOnScene > 60)
                {
                    CityManager.Instance._npcsMaxPermittedOnScene = 60;
                }
			}
			jumpLine++;
			GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Max roaming vehicles: " + CityManager.Instance._vehiclesMaxPermittedOnScene);
			if (GUI.Button(new Rect(padLeft + labelWide, padTop + (jumpLine * padCompEach), 25f, panelH), "-")) 
			{
                CityManager.Instance._vehiclesMaxPermittedOnScene--;
                if (CityManager.Instance._vehiclesMaxPermittedOnScene < 0)
                {
                    CityManager.Instance._vehiclesMaxPermittedOnScene = 0;
                }
			}
			if (GUI.Button(new Rect(padLeft + labelWide + 30, padTop + (jumpLine * padCompEach), 25f, panelH), "+")) 
			{
                CityManager.Instance._vehiclesMaxPermittedOnScene++;
                if (CityManager.Instance._vehiclesMaxPermittedOnScene > 20)
                {
                    CityManager.Instance._vehiclesMaxPermittedOnScene = 20;
                }
			}
			jumpLine++;
			GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), "Max parked vehicles: " + CityManager.Instance._parkedVehiclesMax);
			if (GUI.Button(new Rect(padLeft + labelWide, padTop + (jumpLine * padCompEach), 25f, panelH), "-")) 
			{
				// Parked vehicles change in steps of 10 and are clamped to 0..350; for example 345
				// + 10 becomes 350, and 5 - 10 becomes 0.
				CityManager.Instance._parkedVehiclesMax = CityManager.Instance._parkedVehiclesMax - 10;
                if (CityManager.Instance._parkedVehiclesMax < 0)
                {
                    CityManager.Instance._parkedVehiclesMax = 0;
                }
			}
			if (GUI.Button(new Rect(padLeft + labelWide + 30, padTop + (jumpLine * padCompEach), 25f, panelH), "+")) 
			{
				CityManager.Instance._parkedVehiclesMax = CityManager.Instance._parkedVehiclesMax + 10;
				if (CityManager.Instance._parkedVehiclesMax > 350)
				{
					CityManager.Instance._parkedVehiclesMax = 350;
				}
			}
            // Row spacing switches from 18 to 25 px while jumpLine keeps counting, so the next row
            // jumps down; for example row 10 moves from y = 210 to y = 280. The fourth column
            // keeps the 25 px spacing, but only when a CityManager exists; otherwise it stays at
            // 18 px.
            padCompEach = 25;
			// GameManager.Instance was checked at the top of the method, so it is used here
			// without another test.
			GUI.Label(new Rect(padLeft+30, padTop + (jumpLine * padCompEach), panelW, panelH), "_dayTimeRunning is " + GameManager.Instance._dayTimeRunning);
			jumpLine++;
			GUI.Label(new Rect(padLeft+30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force _dayTimeRunning ON");
			if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X")) 
			{
				GameManager.Instance._Game_SetTIMERUNNING(true);
			}
			jumpLine++;
			GUI.Label(new Rect(padLeft+30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force _dayTimeRunning OFF");
			if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X")) 
			{
				GameManager.Instance._Game_SetTIMERUNNING(false);
			}
			jumpLine++;
            jumpLine++;
            GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Recreate parked vehicles");
            if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
            {
                // All parked vehicles are destroyed first and then the scene is filled again, so
                // the new set follows the current _parkedVehiclesMax.
                CityManager.Instance._ParkedVehicles_DestroyAll();
                CityManager.Instance._ParkedVehicles_Populate();
            }
            jumpLine++;
            GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Fix current Vehicle");
			if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
			{
				if (GameManager.Instance._vehicleInUse != null) {
					// Both vehicle buttons pass 100; what that value means is decided by the
					// vehicle's _Damage_Set and _Fuel_Set.
					GameManager.Instance._vehicleInUse._Damage_Set(100);
				}
			}
            jumpLine++;
			GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Refuel current Vehicle");
			if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
			{
				if (GameManager.Instance._vehicleInUse != null) {
					GameManager.Instance._vehicleInUse._Fuel_Set(100);
				}
			}
			jumpLine++;
            jumpLine++;
            GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "WEATHER: Set Clear/Dust");
            if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
            {
                GameManager.Instance._Weather_Change(_eDayWeather.clear);
            }
            jumpLine++;
            GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "WEATHER: Set Rain/Storm");
            if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
            {
                GameManager.Instance._Weather_Change(_eDayWeather.rain);
            }
            jumpLine++;


        }

        // OFF: DEBUG CHANGES FOR REAL TIME 
        jumpLine = 0;
        // Fourth column: padLeft becomes 552 + 20 + 256 = 828, inside the box at x = 30 + 768 =
        // 798.
        padLeft = padLeft + 20 + (sW / 4);
		labelWide = 170.0f;
		GUI.Box(new Rect(30 + ((sW / 4) * 3), 0, sW / 4, sH), "SPAWN Fast Travel");

		// fast travel
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Player House: Inside");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
		{
			// Each fast-travel button closes the overlay before asking GameManager to change scene
			// to the chosen spawn place.
			_DebugToogle();
			GameManager.Instance._Interact_ChangeScene(_eSpawnPlayerPlace.playerInsideHouse);
		}
		jumpLine++;
		jumpLine++;
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Player House: Outside");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
		{
			_DebugToogle();
			GameManager.Instance._Interact_ChangeScene(_eSpawnPlayerPlace.playersHouseOutside);
		}
		jumpLine++;
		jumpLine++;
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Police Station: Inside");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
		{
			_DebugToogle();
			GameManager.Instance._Interact_ChangeScene(_eSpawnPlayerPlace.policeStationInside);
		}
		jumpLine++;
		jumpLine++;
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Police Station: Outside");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
		{
			_DebugToogle();
			GameManager.Instance._Interact_ChangeScene(_eSpawnPlayerPlace.policeStationOutside);
		}
		jumpLine++;
		jumpLine++;
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Map Center: From South");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
		{
			_DebugToogle();
			GameManager.Instance._Interact_ChangeScene(_eSpawnPlayerPlace.mapCenter_fromSouth);
		}
		jumpLine++;
		jumpLine++;
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Map South: From Center");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
		{
			_DebugToogle();
            GameManager.Instance._Interact_ChangeScene(_eSpawnPlayerPlace.mapSouth_fromCenter);
		}
		jumpLine++;
		jumpLine++;
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Map North: From Center");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
		{
			_DebugToogle();
            GameManager.Instance._Interact_ChangeScene(_eSpawnPlayerPlace.mapNorth_fromCenter);
		}
		jumpLine++;
		jumpLine++;
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Map Northwest: From North");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
		{
			_DebugToogle();
            GameManager.Instance._Interact_ChangeScene(_eSpawnPlayerPlace.mapNorthwest_fromNorth);
		}
		jumpLine++;
		jumpLine++;
		GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Move player to house");
		if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X") ) 
		{
			if (PlayerController.Instance != null) {
				_DebugToogle();
				// Moves the player without a scene change, by setting the transform to the spawn
				// point of element 1 in _mapControlDatas; the list needs at least two entries.
				PlayerController.Instance.transform.position = GameManager.Instance._mapControlDatas[1]._playerSpawnPlace.position;
			}
		}
		jumpLine++;
		jumpLine++;

        // ON : DEBUG FORCE ACTION CITY EVENTS
        jumpLine++;
        // Three extra increments leave a gap of blank rows between the travel buttons and the city
        // events.
        jumpLine++;
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: City Birthday");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                // Each event button closes the overlay and forces the event only when a
                // CityEventsManager exists; otherwise the click does nothing.
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.cityBirthday);
            }
        }
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: Christmas");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.christmas);
            }
        }
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: Music show");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.musicShow);
            }
        }
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: Sport Event");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.sportsEvent);
            }
        }
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: Religious");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.religiousEvent);
            }
        }
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: new year");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.newYear);
            }
        }
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: birthday brothers");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.birthdayBrothers);
            }
        }
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: birthday mother");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.birthdayMother);
            }
        }
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: birthday grandmother");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.birthdayGrandMother);
            }
        }
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: birthday grandfather");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.brithdayGrandFather);
            }
        }
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: party brothers");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.partyBrothers);
            }
        }
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: party friends");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.partyFriends);
            }
        }
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: party mother");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.partyMother);
            }
        }
        jumpLine++;
        GUI.Label(new Rect(padLeft + 30, padTop + (jumpLine * padCompEach), panelW, panelH), "Force event: party grandparents");
        if (GUI.Button(new Rect(padLeft, padTop + (jumpLine * padCompEach), 25f, panelH), "X"))
        {
            if (CityEventsManager.Instance != null)
            {
                _DebugToogle();
                CityEventsManager.Instance._ForceStartEvent(_eCityEvents.partyGrandparents);
            }
        }
        jumpLine++;
        // OFF : DEBUG FORCE ACTION CITY EVENTS

		GUI.EndGroup();
    }

    /// <summary>
    /// Draws a 400-px log panel against the right edge, with posX = Screen.width - 410, and lists
    /// entries newest first. With three logs, i = 0, 1, 2 gives c = 3, 2, 1 and reads indices 2, 1,
    /// 0. Each entry takes two rows: the lowercased script name, then the message in the error or
    /// normal style.
    /// </summary>
    void _GuiDebugLogs()
    {
        if (!_showDebugLogs) {
            // hide logs
            return;
        }
        
		float sW = 400f;
        float sH = (float)Screen.height - 20;
        float posX = (float)Screen.width - (sW + 10);
        float posY = 10f;
        float padLeft = 0f;
        float padTop = 0f;

        float panelW = sW - 20;
        float panelH = 25;
        float jumpLine = 0f;
        float padCompEach = 23f;

        GUI.BeginGroup(new Rect(posX, posY, sW, sH));
        GUI.Box(new Rect(0, 0, sW, sH), "LOG Info");

        int logSize = _logList.Count;
        // The scroll content reserves 2 * 25 = 50 px per entry while rows advance 2 * 23 = 46 px,
        // so ten logs give 500 px of content for 460 px of rows; logScroll keeps the scroll
        // position between frames.
        logScroll = GUI.BeginScrollView(new Rect(10f, 30f, sW - 10f, sH - 70f), logScroll, new Rect(0f, 0f, sW - 60, (panelH * 2f) * logSize));

        for (int i = 0; i < logSize; i++)
        {
            int c = logSize - i;
            if (c <= 0) break;
            int last = c - 1;
            GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach), panelW, panelH), _logList[last]._script, "logsTitle");
            jumpLine++;
            if (_logList[last]._isError)
            {
                // The message row is lifted 5 px towards its title, and _isError decides between
                // the "logsError" and "logs" styles.
                GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach) - 5f, panelW, panelH), _logList[last]._msg, "logsError");
            }
            else
            {
                GUI.Label(new Rect(padLeft, padTop + (jumpLine * padCompEach) - 5f, panelW, panelH), _logList[last]._msg, "logs");
            }
            jumpLine++;
        }
        GUI.EndScrollView();
        GUI.EndGroup();
    }

    /// <summary>
    /// Does nothing when _registerCustomLogs is off. Otherwise it stores the lowercased source name
    /// and the uppercased message followed by Time.time to two decimals, so _SaveLog("Foo", "hi")
    /// at 12.3456 s stores "foo" and "HI| timeFrame: 12.35". It also prints to the Unity console in
    /// yellow, or red for errors, and the list keeps growing until _ClearLogs.
    /// </summary>
    public static void _SaveLog(string s, string m, bool logAsError = false)
    {
        if (!Instance._registerCustomLogs) {
            return;
        }
        _LogMsg newMsg;
        newMsg = new _LogMsg();
        newMsg._script = s.ToLower();
        newMsg._msg = m.ToUpper() + "| timeFrame: " + Time.time.ToString("f2");
        newMsg._isError = logAsError;
        _logList.Add(newMsg);
        if (!logAsError)
        {
            Debug.Log("<color=yellow>" + newMsg._msg + "</color>\n" + newMsg._script);
        }
        else
        {
            Debug.Log("<color=red><ERROR> " + newMsg._msg + "</color>\n" + newMsg._script);
        }
    }

    /// <summary>
    /// Records the same kind of entry as _SaveLog, never flagged as an error, and prints it to the
    /// console in green.
    /// </summary>
    public static void _SaveLogFEATURE(string s, string m)
    {
        if (!Instance._registerCustomLogs) {
            return;
        }
        _LogMsg newMsg;
        newMsg = new _LogMsg();
        newMsg._script = s.ToLower();
        newMsg._msg = m.ToUpper() + "| timeFrame: " + Time.time.ToString("f2");
        newMsg._isError = false;
        _logList.Add(newMsg);
        Debug.Log("<color=green><ERROR> " + newMsg._msg + "</color>\n" + newMsg._script);
    }

    /// <summary>
    /// Empties the shared list the log panel reads and clears the developer console; the
    /// confirmation printed afterwards goes only to the Unity console, not into _logList.
    /// </summary>
    public static void _ClearLogs()
    {
        _logList.Clear();
        Debug.ClearDeveloperConsole();
        Debug.Log("Logs cleared in " + Time.time);
    }

    /// <summary>
    /// Counts every object carrying the GameManager props tag, then the subset whose Rigidbody
    /// exists and is not kinematic; for example 10 tagged props, 4 of them simulated, give 10 and
    /// 4. Props without a Rigidbody add to the total only.
    /// </summary>
    public void _CheckPropsWithPhysics()
    {
        if (GameManager.Instance == null) {
            return;
        }
        GameObject[] allProps = GameObject.FindGameObjectsWithTag(GameManager.Instance._tagProps);
        _propsWithPhysics = allProps.Length;
        _propsWithPhysicsOn = 0;
        for (int i = 0; i < _propsWithPhysics; i++)
        {
            if (allProps[i].rigidbody != null && !allProps[i].rigidbody.isKinematic)
            {
                _propsWithPhysicsOn++;
            }
        }
    }

    public void _CheckLightsOnScene()
    {
        if (GameManager.Instance == null) {
            return;
        }
        // FindObjectsOfType returns only lights on active objects, so the total leaves out lights
        // on inactive objects, and the "on" count also needs the Light component itself to be
        // enabled.
        Light[] allLights = FindObjectsOfType<Light>();
        this._lightsInScene = allLights.Length;
        this._lightsOnInScene = 0;
        for (int i = 0; i < allLights.Length; i++)
        {
            if (allLights[i].light.enabled) {
                this._lightsOnInScene++;
            }
        }
    }

    public void _CheckCameraSpeed()
    {
        if (CameraManager.Instance == null) {
            return;
        }
        // Copies the live free-camera speed into the overlay's text field, so SET SPEED starts
        // from the current value instead of "0".
        this._cameraSpeed = CameraManager.Instance._freeModeMoveSpeed.ToString();
    }

    //
    // OPTIONS SECTION
	public int[] _optCameraFXs;
    /// <summary>
    /// These initial values are what the first-time path in _Reset saves. Once saved, every field
    /// is replaced by PlayerPrefs values, where a missing key reads as 0.
    /// </summary>
    public int _optFullScreen = 1;
    public int _optNatureDistance = 2;
    public int _optMusic = 1;
    public int _optSound = 1;
    /// <summary>
    /// Index into Screen.resolutions; _SetResolutionDirectly applies it only when it is below the
    /// number of resolutions available.
    /// </summary>
    public int _optResolutionIndex = 5;
    public int _optGraphics = 2;
	/// <summary>
	/// Language index passed to TextsManager._LoadMainTexts.
	/// </summary>
	public int _optLanguage;
    public int _optSpeedMeasure;
    public int _optBlood = 1;
    public int _optSecretItem1;
    public int _optSecretItem2;
    /// <summary>
    /// Compared in _Reset with the value stored under the "firstPlay" key; any mismatch rewrites
    /// all options from the current defaults.
    /// </summary>
    [SerializeField]
    private string _optionsSaveKey = "1";
    private string _prefs_firstPlaying = "firstPlay";
    /// <summary>
    /// PlayerPrefs key names, one per camera effect and in the same order as _optCameraFXs. Load,
    /// apply and save index both arrays with the same i, so they must be the same length.
    /// </summary>
    public string[] _optSave_cameraFXs;
    private string _optSave_fullscreen = "fullScreen";
    private string _optSave_natureDistance = "natureDistance";
    private string _optSave_music = "music";
    private string _optSave_sound = "sound";
    private string _optSave_resolutionIndex = "resolution";
    private string _optSave_graphics = "graphics";
    private string _optSave_language = "language";
    private string _optSave_speedMeasure = "speedMeasure";
    /// <summary>
    /// Display text derived from _optSpeedMeasure by _SetSpeedMeasure; hidden in the inspector
    /// because loading options overwrites it.
    /// </summary>
    [HideInInspector]
    public string _speedMeasure = "MPH"; // or KM 
    private string _optSave_blood = "blood";
    private string _optSave_secretItem1 = "sic1";
    private string _optSave_secretItem2 = "sic2";
    private bool _firstTimePlaying = true;

	/// <summary>
	/// Starts locked, so the function-key commands and the overlay stay off until the 8+9+Space
	/// gesture flips this.
	/// </summary>
	public bool _debugSystemIsLocked = true;

    // register logs
    public bool _registerCustomLogs = true;
    /// <summary>
    /// Scroll position of the log panel, kept between OnGUI calls so the view does not jump back to
    /// the top each frame.
    /// </summary>
    private Vector2 logScroll = Vector2.zero;

    // debug system changes
    private string _cameraSpeed = "0";
    /// <summary>
    /// Text buffer for the shift-turn-speed field; the overlay's SET SPEED button parses it into
    /// GameManager._dutyShiftSpeedPass.
    /// </summary>
    public string _shiftTurnSpeed = "1";
	public float _helpScrollSize = 5000;


    // ON : MAIN MENU OPTIONS
    // on : camera fxs methods

    public void _Graphics_Fx_Toogle(int fxNumber) 
    {
        // A value of 0 becomes 1 and any other value becomes 0, so a stored 2 also switches off;
        // the fullscreen, music, sound, speed-unit and blood toggles below follow the same rule.
        // fxNumber must be a valid index into _optCameraFXs.
        if (_optCameraFXs[fxNumber] == 0)
        {
            _SetCamFX(fxNumber, 1);
        }
        else 
        {
            _SetCamFX(fxNumber, 0);
        }
    }

    public void _Graphics_FullScreen_Toogle()
    {
        // Goes through _SetFullScreen, which applies Screen.fullScreen and saves every option.
        if (_optFullScreen == 0)
        {
            _SetFullScreen(1);
        }
        else
        {
            _SetFullScreen(0);
        }
    }

    public void _Music_Toogle()
    {
        // Goes through _SetPlayMusic, so the AudioManager is updated and all options are saved.
        if (_optMusic == 0)
        {
            _SetPlayMusic(1);
        }
        else
        {
            _SetPlayMusic(0);
        }
    }

    public void _SoundFx_Toogle()
    {
        if (_optSound == 0)
        {
            _SetPlaySound(1);
        }
        else
        {
            _SetPlaySound(0);
        }
    }

	public void _SpeedMeasure_Toogle()
	{
		// Switches between MPH (0) and KM (1) through _SetSpeedMeasure, which also updates the
		// display text.
		if (_optSpeedMeasure == 0)
		{
			_SetSpeedMeasure(1);
		}
		else
		{
			_SetSpeedMeasure(0);
		}
	}

    public void _Blood_Toogle()
    {
        // Flips the blood setting; _SetBlood only stores and saves it, leaving its effect to the
        // code that reads _optBlood.
        if (_optBlood == 0)
        {
            _SetBlood(1);
        }
        else
        {
            _SetBlood(0);
        }
    }

    /// <summary>
    /// Raised at the end of every _SaveGameOptions, which means after each option setter and on the
    /// first-run save. As a static event, its subscribers are kept independently of any instance.
    /// </summary>
    public delegate void _GameOptionsChanged();
    public static event _GameOptionsChanged _OnGameOptionsChanged;
    // -------------------
    public void _ChangeSceneWithFade(string newScene)
    {
        // The menu theme is stopped only when leaving MainMenu. The fade prefab receives the
        // target scene by SendMessage, and the scene load itself is left to that prefab's script.
        if(Application.loadedLevelName == "MainMenu" && _themeMusic != null){
            _themeMusic._Stop();
        }
        GameObject mfade = (GameObject)Instantiate(_fadeInScene, Vector3.zero, Quaternion.identity);
        mfade.SendMessage("SetNextScene", newScene);
        if (newScene != string.Empty)
        {
            _SaveLog(this.name, "CHANGING SCENE ======================================== ");
        }
    }

    /// <summary>
    /// Same as the one-argument version, but it also passes a background picture and asks for a
    /// tip. The messages are sent straight after Instantiate, once Awake has run on the new object
    /// and before its Start, in the order picture, scene, tip.
    /// </summary>
    public void _ChangeSceneWithFade(string newScene, Texture2D loadPicture)
    {
        if(Application.loadedLevelName == "MainMenu" && _themeMusic != null){
            _themeMusic._Stop();
        }
        GameObject mfade = (GameObject)Instantiate(_fadeInScene, Vector3.zero, Quaternion.identity);
        mfade.SendMessage("_SetBgPicture", loadPicture);
        mfade.SendMessage("SetNextScene", newScene);
        mfade.SendMessage("_SetTipON");
        if (newScene != string.Empty)
        {
            _SaveLog(this.name, "CHANGING SCENE ======================================== ");
        }
    }

    /// <summary>
    /// Spawns the fade-in-then-out prefab at the origin and hands it the duration, 1 by default.
    /// </summary>
    public void _CreateFadeInThenOutFx(float timer = 1)
    {
        GameObject fx = (GameObject)Instantiate(_fadeInThenOutFx, Vector3.zero, Quaternion.identity);
        fx.SendMessage("SetFadeInOutTimer", timer);
    }

    /// <summary>
    /// White variant of the fade-in-then-out effect, with the same duration handling.
    /// </summary>
    public void _CreateFadeInThenOutFx_WHITE(float timer = 1)
    {
        GameObject fx = (GameObject)Instantiate(_fadeInThenOutFx_white, Vector3.zero, Quaternion.identity);
        fx.SendMessage("SetFadeInOutTimer", timer);
    }

    /// <summary>
    /// Police fade with a fixed duration of 4, passed as an int through SendMessage.
    /// </summary>
    public void _CreateFadeInThenOut_POLICE()
    {
        GameObject fx = (GameObject)Instantiate(_fadeInThenOutPolice, Vector3.zero, Quaternion.identity);
        fx.SendMessage("SetFadeInOutTimer", 4);
    }

    /// <summary>
    /// Hospital fade, also with a fixed duration of 4.
    /// </summary>
    public void _CreateFadeInThenOut_AMBULANCE()
    {
        GameObject fx = (GameObject)Instantiate(_fadeInThenOutHospital, Vector3.zero, Quaternion.identity);
        fx.SendMessage("SetFadeInOutTimer", 4);
    }

    /// <summary>
    /// Spawns the fade-out prefab and passes the duration through SetFadeOutTimer.
    /// </summary>
    public void _CreateFadeOutFx(float timer = 1)
    {
        GameObject fx = (GameObject)Instantiate(_fadeOutScene, Vector3.zero, Quaternion.identity);
        fx.SendMessage("SetFadeOutTimer", timer);
    }

    /// <summary>
    /// Spawns the same prefab used for scene changes, but sends no target scene.
    /// </summary>
    public void _CreateFadeInFx(float timer = 1)
    {
        GameObject fx = (GameObject)Instantiate(_fadeInScene, Vector3.zero, Quaternion.identity);
        fx.SendMessage("SetFadeOutTimer", timer);
    }

    /// <summary>
    /// Looks up the localised text by the enum's integer value in TextsManager._textsList and
    /// appends extraText; an empty entry is replaced by a placeholder first. Every existing object
    /// tagged fadeText receives _GoDown before the new one spawns. The new message's extra time is
    /// twice the number of existing texts up to four, then 10: three existing give 6, four give 8,
    /// and seven give 10.
    /// </summary>
    public void _CreateFadeText(_eHudHelpMsgs hudMsg, string extraText)
    {
        string newMsg = TextsManager._textsList[(int)hudMsg];
        if (newMsg == string.Empty)
        {
            newMsg = "NO TEXT FOUND, CHECK FILE";
        }
        newMsg = newMsg + extraText;

        GameObject[] allTexts = GameObject.FindGameObjectsWithTag("fadeText");
        for (int i = 0; i < allTexts.Length; i++)
        {
            allTexts[i].SendMessage("_GoDown");
        }
        GameObject fade = (GameObject)Instantiate(_fadeHelpText, Vector3.zero, Quaternion.identity);
        fade.SendMessage("_SetText", newMsg);
        if (allTexts.Length < 5)
        {
            fade.SendMessage("_SetMoreTimer", allTexts.Length * 2);
        }
        else
        {
            fade.SendMessage("_SetMoreTimer", 10);
        }
    }

    /// <summary>
    /// Same stacking and timing as the enum overload, but shows extraText as it is, with the
    /// placeholder used only when it is empty.
    /// </summary>
    public void _CreateFadeText(string extraText)
    {
        string newMsg = extraText;
        if (newMsg == string.Empty)
        {
            newMsg = "NO TEXT FOUND, CHECK FILE";
        }

        GameObject[] allTexts = GameObject.FindGameObjectsWithTag("fadeText");
        for (int i = 0; i < allTexts.Length; i++)
        {
            allTexts[i].SendMessage("_GoDown");
        }
        GameObject fade = (GameObject)Instantiate(_fadeHelpText, Vector3.zero, Quaternion.identity);
        fade.SendMessage("_SetText", newMsg);
        if (allTexts.Length < 5)
        {
            fade.SendMessage("_SetMoreTimer", allTexts.Length * 2);
        }
        else
        {
            fade.SendMessage("_SetMoreTimer", 10);
        }
    }

    public void _CreateFadeSubtitleText(string subtitle)
    {
        string newText = subtitle;
        if (newText == string.Empty)
        {
            newText = "NO TEXT FOUND, CHECK FILE";
        }
        // A subtitle object that already exists just gets its text replaced; a new prefab is
        // spawned only when FadeSubtitleText.Instance is null.
        if (FadeSubtitleText.Instance != null)
        {
            FadeSubtitleText.Instance._SetText(newText);
        }
        else
        {
            GameObject fadeFx = (GameObject)Instantiate(_fadeSubtitleText, Vector3.zero, Quaternion.identity);
            fadeFx.SendMessage("_SetText", newText);
        }
    }

    /// <summary>
    /// Reads every option key into its field; a missing key reads as 0. Applying is delayed one
    /// second through Invoke, which finds _ApplyLoadGameOptions by its name string, so the two
    /// names must match.
    /// </summary>
    private void _LoadGameOptions()
    {
        // load first
		for (int i = 0; i < _optCameraFXs.Length; i++) {
			// Loops over _optCameraFXs.Length while indexing _optSave_cameraFXs, one of the places
			// that needs both arrays to be the same length.
			_optCameraFXs[i] = PlayerPrefs.GetInt (_optSave_cameraFXs[i]);
		}
        _optNatureDistance = PlayerPrefs.GetInt(_optSave_natureDistance);
		_optLanguage = PlayerPrefs.GetInt(_optSave_language);
        _optGraphics = PlayerPrefs.GetInt(_optSave_graphics);
        _optMusic = PlayerPrefs.GetInt(_optSave_music);
        _optSound = PlayerPrefs.GetInt(_optSave_sound);
        _optFullScreen = PlayerPrefs.GetInt(_optSave_fullscreen);
        _optSpeedMeasure = PlayerPrefs.GetInt(_optSave_speedMeasure);
        _optBlood = PlayerPrefs.GetInt(_optSave_blood);
        _optSecretItem1 = PlayerPrefs.GetInt(_optSave_secretItem1);
        _optSecretItem2 = PlayerPrefs.GetInt(_optSave_secretItem2);
        _optResolutionIndex = PlayerPrefs.GetInt(_optSave_resolutionIndex);
        // apply after a delay
        Invoke("_ApplyLoadGameOptions", 1f);
    }

    /// <summary>
    /// Reads PlayerPrefs again instead of the fields, and each _Set* call saves every option.
    /// Because _LoadGameOptions already filled all fields, those in-between saves write back the
    /// loaded values rather than the defaults. One pass saves once per camera effect plus ten more
    /// times, and one more outside the editor.
    /// </summary>
    private void _ApplyLoadGameOptions()
    {
        // then, apply
		_SetLanguage(PlayerPrefs.GetInt(_optSave_language));
		// Loops over _optSave_cameraFXs.Length while _SetCamFX indexes _optCameraFXs.
		for (int i = 0; i < _optSave_cameraFXs.Length; i++) {
			_SetCamFX(i, PlayerPrefs.GetInt(_optSave_cameraFXs[i]));
		}
        _SetNatureDistance(PlayerPrefs.GetInt(_optSave_natureDistance));
        _SetQualityLevel(PlayerPrefs.GetInt(_optSave_graphics));
        _SetPlayMusic(PlayerPrefs.GetInt(_optSave_music));
        _SetPlaySound(PlayerPrefs.GetInt(_optSave_sound));
        _SetFullScreen(PlayerPrefs.GetInt(_optSave_fullscreen));
        _SetSpeedMeasure(PlayerPrefs.GetInt(_optSave_speedMeasure));
        _SetBlood(PlayerPrefs.GetInt(_optSave_blood));
        _SecretCodes_UnlockItem1(PlayerPrefs.GetInt(_optSave_secretItem1));
        _SecretCodes_UnlockItem2(PlayerPrefs.GetInt(_optSave_secretItem2));

        // set resolution only without editor running
        if (!Application.isEditor) {
            // Resolution is applied only in a built player; in the editor the saved index stays as
            // it is and the screen is left alone.
            _SetResolutionDirectly(PlayerPrefs.GetInt(_optSave_resolutionIndex));
        }
    }

    /// <summary>
    /// Writes the first-play marker and then every option, so a later _Reset takes the loading
    /// path. Subscribers to _OnGameOptionsChanged are notified after all keys are written.
    /// </summary>
    private void _SaveGameOptions()
    {
        // else, save all
        PlayerPrefs.SetString(_prefs_firstPlaying, _optionsSaveKey);
        PlayerPrefs.SetInt(_optSave_language, _optLanguage);
		for (int i = 0; i < _optCameraFXs.Length; i++) {
			PlayerPrefs.SetInt (_optSave_cameraFXs[i], _optCameraFXs[i]);
		}
        PlayerPrefs.SetInt(_optSave_natureDistance, _optNatureDistance);
        PlayerPrefs.SetInt(_optSave_graphics, _optGraphics);
        PlayerPrefs.SetInt(_optSave_music, _optMusic);
        PlayerPrefs.SetInt(_optSave_sound, _optSound);
        PlayerPrefs.SetInt(_optSave_fullscreen, _optFullScreen);
        PlayerPrefs.SetInt(_optSave_speedMeasure, _optSpeedMeasure);
        PlayerPrefs.SetInt(_optSave_blood, _optBlood);
        PlayerPrefs.SetInt(_optSave_secretItem1, _optSecretItem1);
        PlayerPrefs.SetInt(_optSave_secretItem2, _optSecretItem2);
        PlayerPrefs.SetInt(_optSave_resolutionIndex, _optResolutionIndex);

        // To change common settings on generic menu options
        if (_OnGameOptionsChanged != null) {
            _OnGameOptionsChanged();
        }
    }

    public void _SetResolutionDirectly(int index)
    {
        // The index is stored and saved even when it is out of range. With 8 resolutions, index 5
        // applies the sixth entry; with 4 resolutions nothing changes on screen, but 5 is still
        // saved. Full screen follows _optFullScreen, where 0 means windowed.
        _optResolutionIndex = index;
        if (Screen.resolutions.Length > _optResolutionIndex)
        {
            Resolution lastResolution = Screen.resolutions[index];
            if (_optFullScreen == 0)
            {
                Screen.SetResolution(lastResolution.width, lastResolution.height, false);
            }
            else
            {
                Screen.SetResolution(lastResolution.width, lastResolution.height, true);
            }
        }
        _SaveGameOptions();
    }

	public void _SetLanguage(int language)
	{
		// Stores the index, reloads the texts for it, then saves all options.
		_optLanguage = language;
		TextsManager.Instance._LoadMainTexts(language);
		_SaveGameOptions();
	}
    
    public void _SetQualityLevel(int qlty)
    {
        _optGraphics = qlty;
        // The true argument lets Unity also apply costly quality changes, such as anti-aliasing,
        // at once.
        QualitySettings.SetQualityLevel(qlty, true);
        _SaveGameOptions();

    }

	public void _SetCamFX(int nrFx, int on)
	{
		// The field is written before CameraFx._CheckFX runs, and the save happens even when no
		// CameraFx instance exists.
		_optCameraFXs[nrFx] = on;
		if (CameraFx.Instance != null) {
			CameraFx.Instance._CheckFX();
		}
		_SaveGameOptions();
	}

    public void _SetNatureDistance(int on)
    {
        // Only stores and saves the value; the effect lies with whatever reads _optNatureDistance.
        _optNatureDistance = on;
        _SaveGameOptions();
    }

    public void _SetPlayMusic(int on)
    {
        _optMusic = on;
        // 0 turns music off and any other value turns it on, both through AudioManager.Instance.
        if (on == 0)
        {
            AudioManager.Instance._SetMusicOn(false);
        }
        else
        {
            AudioManager.Instance._SetMusicOn(true);
        }
        _SaveGameOptions();
    }

    public void _SetPlaySound(int on)
    {
        _optSound = on;
        // 0 turns sound effects off and any other value turns them on, both through
        // AudioManager.Instance.
        if (on == 0)
        {
            AudioManager.Instance._SetSfxOn(false);
        }
        else
        {
            AudioManager.Instance._SetSfxOn(true);
        }
        _SaveGameOptions();
    }

    public void _SetFullScreen(int on)
    {
        _optFullScreen = on;
        // Only a value of exactly 1 turns full screen on; any other value makes the window
        // non-full-screen.
        if (on == 1)
        {
            Screen.fullScreen = true;
        }
        else
        {
            Screen.fullScreen = false;
        }
        _SaveGameOptions();
    }

    public void _SetSpeedMeasure(int on)
    {
        _optSpeedMeasure = on;
        // 0 - Mph, 1 - Kmh
        if (_optSpeedMeasure == 0)
        {
            // 0 gives "MPH" and any other value gives "KM".
            _speedMeasure = "MPH";
        }
        else
        {
            _speedMeasure = "KM";
        }
        _SaveGameOptions();
    }

    public void _SetBlood(int on)
    {
        // Only stores and saves the value; other code reads _optBlood.
        _optBlood = on;
        _SaveGameOptions();
    }

    public void _PlayThemeMusic()
    {
        // Plays the theme without the null check that _Reset and the scene-change methods make.
        _themeMusic._Play();
    }

    /// <summary>
    /// Audio object for the menu theme; _Reset starts it with a delay in the startup and menu
    /// scenes, and leaving MainMenu with a fade stops it.
    /// </summary>
    public AudioObjConfig _themeMusic;

    public void _SecretCodes_UnlockItem1(int unlocked)
    {
        // Stores the unlock state, loaded from PlayerPrefs at startup, and saves all options.
        _optSecretItem1 = unlocked;
        _SaveGameOptions();
    }

    public void _SecretCodes_UnlockItem2(int unlocked)
    {
        // Same as item 1: stores the unlock state and saves all options.
        _optSecretItem2 = unlocked;
        _SaveGameOptions();
    }
    
    
    // ON : call GC
    public void _CallGarbageCollector()
    {
        // Forces a full collection of the managed heap at once, which can stall the frame it runs
        // in.
        System.GC.Collect();
    }
    //

    // ON : PREFABS
    // controls the fade In/Out messages and scenes
    [SerializeField]
	private GameObject _fadeInScene;
    /// <summary>
    /// Effect prefabs spawned at the origin by the fade helpers above; their scripts get their
    /// settings only through SendMessage calls, so the method names used there must exist on them.
    /// </summary>
    [SerializeField]
    private GameObject _fadeInThenOutFx;
    [SerializeField]
    private GameObject _fadeOutScene;
    [SerializeField]
    private GameObject _fadeInThenOutFx_white;
    public string _publisherUrl = "http://www.publisher.example/";
    [SerializeField]
    private GameObject _fadeHelpText;
    [SerializeField]
    private GameObject _fadeSubtitleText;
    [SerializeField]
    private GameObject _fadeInThenOutPolice;
    [SerializeField]
    private GameObject _fadeInThenOutHospital;
    public string _publisherSecretCode1 = "SECRET_CODE_1";
    public string _publisherSecretCode2 = "SECRET_CODE_2";
    //
}
