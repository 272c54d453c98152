/*
 * Draws the game's start menu with immediate-mode GUI and hands off to gameplay once a profile is
 * chosen. Start tears down objects left from an earlier session through _Reset, then after a
 * two-second delay sets the ready flag that lets OnGUI draw the panels. OnGUI calls every panel
 * method on each pass, and each one returns early unless _menuStates names its panel, so the
 * single enum field decides what appears and button clicks move between panels by changing it.
 * Settings are read from and written to SystemManager, profiles and the hall-of-fame entry come
 * from DBManager, and a chosen career ends in a faded scene change.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour { 
			
	/// <summary>
	/// Set by the first Awake and used as the singleton that Instance returns; later copies destroy
	/// themselves instead of replacing it.
	/// </summary>
	private static MainMenu instance;
	
	public static MainMenu Instance
	{
		get { return instance; }
	}
	
	/// <summary>
	/// Each panel method draws only for its own value; loadingScene and careerSelecting match no
	/// panel, so nothing but the logo, version and publisher line is drawn while a scene change is
	/// under way.
	/// </summary>
	public enum _MenuStates {loadingScene = -1, mainMenu = 0, careerScreen = 1, optionsScreen = 2, credits = 3, careerSelecting = 4, optionsGraphics = 5, optionsControls = 6, optionsLanguage = 7, hallOfFame = 8, optionSecretCodes = 9}
	
	/// <summary>
	/// Stays false until _SetMenuReady runs two seconds after Start; until then OnGUI skips every
	/// panel method.
	/// </summary>
	public bool _menuReadyToGo = false;
	
	/// <summary>
	/// Top edge in screen pixels shared by most panels; credits uses a fixed 50 instead.
	/// </summary>
	public float _menuStartY = 100;
	
	public GUISkin gui1;
	
	/// <summary>
	/// Which panel is visible. It is reset to mainMenu by _Reset and is changed from inside the GUI
	/// methods, so a change made in one panel method can be drawn by a later method in the same
	/// OnGUI pass.
	/// </summary>
	public _MenuStates _menuStates;

	/// <summary>
	/// Scene names passed to SystemManager's fade change; _Game_LoadSceneBasedOnPlayer chooses
	/// between them by DBManager's new-game flag, with the matching texture below.
	/// </summary>
	public string _sceneForNewGame = "MapCenter";
	public string _sceneForSavedGame = "PlayerHouse";
	
	public Texture2D _textureForNewGame;
	public Texture2D _textureForSavedGame;
	public Texture2D _gameLogo;
	/// <summary>
	/// True from the moment a new resolution is applied until it is confirmed or reverted; while
	/// set, the graphics panel hides its options and Update runs the two countdowns.
	/// </summary>
	public bool _resolutionChanged = false;
	/// <summary>
	/// Seconds left before an unconfirmed resolution is reverted; set to 10 when one is applied.
	/// </summary>
	public float _resolutionConfirmTimer = 0;
	/// <summary>
	/// Seconds before the confirm prompt appears; set to 3, and it counts down alongside the
	/// confirm timer, so about 7 seconds remain when the prompt shows.
	/// </summary>
	public float _resolutionTimerToShow = 0;
	/// <summary>
	/// Indexes into Screen.resolutions: total is the count found in Start, current is the index in
	/// effect, desired is what the arrows have picked, and old is the index to fall back to if a
	/// change is not confirmed.
	/// </summary>
	public int _resolutionTotal = 0;
	public int _resolutionCurrent = 0;
	public int _resolutionDesired = 0;
	public int _resolutionOldSelected = 0;
	/// <summary>
	/// Set when desired differs from current; it decides whether OK applies a new resolution or
	/// just leaves the panel.
	/// </summary>
	public bool _resolutionNeedsUpdate = false;
	
	/// <summary>
	/// Scroll offset of the controls help text, kept between passes because BeginScrollView returns
	/// the updated position.
	/// </summary>
	private Vector2 _scrollHelp = Vector2.zero;
	/// <summary>
	/// Used both as the scroll view's content width and as the amount taken off the help label's
	/// width.
	/// </summary>
	public float _scrollWidth = 70;
	
	/// <summary>
	/// While true the career panel shows the delete prompt for _profileSelectedToDelete instead of
	/// the slot list; both are cleared together by "no" or by a finished delete, with -1 meaning no
	/// slot.
	/// </summary>
	public bool _willDeleteProfile = false;
	public int _profileSelectedToDelete = -1;
	
	/// <summary>
	/// Portrait textures indexed by the hall-of-fame user's gender cast to int; the silhouette has
	/// the same size and is used as the frame size for both.
	/// </summary>
	public Texture2D[] _hallFame_genre;
	public Texture2D _hallFame_silhuette;
	
	/// <summary>
	/// Copied from DBManager when the hall of fame is opened, so the panel always reads the value
	/// taken at that moment.
	/// </summary>
	private UserData _hallFame_user;
	
	public float _hof_pictureStartX = 10;
	public float _hof_pictureStartY = 30;
	public float _hof_difY = 30;
	
	/// <summary>
	/// Scene objects that are switched on once the matching secret item option equals 1.
	/// </summary>
	public GameObject _secretCode1Obj;
	public GameObject _secretCode2Obj;
	/// <summary>
	/// Text typed on the secret codes panel, capped at 15 characters by its TextField and emptied
	/// after each attempt.
	/// </summary>
	public string _secretCodesField = string.Empty;
	
	void OnEnable()
	{
		
	}
	
	void OnDisable()
	{
		
	}
	
	/// <summary>
	/// A second MainMenu destroys its own GameObject and returns before assigning, so the first
	/// instance stays registered.
	/// </summary>
	void Awake() {
		if (instance != null) {
			GameObject.Destroy(gameObject);
			return;
		}

		instance = this;
	}
	
	/// <summary>
	/// Order matters here: music and resolution data are prepared, then _Reset clears the old
	/// session and sets the main menu state, and the delayed call opens the menu last.
	/// </summary>
	void Start()
	{
		SystemManager.Instance._CallGarbageCollector();
		if (!SystemManager.Instance._themeMusic.audio.isPlaying)
		{
			SystemManager.Instance._PlayThemeMusic();
		}

		// check resolutions
		_resolutionTotal = 0;
		// Counts the supported resolutions one by one; the result is the upper bound used when the
		// arrows step the desired index.
		foreach(Resolution i in Screen.resolutions) 
		{
			_resolutionTotal++;
		}
		
		// The index in use comes from SystemManager's saved option, and desired starts equal to it
		// so no update is pending.
		_resolutionCurrent = SystemManager.Instance._optResolutionIndex;
        _resolutionDesired = _resolutionCurrent;
		
		_Reset();
		
		// Called by name through Invoke, so renaming _SetMenuReady breaks this delay silently.
		Invoke("_SetMenuReady", 2);
	}
	
	/// <summary>
	/// Runs once, two seconds after Start; besides opening the panels it turns on any secret
	/// objects already unlocked and shows the mouse cursor.
	/// </summary>
	void _SetMenuReady()
	{
		_menuReadyToGo = true;
		
		_SecretCodes_CheckObjsInScene();
		
		InputsManager.Instance._ShowMouse();
	}
	
	/// <summary>
	/// Returns the menu to its main panel and destroys gameplay objects left from a previous
	/// session: mission, game and player managers, tagged NPCs and vehicles, the sky and the city
	/// manager, each only when present.
	/// </summary>
	public void _Reset()
	{
		_menuStates = _MenuStates.mainMenu;
		
		// kill objs before main menu
		if (MissionManager.Instance != null) // se tem manager é pq tem missão ativa
		{
			// Missions are closed through the manager before its GameObject is destroyed.
			MissionManager.Instance._Mission_CloseAllMissions(true);
			GameObject.Destroy(MissionManager.Instance.gameObject);
		}
		
		if (GameManager.Instance != null)
		{
			// The vehicle in use is destroyed explicitly together with the game manager's own
			// object.
			GameObject.Destroy(GameManager.Instance._vehicleInUse.gameObject);
			GameObject.Destroy(GameManager.Instance.gameObject);
		}
		
		if (PlayerController.Instance != null)
		{
			GameObject.Destroy(PlayerController.Instance.gameObject);
		}
		
		
		GameObject[] objArray;
		
		// FindGameObjectsWithTag returns only active objects, so inactive tagged objects survive
		// this cleanup; an empty result makes the loop do nothing.
		objArray = GameObject.FindGameObjectsWithTag("npc");
		for(int i=0; i<objArray.Length; i++)
		{
			GameObject.Destroy(objArray[i]);
		}
		
		objArray = GameObject.FindGameObjectsWithTag("vehicleNpc");
		for(int i=0; i<objArray.Length; i++)
		{
			GameObject.Destroy(objArray[i]);
		}
		
		objArray = GameObject.FindGameObjectsWithTag("vehiclePolice");
		for(int i=0; i<objArray.Length; i++)
		{
			GameObject.Destroy(objArray[i]);
		}
		
		objArray = GameObject.FindGameObjectsWithTag("vehicleDriveable");
		for(int i=0; i<objArray.Length; i++)
		{
			GameObject.Destroy(objArray[i]);
		}

		if (TOD_Sky.Instance != null)
		{
			GameObject.Destroy(TOD_Sky.Instance.gameObject);
		}
		
		
		objArray = GameObject.FindGameObjectsWithTag("vehiclePolice");
		for(int i=0; i<objArray.Length; i++)
		{
			GameObject.Destroy(objArray[i]);
		}
		
		objArray = GameObject.FindGameObjectsWithTag("vehicleNpc");
		for(int i=0; i<objArray.Length; i++)
		{
			GameObject.Destroy(objArray[i]);
		}
				
		objArray = GameObject.FindGameObjectsWithTag("npc");
		for(int i=0; i<objArray.Length; i++)
		{
			GameObject.Destroy(objArray[i]);
		}
		
		if (CityManager.Instance != null)
		{
			GameObject.Destroy(CityManager.Instance.gameObject);
		}
		
		// load available profiles if needed
		DBManager.Instance._LoadProfiles();
		
		// hall of fame
		if (DBManager.Instance._playerRetired)
		{
			// The retired flag is cleared first so the hall-of-fame user is reloaded only once per
			// retirement, not on every later return to the menu.
			DBManager.Instance._playerRetired = false;
			DBManager.Instance._HallOfFame_LoadUser();
		}
		
	}

	/// <summary>
	/// Only the resolution countdown needs per-frame work; everything else reacts to GUI events.
	/// </summary>
	void Update()
	{
		_Handle_ResolutionTimer();
	}
	

	/// <summary>
	/// Unity can call this several times per frame, once for each GUI event, so each panel method
	/// must be cheap and able to repeat; when SystemManager hides the HUD nothing at all is drawn.
	/// </summary>
	void OnGUI()
	{
		if (SystemManager.Instance._hideAllGuiHud)
		{
			return;
		}
		
		// Version text pinned 60 pixels from the right edge and 20 from the bottom.
		GUI.Label(new Rect(Screen.width - 60, Screen.height - 20, 100, 25), SystemManager.Instance._version);
		
		GUI.skin = gui1;
		
		// Publisher line and link are drawn even before the menu is ready.
		_GUI_PublisherInfo();
		
		// Every panel method is called each pass; only the one whose state matches draws, and a
		// state set by an earlier call is picked up by a later one in this same list.
		if (_menuReadyToGo)
		{
			_GUI_MainMenu();
			_GUI_Career();
			_GUI_Options();
			_GUI_OptionsGraphics();
			_GUI_OptionsInputs();
			_GUI_OptionsLanguage();
			_GUI_Credits();
			_GUI_HallOfFame();
			_GUI_SecretCodes();
		}

		// Drawn last so the logo sits above whatever panel is open.
		GUI.DrawTexture(new Rect(20, 20, _gameLogo.width, _gameLogo.height), _gameLogo, ScaleMode.StretchToFill);
	}
	
	/// <summary>
	/// Both timers are decremented only while a changed resolution waits for confirmation; when the
	/// confirm timer crosses zero the old resolution is restored.
	/// </summary>
	void _Handle_ResolutionTimer()
	{
		if (!_resolutionChanged)
		{
			return;
		}
		
		// timer to show confirmation
		if (_resolutionTimerToShow > 0)
		{
			_resolutionTimerToShow -= Time.deltaTime;
		}
		
		// after 10 seconds, revert resolution
		if (_resolutionConfirmTimer > 0)
		{
			// The inner check fires on the one frame that takes the timer to zero or below, e.g.
			// 0.01 minus a 0.016 frame gives -0.006 and triggers the revert once.
			_resolutionConfirmTimer -= Time.deltaTime;
			if (_resolutionConfirmTimer <= 0)
			{
				_Graphics_ResolutionCancel();
			}

		}
		
	}
	
	/// <summary>
	/// Clicking the button text opens it as a URL with Application.OpenURL.
	/// </summary>
	void _GUI_PublisherInfo()
	{
		GUI.Label(new Rect(0, Screen.height - 80, Screen.width, 60), TextsManager._textsList[386], "help3");
		if (GUI.Button(new Rect(Screen.width/2 - 200, Screen.height - 50, 400, 30), SystemManager.Instance._publisherUrl, "help4"))
		{
			Application.OpenURL(SystemManager.Instance._publisherUrl);
		}
	}
	

	/// <summary>
	/// Rows are centered in the 400-wide group: x = 200 - 150 = 50 and y = 30 + i*50, so the five
	/// buttons sit at 30, 80, 130, 180 and 230, the last one ending at 270 inside the 300-high box.
	/// </summary>
	void _GUI_MainMenu()
	{
		
		if (_menuStates != _MenuStates.mainMenu)
		{
			return;	
		}
		
		float width = 400;
		float height = 300;
		
		GUI.BeginGroup(new Rect(Screen.width / 2 - width / 2, _menuStartY, width, height));
		GUI.Box(new Rect(0, 0, width, height), string.Empty);
				
		float heightBtn = 300;
		float difY = 50;
		float startY = 30;
		
		float i = 0;
		
		// GUI.Button returns true only during the event that completes the click, so each state
		// change here happens once per click.
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[40])) // new game
		{
			_menuStates = _MenuStates.careerScreen;
		}
		i++;
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[308])) // hall of fame
		{
			_HallOfFame_Open();
		}
		i++;
		
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[41])) // options
		{
			_menuStates = _MenuStates.optionsScreen;
		}
		i++;
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[56])) // credits
		{
			_menuStates = _MenuStates.credits;
		}
		i++;
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[43])) // quit
		{
			Application.Quit();
		}
		i++;
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Shows the three profile slots from DBManager, or, while a delete is pending, a yes/no prompt
	/// in the same box.
	/// </summary>
	void _GUI_Career()
	{
	
		if (_menuStates != _MenuStates.careerScreen)
		{
			return;	
		}
		
		float width = 400;
		float height = 300;
		
		GUI.BeginGroup(new Rect(Screen.width / 2 - width / 2, _menuStartY, width, height));
		GUI.Box(new Rect(0, 0, width, height), string.Empty);
				
		float heightBtn = 300;
		float difY = 50;
		float startY = 30;
		
		float i = 0;
		
		string player = string.Empty;
		
		
		if (!_willDeleteProfile) // careers are selectable here
		{
		
		
			// 0
			if (DBManager.Instance._profilesLoaded[0]._name != DBManager.Instance._profileDefaultName)
			{
				// A slot whose name differs from the default profile name shows that name;
				// otherwise it is offered as a new game.
				player = DBManager.Instance._profilesLoaded[0]._name;
			}
			else
			{
				player = TextsManager._textsList[344]; // new game
			}
				
			// button select
			if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), player))
			{
				// _Career_Select decides between new and saved career by the slot's stored name.
				_Career_Select(0);
			}
			
			// button delete
			if (DBManager.Instance._profilesLoaded[0]._name != DBManager.Instance._profileDefaultName)
			{
				// The delete button appears only for used slots, placed right of the slot button
				// at x = 200 + 150 + 10 = 360, so its 40 pixels end at the box's right edge.
				if (GUI.Button(new Rect(width / 2 + heightBtn / 2 + 10, startY + (i*difY), 40, 40), "X"))
				{
					_profileSelectedToDelete = 0;
					_willDeleteProfile = true;
				}
			}

			i++;
			
			// 1
			if (DBManager.Instance._profilesLoaded[1]._name != DBManager.Instance._profileDefaultName)
			{
				player = DBManager.Instance._profilesLoaded[1]._name;
			}
			else
			{
				player = TextsManager._textsList[344]; // new game
			}
			
			// button select
			if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), player))
			{
				_Career_Select(1);
			}
			
			// button delete
			if (DBManager.Instance._profilesLoaded[1]._name != DBManager.Instance._profileDefaultName)
			{
				if (GUI.Button(new Rect(width / 2 + heightBtn / 2 + 10, startY + (i*difY), 40, 40), "X"))
				{
					_profileSelectedToDelete = 1;
					_willDeleteProfile = true;
				}
			}
			
			i++;
			
			// 2
			if (DBManager.Instance._profilesLoaded[2]._name != DBManager.Instance._profileDefaultName)
			{
				player = DBManager.Instance._profilesLoaded[2]._name;
			}
			else
			{
				player = TextsManager._textsList[344]; // new game
			}
			
			// button select
			if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), player))
			{
				_Career_Select(2);
			}
			
			// button delete
			if (DBManager.Instance._profilesLoaded[2]._name != DBManager.Instance._profileDefaultName)
			{
				if (GUI.Button(new Rect(width / 2 + heightBtn / 2 + 10, startY + (i*difY), 40, 40), "X"))
				{
					_profileSelectedToDelete = 2;
					_willDeleteProfile = true;
				}
			}
			
			
			// Two increments leave one blank row, putting the return button at row 4, y = 30 +
			// 4*50 = 230.
			i++;
			i++;
			
			if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[12])) // return
			{
				_menuStates = _MenuStates.mainMenu;
			}
			i++;
			
		}
		else
		{
			// The prompt rows also skip a row each time: label at y 30, yes at 130, no at 230.
			GUI.Label(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[5]); // delete?
			i++;
			i++;
			if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[10])) // yes
			{
			   // _Career_Delete clears the prompt flags itself, but only while the state is still
			   // careerScreen.
			   _Career_Delete(_profileSelectedToDelete);
			}
			i++;
			i++;
			if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[11])) // no
			{
				_willDeleteProfile = false;
				_profileSelectedToDelete = -1;
			}
			i++;
		}
		
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Four option buttons, then a blank row, then return at row 5, y = 30 + 5*50 = 280, ending at
	/// 320 inside the 340-high box.
	/// </summary>
	void _GUI_Options()
	{
		if (_menuStates != _MenuStates.optionsScreen)
		{
			return;	
		}
		
		float width = 400;
		float height = 340;
		float heightBtn = 300;
		float heightStart = 40;
		float difY = 50;
		float startY = 30;
		
		float i = 0;
		

		GUI.BeginGroup(new Rect(Screen.width / 2 - width / 2, _menuStartY, width, height));
		GUI.Box(new Rect(0, 0, width, height), string.Empty);
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[41])) // graphics
		{
			_menuStates = _MenuStates.optionsGraphics;
		}
		i++;
			
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[45])) // controls
		{
			_menuStates = _MenuStates.optionsControls;
		}
		i++;
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[46])) // language
		{
			_menuStates = _MenuStates.optionsLanguage;
		}
		i++;
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[382])) // secret codes
		{
			_menuStates = _MenuStates.optionSecretCodes;
		}
		i++;
		
		i++;
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[12])) // return
		{
			_menuStates = _MenuStates.mainMenu;
		}
		i++;

		GUI.EndGroup();
	}
	
	/// <summary>
	/// Shows one label-and-button row per setting while no resolution change is pending; after a
	/// change is applied it shows only the confirm prompt, and nothing at all during the first
	/// three seconds.
	/// </summary>
	void _GUI_OptionsGraphics()
	{
		if (_menuStates != _MenuStates.optionsGraphics)
		{
			return;	
		}
		
		
		float width = 680;
		float height = 700;
		float heightBtn = 300;
		float widthBtn = 200;
		float heightStart = 40;
		float difY = 50;
		float startY = 90;
		float startLabelY = 40;
		float startX = 40;
		string toogle = "ON";
		
		float i = 0;
		
		GUI.BeginGroup(new Rect(Screen.width / 2 - width / 2, _menuStartY, width, height));
		GUI.Box(new Rect(0, 0, width, height), string.Empty);
	
	
		if (!_resolutionChanged)
		{
			// resolutions
				toogle = "ON";
				// Rows here step from y 40 by 50; labels sit at x 40 and value buttons at x = 90 +
				// 300 = 390.
				GUI.Label(new Rect(startX, startLabelY + (i*difY), heightBtn, heightStart), TextsManager._textsList[47]); // resolution	
				
				string label = string.Empty;
				
				if (Application.isEditor)
				{
					// In the editor a fixed label is shown and Screen.resolutions is not indexed.
					label = "Res editor";
				}
				else
				{
					// Shows the width and height of the desired entry, not the one in effect, so
					// the label changes as the arrows are used before OK applies it.
					label = Screen.resolutions[_resolutionDesired].width.ToString() +"x"+ Screen.resolutions[_resolutionDesired].height.ToString();				
				}
				
				// groups half y
				if (GUI.Button(new Rect(startY + heightBtn - heightStart, startLabelY + (i*difY), heightStart, heightStart), "<")) // -
				{
					// The "<" button sits just left of the value at x 350 and ">" at x 390 + 200 =
					// 590; both only move the desired index, clamped by
					// _Graphics_Resolution_Change.
					_Graphics_Resolution_Change(-1);
				}
				// The middle button only displays the label; clicking it does nothing.
				if (GUI.Button(new Rect(startY + heightBtn, startLabelY + (i*difY), widthBtn, heightStart), label)) // resolution
				{
				}
				if (GUI.Button(new Rect(startY + heightBtn + (heightStart*5), startLabelY + (i*difY), heightStart, heightStart), ">")) // +
				{
					_Graphics_Resolution_Change(1);
				}
				
				i += 1;

			
			// One row per entry in SystemManager's camera effect options; a stored 0 reads OFF and
			// any other value ON, and the label text comes from consecutive entries starting at
			// index 52.
			for(int u=0; u<SystemManager.Instance._optCameraFXs.Length; u++)
			{
				if (SystemManager.Instance._optCameraFXs[u] == 0) {toogle = "OFF";} else {toogle = "ON";}
				GUI.Label(new Rect(startX, startLabelY + (i*difY), heightBtn, heightStart), TextsManager._textsList[52+u]); // camera fx
				if (GUI.Button(new Rect(startY + heightBtn, startLabelY + (i*difY), widthBtn, heightStart), toogle))
				{
					_Graphics_ChangeCameraFX(u);
				}
				i++;
			}
			
			if (SystemManager.Instance._optNatureDistance == 0) {toogle = TextsManager._textsList[13];} // low
			else if (SystemManager.Instance._optNatureDistance == 1) {toogle = TextsManager._textsList[14];} // medium
			else {toogle = TextsManager._textsList[15];} // high
				
			// Values 0 and 1 show low and medium; any other value shows high, matching the cycle
			// in _Graphics_ChangeNature.
			GUI.Label(new Rect(startX, startLabelY + (i*difY), heightBtn, heightStart), TextsManager._textsList[48]); // nature
			if (GUI.Button(new Rect(startY + heightBtn, startLabelY + (i*difY), widthBtn, heightStart), toogle))
			{
				_Graphics_ChangeNature();
			}
			i++;
			
			
			// Quality levels 0 to 2 show low, medium and high; any higher level shows ultra.
			if (QualitySettings.GetQualityLevel() == 0) { toogle = TextsManager._textsList[13]; } // low
			else if (QualitySettings.GetQualityLevel() == 1) { toogle = TextsManager._textsList[14]; } // medium
			else if (QualitySettings.GetQualityLevel() == 2) { toogle = TextsManager._textsList[15]; } // high
			else { toogle = TextsManager._textsList[16]; } // ultra
			
			// The quality shown is read from Unity's QualitySettings, not from a stored option.
			GUI.Label(new Rect(startX, startLabelY + (i*difY), heightBtn, heightStart), TextsManager._textsList[49]); // quality
			if (GUI.Button(new Rect(startY + heightBtn, startLabelY + (i*difY), widthBtn, heightStart), toogle))
			{
				_Graphics_ChangeQuality();
			}
			i++;
			
				
			if (SystemManager.Instance._optFullScreen == 0) { toogle = "OFF"; } else {  toogle = "ON"; }
			GUI.Label(new Rect(startX, startLabelY + (i*difY), heightBtn, heightStart), TextsManager._textsList[50]); // full screen
			if (GUI.Button(new Rect(startY + heightBtn, startLabelY + (i*difY), widthBtn, heightStart), toogle))
			{
				_Graphics_FullScreenToogle();
			}
			i++;
			
			if (SystemManager.Instance._optMusic == 0) { toogle = "OFF"; } else {  toogle = "ON"; }
			GUI.Label(new Rect(startX, startLabelY + (i*difY), heightBtn, heightStart), TextsManager._textsList[380]); // music
			if (GUI.Button(new Rect(startY + heightBtn, startLabelY + (i*difY), widthBtn, heightStart), toogle))
			{
				_Graphics_Music_Toogle();
			}
			i++;
			
			if (SystemManager.Instance._optSound == 0) { toogle = "OFF"; } else {  toogle = "ON"; }
			GUI.Label(new Rect(startX, startLabelY + (i*difY), heightBtn, heightStart), TextsManager._textsList[381]); // sound fx
			if (GUI.Button(new Rect(startY + heightBtn, startLabelY + (i*difY), widthBtn, heightStart), toogle))
			{
				_Graphics_Sound_Toogle();
			}
			i++;
			
			GUI.Label(new Rect(startX, startLabelY + (i*difY), heightBtn, heightStart), TextsManager._textsList[225]); // speed measure
			if (GUI.Button(new Rect(startY + heightBtn, startLabelY + (i*difY), widthBtn, heightStart), SystemManager.Instance._speedMeasure))
			{
				_Graphics_SpeedMeasure_Toogle();
			}
			i++;
			
			if (SystemManager.Instance._optBlood == 0) { toogle = "OFF"; } else {  toogle = "ON"; }
			GUI.Label(new Rect(startX, startLabelY + (i*difY), heightBtn, heightStart), TextsManager._textsList[367]); // blood
			if (GUI.Button(new Rect(startY + heightBtn, startLabelY + (i*difY), widthBtn, heightStart), toogle))
			{
				_Graphics_Blood_Toogle();
			}
			i++;
			
			// Pressing Return also counts as OK while this panel is drawn.
			if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startLabelY + (i*difY), heightBtn, heightStart), TextsManager._textsList[10]) || Input.GetKeyDown(KeyCode.Return)) // ok
			{
				// With a pending change OK applies it and starts the confirmation countdown, and
				// the panel stays open for the prompt; without one it simply goes back to options.
				if (_resolutionNeedsUpdate)
				{
					_Graphics_ChangeResolution();
				

				}
				else
				{
					_menuStates = _MenuStates.optionsScreen;
				}
			}
			i++;
			
			if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startLabelY + (i*difY), heightBtn, heightStart), TextsManager._textsList[11])) // cancel
			{
				// Cancel drops the unapplied pick by resetting desired to the index in effect.
				_resolutionDesired = _resolutionCurrent;
				_resolutionNeedsUpdate = false;
				_menuStates = _MenuStates.optionsScreen;
			}
			i++;
		}
		else
		{
			// The prompt waits until the three-second show timer has run out.
			if (_resolutionTimerToShow <= 0)
			{
				i++;
				// The remaining seconds are printed with "f0", so 6.6 appears as 7.
				GUI.Label(new Rect(0, startLabelY + (i*difY), width, heightStart), TextsManager._textsList[51] +" ("+ _resolutionConfirmTimer.ToString("f0")+")", "upperCenter");
				i++;
				i++;
				if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startLabelY + (i*difY), heightBtn, heightStart), TextsManager._textsList[10])) // yes
				{
					_Graphics_ResolutionConfirm();
				}
				i++;
				if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startLabelY + (i*difY), heightBtn, heightStart), TextsManager._textsList[11])) // no
				{
					_Graphics_ResolutionCancel();
				}
				i++;
			}
		}
			

			
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Shows the help text from TextsManager in a scroll view whose content height comes from
	/// SystemManager, with the return button anchored to the bottom at y = 500 - 5 - 40 = 455.
	/// </summary>
	void _GUI_OptionsInputs()
	{
		if (_menuStates != _MenuStates.optionsControls)
		{
			return;	
		}
		
		
		float width = 800;
		float height = 500;
		float heightBtn = 300;
		float heightStart = 40;
		float difY = 50;
		float startY = 10;
		
		float i = 0;
		
		GUI.BeginGroup(new Rect(Screen.width / 2 - width / 2, _menuStartY, width, height));
		GUI.Box(new Rect(0, 0, width, height), string.Empty);
		
		_scrollHelp = GUI.BeginScrollView(new Rect(10, 10, width-20, height-60), _scrollHelp, new Rect(0, 0, _scrollWidth, SystemManager.Instance._helpScrollSize));
			GUI.Label(new Rect(0, 0, width - _scrollWidth, SystemManager.Instance._helpScrollSize), TextsManager._helpTexts[0], "help1");		
		GUI.EndScrollView();
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, height-5 - heightStart, heightBtn, heightStart), TextsManager._textsList[12])) // return
		{
			_menuStates = _MenuStates.optionsScreen;
		}
		i++;
		
		GUI.EndGroup();
	}
	
	void _GUI_OptionsLanguage()
	{
		if (_menuStates != _MenuStates.optionsLanguage)
		{
			return;	
		}
		
		
		float width = 400;
		float height = 460;
		float heightBtn = 300;
		float heightStart = 40;
		float difY = 50;
		float startY = 30;
		
		float i = 0;
		
		GUI.BeginGroup(new Rect(Screen.width / 2 - width / 2, _menuStartY, width, height));
		GUI.Box(new Rect(0, 0, width, height), string.Empty);
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), "English"))
		{
			// Each button passes its fixed index, 0 to 5, to SystemManager._SetLanguage.
			SystemManager.Instance._SetLanguage(0);
		}
		i++;
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), "Português"))
		{
			SystemManager.Instance._SetLanguage(1);
		}
		i++;
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), "Deutsch"))
		{
			SystemManager.Instance._SetLanguage(2);
		}
		i++;
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), "Español"))
		{
			SystemManager.Instance._SetLanguage(3);
		}
		i++;
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), "Français"))
		{
			SystemManager.Instance._SetLanguage(4);
		}
		i++;
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), "Italiano"))
		{
			SystemManager.Instance._SetLanguage(5);
		}
		i++;
		// Second increment leaves a gap, so return lands at row 7, y = 30 + 7*50 = 380.
		i++;
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[12])) // return
		{
			_menuStates = _MenuStates.optionsScreen;
		}
		i++;
		
		GUI.EndGroup();
	}				

	void _GUI_Credits()
	{
		if (_menuStates != _MenuStates.credits)
		{
			return;	
		}
		
		
		float width = 600;
		float height = 650;
		float heightBtn = 300;
		float heightStart = 40;
		float difY = 50;
		float startY = 10;
		
		float i = 0;
		
		// Uses a fixed top of 50 rather than _menuStartY, leaving room for the 650-high box.
		GUI.BeginGroup(new Rect(Screen.width / 2 - width / 2, 50, width, height));
		GUI.Box(new Rect(0, 0, width, height), string.Empty);
		
		GUI.Label(new Rect(0, startY + (i*difY), width, height-50), TextsManager._textsList[29], "help2");
		// Jumps eleven rows past the credits text, which is 600 high, placing return at y = 10 +
		// 11*50 = 560.
		i += 11;
	
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*difY), heightBtn, 40), TextsManager._textsList[12])) // return
		{
			_menuStates = _MenuStates.mainMenu;
		}
		i++;
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Shows the last retired player's portrait, level, score and twelve statistics, or an empty
	/// silhouette when the stored user still has the default name.
	/// </summary>
	void _GUI_HallOfFame()
	{
		if (_menuStates != _MenuStates.hallOfFame)
		{
			return;	
		}
		
		// window
		float width = 500;
		float height = 600;
		
		// closing button
		float sizeBtn = 300;
		float sizeStart = 40;
		float startY = 30;
		
		float i = 0;
		
		/////////////////////////////////////
		// group
		GUI.BeginGroup(new Rect(Screen.width / 2 - width / 2, _menuStartY, width, height));
		GUI.Box(new Rect(0, 0, width, height), TextsManager._textsList[308]);
		/////////////////////////////////////
		
		
		// photo
		GUI.DrawTexture(new Rect(_hof_pictureStartX, _hof_pictureStartY, _hallFame_silhuette.width, _hallFame_silhuette.height), _hallFame_silhuette, ScaleMode.StretchToFill);
		
		// The gender portrait is drawn over the silhouette in the same rectangle; the level label
		// text is picked at index 109 plus the level value.
		if (_hallFame_user._name != DBManager.Instance._profileDefaultName) // there is one player?
		{	
			// photo
			GUI.DrawTexture(new Rect(_hof_pictureStartX, _hof_pictureStartY, _hallFame_silhuette.width, _hallFame_silhuette.height), _hallFame_genre[(int)_hallFame_user._gender], ScaleMode.StretchToFill);
			
			//////////////////////////////////////
			// name
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), _hallFame_user._name);
			// Each stat row moves down by _hof_difY from the picture's top plus 10.
			i++;
			
			// level
			string mode = string.Empty;
			// Realistic mode shows one text, and every other game mode shows the alternative.
			if (_hallFame_user._gameMode == _eGameMode.realistic)
			{
				mode = TextsManager._textsList[2];
			}
			else
			{
				mode = TextsManager._textsList[3];
			}
			
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[109+(int)_hallFame_user._level] +" ("+ mode +")");
			i++;
			
			//////////////////////////////////////
			// score
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[88].ToUpper() +": "+ _hallFame_user._score.ToString());
			i++;
			
			// space
			i++;
			
			// arrested
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[83] +": "+ _hallFame_user._statistics[0].ToString());
			i++;
			
			// dead
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[84] +": "+ _hallFame_user._statistics[1].ToString());
			i++;
			
			// jailbreak
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[85] +": "+ _hallFame_user._statistics[2].ToString());
			i++;
			
			// steal bike
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[86] +": "+ _hallFame_user._statistics[3].ToString());
			i++;
			
			
			// online  time
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[87] +": "+ Utils.ConvertRealTime(_hallFame_user._statistics[4], ConvertTimeType.hms));
			// Entry 4 of the statistics is formatted as hours, minutes and seconds by
			// Utils.ConvertRealTime; the other entries are printed as plain numbers.
			i++;
			
			
			// coins collected
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[91] +": "+ _hallFame_user._statistics[5].ToString());
			i++;
			
			// accidents
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[92] +": "+ _hallFame_user._statistics[6].ToString());
			i++;
			
			// npcs hit
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[93] +": "+ _hallFame_user._statistics[7].ToString());
			i++;
			
			
			// missions complted
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[94] +": "+ _hallFame_user._statistics[8].ToString());
			i++;
			
			// missions failed
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[95] +": "+ _hallFame_user._statistics[9].ToString());
			i++;
			
			
			// passengers boarded
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[96] +": "+ _hallFame_user._statistics[10].ToString());
			i++;
			
			// police cars destroyed
			GUI.Label(new Rect(10, _hof_pictureStartY + 10 + (i*_hof_difY), 500, 30), TextsManager._textsList[97] +": "+ _hallFame_user._statistics[11].ToString());
			i++;
			//////////////////////////////////////
		}
		else
		{
			// Fifteen empty rows stand in for the stats; with stats shown i reaches 16, so the two
			// return positions differ by one row.
			i++;
			i++;
			i++;
			i++;
			i++;
			i++;
			i++;
			i++;
			i++;
			i++;
			i++;
			i++;
			i++;
			i++;
			i++;
		}
		
		
		
		i++;
	
	
		//////////////////////////////////////////
		// closing
		if (GUI.Button(new Rect(width / 2 - sizeBtn / 2, startY + (i*_hof_difY), sizeBtn, sizeStart), TextsManager._textsList[12])) // return
		{
			// With the default _hof_difY of 30 the return button sits at y = 30 + 17*30 = 540 when
			// stats are shown, or 510 when empty, both inside the 600-high box.
			_menuStates = _MenuStates.mainMenu;
		}
		i++;
		//////////////////////////////////////////
		
		
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Row spacing here reuses _hof_difY; with 30 the label is at y 60, the field at 90, OK at 150
	/// and back at 210.
	/// </summary>
	void _GUI_SecretCodes()
	{
		if (_menuStates != _MenuStates.optionSecretCodes)
		{
			return;	
		}
		
		
		float width = 400;
		float height = 300;
		float heightBtn = 300;
		float heightStart = 40;
		float startY = 30;
		
		float i = 0;
		
		GUI.BeginGroup(new Rect(Screen.width / 2 - width / 2, _menuStartY, width, height));
		GUI.Box(new Rect(0, 0, width, height), TextsManager._textsList[382]);
		
		
		i++;
		GUI.Label(new Rect(width / 2 - heightBtn / 2, startY + (i*_hof_difY), heightBtn, heightStart), TextsManager._textsList[383], "help2");
		i++;
		
		// The third argument caps the typed code at 15 characters.
		_secretCodesField = GUI.TextField(new Rect(width / 2 - heightBtn / 2, startY + (i*_hof_difY), heightBtn, heightStart), _secretCodesField, 15);
		
		
		i++;
		
		i++;
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*_hof_difY), heightBtn, 40), TextsManager._textsList[10])) // ok
		{
			_SecretCodes_TryCode();
		}
		i++;
		
		i++;
		
		if (GUI.Button(new Rect(width / 2 - heightBtn / 2, startY + (i*_hof_difY), heightBtn, 40), TextsManager._textsList[12])) // back
		{
			_menuStates = _MenuStates.optionsScreen;
		}
		i++;
		
		GUI.EndGroup();
	}
	
	
	/// <summary>
	/// Entry point for a slot click; it logs the choice, records the slot in DBManager, and starts
	/// either a new or a saved career by the slot's name.
	/// </summary>
	void _Career_Select(int arrayPos)
	{
		
		// Ignored unless the career panel is active, so repeated clicks in later GUI events do
		// nothing once the state changes below.
		if (_menuStates != _MenuStates.careerScreen)
		{
			return;
		}
		
		SystemManager._SaveLog(name, "Selected career "+ arrayPos, false);
		
		// Moving to careerSelecting right away hides the career panel, since no panel draws for
		// this state.
		_menuStates = _MenuStates.careerSelecting;
		
		DBManager.Instance._profileIdPosition = arrayPos;
		UserData userProfile = DBManager.Instance._profilesLoaded[arrayPos];
		
		// The name is uppercased before the comparison, so a stored name that differs from the
		// default only by letter case is also treated as a new career.
		if (userProfile._name.ToUpper() == DBManager.Instance._profileDefaultName)
		{
			SystemManager._SaveLog(name, "Creating new career with profile: "+ userProfile._name, false);
			
			_Game_Start_NewCareer(userProfile);
		}
		else
		{
			SystemManager._SaveLog(name, "Continuing saved career with profile: "+ userProfile._name, false);
			
			_Game_Start_SavedCareer(userProfile);
		}
		
	}
	
	// delete one
	void _Career_Delete(int arrayPos)
	{
		// Runs only from the career panel; after DBManager deletes the slot the prompt flags are
		// cleared so the slot list returns.
		if (_menuStates != _MenuStates.careerScreen)
		{
			return;
		}
		
		SystemManager._SaveLog(name, "Deleting career "+ arrayPos, false);
		
		DBManager.Instance._DeleteProfile(arrayPos);
		SystemManager._SaveLog(name, "Profile deleted: "+ arrayPos.ToString(), false);
		
		_willDeleteProfile = false;
		_profileSelectedToDelete = -1;
	}
	
	/// <summary>
	/// Marks the start as new and makes the chosen profile active before the scene is picked,
	/// because the scene choice reads that flag.
	/// </summary>
	void _Game_Start_NewCareer(UserData profileSelected)
	{
		DBManager.Instance._isStartingNewGame = true;

		SystemManager._SaveLog(name, "New profile active, starting game!", false);
		DBManager.Instance._profileActive = profileSelected;
		_Game_LoadSceneBasedOnPlayer();
		
	}
	
	void _Game_Start_SavedCareer(UserData profileSelected)
	{
		DBManager.Instance._isStartingNewGame = false;
		
		SystemManager._SaveLog(name, "Saved profile now active, starting game, selecting house as spawn point!", false);
		DBManager.Instance._profileActive = profileSelected;
		// A saved career always spawns the player inside the house, whatever spawn place was
		// stored.
		profileSelected._currentSpawnPlayerPlace = _eSpawnPlayerPlace.playerInsideHouse;
		_Game_LoadSceneBasedOnPlayer();
		
	}
	
	/// <summary>
	/// Starts the faded change to the scene and texture matching DBManager's new-game flag, then
	/// sets loadingScene so no panel stays on screen during the fade.
	/// </summary>
	void _Game_LoadSceneBasedOnPlayer()
	{
		if (DBManager.Instance._isStartingNewGame)
		{
			SystemManager.Instance._ChangeSceneWithFade(_sceneForNewGame, _textureForNewGame);
		}
		else
		{
			SystemManager.Instance._ChangeSceneWithFade(_sceneForSavedGame, _textureForSavedGame);
		}

		_menuStates = _MenuStates.loadingScene;
		
		SystemManager._SaveLog(name, "LOADING NEW SCENE - FAZER CHECK AQUI DE QUAL CENA DEVE JOGADOR O JOGADOR (no momento vai ser sempre da casa dele)", false);
	}
	
	// change the resolution selected value
	void _Graphics_Resolution_Change(int increment)
	{
		// Clamps the index to the range from 0 to total minus 1, upper bound first: with 5
		// resolutions, 4 + 1 becomes 4, and 0 - 1 becomes 0; with none the result is 0.
		_resolutionDesired += increment;
		 
		if (_resolutionDesired >= _resolutionTotal)
		{
			_resolutionDesired = _resolutionTotal - 1;
		}
		
		if (_resolutionDesired < 0)
		{
			_resolutionDesired = 0;
		}
		
		// Returning to the index in effect clears the pending flag, so OK then just leaves the
		// panel.
		if (_resolutionDesired != _resolutionCurrent)
		{
			_resolutionNeedsUpdate = true;			
		}
		else
		{
			_resolutionNeedsUpdate = false;			
		}
		
	}
	
	// change resolution
	void _Graphics_ChangeResolution()
	{
		// Remembers the index in effect before switching, so a cancel or timeout can restore it.
		_resolutionOldSelected = _resolutionCurrent;
		
		// set resolution to new position
		SystemManager.Instance._SetResolutionDirectly(_resolutionDesired);
	
		// The ten-second confirm window and three-second prompt delay both start now and are
		// counted down in Update.
		_resolutionConfirmTimer = 10;
		_resolutionTimerToShow = 3;
		_resolutionChanged = true;
	}
	
	/// <summary>
	/// Accepting makes the desired index the current one and stops the countdown, so Update goes
	/// back to doing nothing.
	/// </summary>
	void _Graphics_ResolutionConfirm()
	{
		_resolutionConfirmTimer = 0;
		_resolutionChanged = false;
		 _resolutionNeedsUpdate = false;
		 _resolutionCurrent = _resolutionDesired;
	}
	
	/// <summary>
	/// Reached from the no button or when the confirm timer runs out; the previous resolution is
	/// reapplied and all three indexes are set back to it.
	/// </summary>
	void _Graphics_ResolutionCancel()
	{
		SystemManager.Instance._SetResolutionDirectly(_resolutionOldSelected);
		
		_resolutionNeedsUpdate = false;
		_resolutionCurrent = _resolutionOldSelected;
		_resolutionDesired = _resolutionOldSelected;
		_resolutionConfirmTimer = 0;
		_resolutionChanged = false;
	}
	
	void _Graphics_ChangeCameraFX(int nrGraphic)
	{
		SystemManager.Instance._Graphics_Fx_Toogle(nrGraphic);
	}
	
	/// <summary>
	/// Cycles 0 to 1 to 2 and back to 0; any value other than 0 or 1 goes to 0.
	/// </summary>
	void _Graphics_ChangeNature()
	{
		if (SystemManager.Instance._optNatureDistance == 0)
		{
			SystemManager.Instance._SetNatureDistance(1);
		}
		else if (SystemManager.Instance._optNatureDistance == 1)
		{
			SystemManager.Instance._SetNatureDistance(2);
		}
		else
		{
			SystemManager.Instance._SetNatureDistance(0);
		}
	}
	
	/// <summary>
	/// Cycles the level 0, 1, 2, 3 and back to 0; any level above 2 also goes to 0.
	/// </summary>
	void _Graphics_ChangeQuality()
	{
		if (QualitySettings.GetQualityLevel() == 0)
		{
			SystemManager.Instance._SetQualityLevel(1);
		}
		else if (QualitySettings.GetQualityLevel() == 1)
		{
			SystemManager.Instance._SetQualityLevel(2);
		}
		else if (QualitySettings.GetQualityLevel() == 2)
		{
			SystemManager.Instance._SetQualityLevel(3);
		}
		else
		{
			SystemManager.Instance._SetQualityLevel(0);
		}
	}
	
	/// <summary>
	/// These toggles forward to SystemManager, and the panel shows the new state on its next pass
	/// by reading the options again.
	/// </summary>
	void _Graphics_FullScreenToogle()
	{
		SystemManager.Instance._Graphics_FullScreen_Toogle();
	}
	
	void _Graphics_Music_Toogle()
	{
		SystemManager.Instance._Music_Toogle();
	}
	
	void _Graphics_Sound_Toogle()
	{
		SystemManager.Instance._SoundFx_Toogle();
	}
	
	void _Graphics_SpeedMeasure_Toogle()
	{
		SystemManager.Instance._SpeedMeasure_Toogle();
	}
	
	void _Graphics_Blood_Toogle()
	{
		SystemManager.Instance._Blood_Toogle();
	}
	
////////////////////////////
// stuff
// hall of fame
	void _HallOfFame_Open()
	{
		// Copies the user DBManager holds and switches the state, so the panel reads a value set
		// before its first draw.
		_hallFame_user = DBManager.Instance._hallOfFameUser;
		
		_menuStates = _MenuStates.hallOfFame;
	}
	
	/// <summary>
	/// Compares the typed text exactly, including letter case, against two codes stored in
	/// SystemManager; a match shows a success message, unlocks that item and plays a sound, and any
	/// other text shows a failure message with a warning sound.
	/// </summary>
	void _SecretCodes_TryCode()
	{
		// bmx
		if (_secretCodesField == SystemManager.Instance._publisherSecretCode1)
		{
			SystemManager.Instance._CreateFadeText(TextsManager._textsList[384]);
			SystemManager.Instance._SecretCodes_UnlockItem1(1);
			AudioManager.Instance._PlayGeneric((int)_eGenericSoundList.purchaseSuccess);
		}
		// mule
		else if (_secretCodesField == SystemManager.Instance._publisherSecretCode2)
		{
			SystemManager.Instance._CreateFadeText(TextsManager._textsList[384]);
			SystemManager.Instance._SecretCodes_UnlockItem2(1);
			AudioManager.Instance._PlayGeneric((int)_eGenericSoundList.purchaseSuccess);
		}
		else
		{
			SystemManager.Instance._CreateFadeText(TextsManager._textsList[385]);
			AudioManager.Instance._PlayGeneric((int)_eGenericSoundList.warning);
		}
		
		// Re-checks the unlocked options so a newly unlocked item appears at once, then empties
		// the field for the next try.
		_SecretCodes_CheckObjsInScene();
		
		_secretCodesField = string.Empty;
	}
	
	/// <summary>
	/// Only turns objects on when their option equals 1; it never turns them off, so calling it
	/// again is harmless.
	/// </summary>
	void _SecretCodes_CheckObjsInScene()
	{
		if (SystemManager.Instance._optSecretItem1 == 1)
		{
			_secretCode1Obj.SetActive(true);
		}
		
		if (SystemManager.Instance._optSecretItem2 == 1)
		{
			_secretCode2Obj.SetActive(true);
		}
	}
	
}
