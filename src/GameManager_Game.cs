using UnityEngine;

public partial class GameManager : MonoBehaviour 
{
	//##################################
	private void _Game_CheckStart()
	{
		//first does gamemanager is being controlled the player or the scene already has player instantiated
		_gameState = _eGameState.starting;	
		
		
		//load db settings
		if(_loadCustomDataFromDB)
		{
			_weatherTimeForChanging = DBManager.Instance._generalManager_weatherBaseTimeChanger;
			_weatherChanceToRain = DBManager.Instance._generalManager_weatherChanceToRain;
			
			_onDutyShiftTime = DBManager.Instance._generalManager_onDutyShiftTime;
			_offDutyShiftTime = DBManager.Instance._generalManager_offDutyShiftTime;

			_energyRecover_whenSleeping = DBManager.Instance._generalManager_statusEnergyRecWhenSleeping;
			_healthRecover_whenSleeping = DBManager.Instance._generalManager_statusHealthRecWhenSleeping;
			
			_hungryNeedsDecreaseWithTime = DBManager.Instance._generalManager_statusHungryDecWithTime;
			_energyDecreaseWithTime = DBManager.Instance._generalManager_statusEnergyDecWithTime;
			_stressDecreaseWithTime = DBManager.Instance._generalManager_statusStressDecWithTime;
			
			_fuelCost = DBManager.Instance._generalManager_fuelCost;
			_fixVehicleCosts = DBManager.Instance._generalManager_fixVehicleCost;
			_fixVehicleTowCost = DBManager.Instance._generalManager_fixVehicleTowCost;
			
			_foodCost = DBManager.Instance._generalManager_foodCost;
			_foodHungerRecover = DBManager.Instance._generalManager_foodHungerRec;
			
			_hospitalHealCost = DBManager.Instance._generalManager_hospitalHealCost;
			_hospitalHealRecover = DBManager.Instance._generalManager_hospitalHealRecover;
			
			_taxiBaseCost = DBManager.Instance._generalManager_taxiBaseCost;
			
			_stressReplenish_nap = DBManager.Instance._generalManager_stressReplenishNap;
			_stressReplenish_watchTv = DBManager.Instance._generalManager_stressReplenishTv;
			_stressReplenish_takeShower = DBManager.Instance._generalManager_stressReplenishShower;
		}
		
		
		
		
		//if is starting new game, play cut scene leading to tutorial
		if(DBManager.Instance._isStartingNewGame && !_quickTest)
		{
			SystemManager._SaveLog(name, "Starting CUT SCENE - New game", false);
			_Game_StartTUTORIAL();
		}
		//if has load new scene, start game normally
		else
		{
			SystemManager._SaveLog(name, "STARTING GAME NORMALLY", false);
			// Delayed one second by a scaled Invoke; the tutorial path starts at once.
			Invoke("_Game_StartNORMAL", 1);
		}		
	}
	
	//##################################
	private void _Game_CreatePlayerInstance(_eGender gender)
	{
		SystemManager._SaveLog(name, "Player instantiated in scene", false);
		
		Transform spawnPlayerPos = _mapControlDatas[(int)_userData._currentSpawnPlayerPlace]._playerSpawnPlace;
		
		//to be able to create test in each scene
		if(_quickTest)
		{
			// Quick test maps a build index to a fixed spawn id, and any other scene uses id 0.
			// The same table appears in both vehicle creators and must stay in step.
			int testPlaceId = 0;
			if(Application.loadedLevel == 3){//mapCenter
				testPlaceId = 1;
			}
			else if(Application.loadedLevel == 4){//mapNorthwest
				testPlaceId = 22;
			}			
			else if(Application.loadedLevel == 7){//PlayerHouse
				testPlaceId = 10;
			}
			else if(Application.loadedLevel == 6){//miniMarket
				testPlaceId = 17;
			}
			else if(Application.loadedLevel == 8){//Factory
				testPlaceId = 9;
			}
			else if(Application.loadedLevel == 9){//MapEast
				testPlaceId = 6;
			}
			else if(Application.loadedLevel == 10){//MapCenter_PubInside
				testPlaceId = 16;
			}	
			else if(Application.loadedLevel == 11){//MapCenter_GasPubInside
				testPlaceId = 13;
			}
			
			SystemManager._SaveLog(name, "FAZENDO SPAWN DE TESTE: JOGADOR (" + testPlaceId.ToString() + ")", false);	
			spawnPlayerPos = _mapControlDatas[testPlaceId]._playerSpawnPlace;
		}
		
		SystemManager.Instance._CreateFadeInThenOutFx(2.5f);
		Instantiate(_prefabsPlayerController[(int)gender], spawnPlayerPos.position, spawnPlayerPos.rotation);
		// From here on, scene changes take the player-creating branch in _Game_OnSceneChanged.
		_createPlayerFromGameManager = false;
	}
	
	//##################################
	public void _Game_CreatePoliceVehicleInstance(_eVehiclePoliceType vehicleNr, bool spawnAtStore, bool spawnAtVehiclePos)
	{
		SystemManager._SaveLog(name, "Police Vehicle instantiated in scene", false);
		
		Transform spawnVehiclePos = _mapControlDatas[(int)_userData._currentSpawnPlayerPlace]._vehicleSpawnPlace;
		
		_userData._vehiclePoliceSelected = vehicleNr;
		
		//to be able to create test in each scene
		if(_quickTest)
		{
			int testPlaceId = 0;
			if(Application.loadedLevel == 3){//mapCenter
				testPlaceId = 1;
			}
			else if(Application.loadedLevel == 4){//mapNorthwest
				testPlaceId = 22;
			}			
			else if(Application.loadedLevel == 7){//PlayerHouse
				testPlaceId = 10;
			}
			else if(Application.loadedLevel == 6){//miniMarket
				testPlaceId = 17;
			}
			else if(Application.loadedLevel == 8){//Factory
				testPlaceId = 9;
			}
			else if(Application.loadedLevel == 9){//MapEast
				testPlaceId = 6;
			}	
			else if(Application.loadedLevel == 10){//MapCenter_PubInside
				testPlaceId = 16;
			}	
			else if(Application.loadedLevel == 11){//MapCenter_GasPubInside
				testPlaceId = 13;
			}
			
			SystemManager._SaveLog(name, "FAZENDO SPAWN DE TESTE: VEICULO POLICIAL (" + testPlaceId.ToString() + ")", false);	
			spawnVehiclePos = _mapControlDatas[testPlaceId]._vehicleSpawnPlace;
		}
		
		//override lets spawn car from store
		if(spawnAtStore){
			// Overrides apply in order, so spawnAtVehiclePos wins over the store, which wins over
			// quick-test and map positions.
			spawnVehiclePos = VehicleSellManager.Instance._vehiclePoliceStoreSpawn;
		}
		
		//override lets spawn at the same post
		if(spawnAtVehiclePos){
			// Moves the current vehicle's own transform 1 unit up, and the new vehicle spawns
			// there; _vehicleInUse must exist when this flag is set. Destroy below is deferred to
			// the end of the frame, so the position is still readable at Instantiate.
			spawnVehiclePos = _vehicleInUse.transform;
			spawnVehiclePos.position += new Vector3(0, 1, 0);//avoid car collide ground
		}
		
		
		
		//destroy previous vehicle if there is
		if(_vehicleInUse != null){
			Destroy(_vehicleInUse.gameObject);
			SystemManager._SaveLog(name, "PLAYER VEHICLE DESTROYED", false);
		}
		
		// vehicleNr must be a valid index into _prefabsPolice Vehicles.
		GameObject obj = (GameObject)Instantiate(_prefabsPoliceVehicles[(int)vehicleNr], spawnVehiclePos.position, spawnVehiclePos.rotation);			
		
		_vehicleInUse = obj.GetComponent<VehicleCarController>();
		_vehicleInUse._SetPlayerVehicle();
		
		if(PlayerController.Instance != null){
			PlayerController.Instance._vehicleDriving = _vehicleInUse;
		}
		
		//load some customizes
		_Player_CustomizeVehicle_ChangeWheel(true);	
		// These run after _vehicleInUse and the player's _vehicleDriving point at the new vehicle.
		_Player_CustomizeVehicle_ChangeLightbars(true);	
		_Player_CustomizeVehicle_ChangeVisualStyle(true);	
		_Player_CustomizeVehicle_ChangeSirenMainLightColor(true);	
		_Player_CustomizeVehicle_ChangeSirenSecondaryLightColor(true);	
		_Player_CustomizeVehicle_RestoreFuelAndDamage();
	}
	
	//##################################
	private void _Game_CreateCivilianVehicleInstance(_eVehicleCivilianType vehicleNr, _eColors color, bool spawnAtStore)
	{
		SystemManager._SaveLog(name, "Civilian Vehicle instantiated in scene", false);
		
		Transform spawnVehiclePos = _mapControlDatas[(int)_userData._currentSpawnPlayerPlace]._vehicleSpawnPlace;
		
		_userData._vehicleCivilianSelected = vehicleNr;
		
		//to be able to create test in each scene
		if(_quickTest)
		{
			int testPlaceId = 0;
			if(Application.loadedLevel == 3){//mapCenter
				testPlaceId = 1;
			}
			else if(Application.loadedLevel == 4){//mapNorthwest
				testPlaceId = 22;
			}			
			else if(Application.loadedLevel == 7){//PlayerHouse
				testPlaceId = 10;
			}
			else if(Application.loadedLevel == 6){//miniMarket
				testPlaceId = 17;
			}
			else if(Application.loadedLevel == 8){//Factory
				testPlaceId = 9;
			}
			else if(Application.loadedLevel == 9){//MapEast
				testPlaceId = 6;
			}	
			else if(Application.loadedLevel == 10){//MapCenter_PubInside
				testPlaceId = 16;
			}	
			else if(Application.loadedLevel == 11){//MapCenter_GasPubInside
				testPlaceId = 13;
			}
			
			SystemManager._SaveLog(name, "FAZENDO SPAWN DE TESTE: VEICULO CIVIL (" + testPlaceId.ToString() + ")", false);	
			spawnVehiclePos = _mapControlDatas[testPlaceId]._vehicleSpawnPlace;
		}
		
		//override lets spawn car from store
		if(spawnAtStore){
			spawnVehiclePos = VehicleSellManager.Instance._vehicleCivilianStoreSpawn;
		}
		
		//destroy previous vehicle if there is
		if(_vehicleInUse != null){
			Destroy(_vehicleInUse.gameObject);
			SystemManager._SaveLog(name, "PLAYER VEHICLE DESTROYED", false);
		}
		
		GameObject obj = (GameObject)Instantiate(_prefabsCivilianVehicles[(int)vehicleNr], spawnVehiclePos.position, spawnVehiclePos.rotation);			
		
		_vehicleInUse = obj.GetComponent<VehicleCarController>();
		_vehicleInUse._SetPlayerVehicle();
		
		if(PlayerController.Instance != null){
			PlayerController.Instance._vehicleDriving = _vehicleInUse;
		}
		
		_Player_CustomizeVehicle_RestoreFuelAndDamage();
	}
	
	//##################################
	private void _Game_StartTUTORIAL()
	{
		// _gameState is set to cutScene before the hour change below. That lets
		// _CalendarTime_Handle run, and any period change then counts as a day/night switch.
		_isInTutorial = true;
		
		//let time stop
		_Game_SetTIMERUNNING(false);
		
		//set game state to NONE so no inputs could start
		_gameState = _eGameState.cutScene;
		
		//start at player's house
		_userData._currentSpawnPlayerPlace = _eSpawnPlayerPlace.playerIntroScene;		
		_userData._lastSpawnPlayerPlace = _eSpawnPlayerPlace.playerIntroScene;//from here player will start game
		// Cleared here so a later _Game_CheckStart takes the normal start.
		DBManager.Instance._isStartingNewGame = false;//show that it wont be needed anymore		
		//set day starting time		
		_DayTime_ChangeHour(23);
		
		//load a fadeity transition effect
		SystemManager.Instance._CreateFadeInThenOutFx_WHITE(1);
		
		//start cut scene
		Instantiate(_cutScenes[0], Vector3.zero, Quaternion.identity);
		
		//put camera in cutScene mode in GameManager loop
		CameraManager.Instance._SetCam_CutScene();
	}
	
	//##################################
	public void _Game_StartNORMAL()
	{
		if(CityManager.Instance != null  && !CityManager.Instance._doNotPopulateAtStart)
		{			
			CityManager.Instance._Npcs_StartPopulate();
			CityManager.Instance._Vehicles_StartPopulate();//traffic manager needs to be called AFTER player is instantiated
		}
		
		//scene music stop if is off duty, if onduty dont touch is - scene with music is usual a police scene	
		if(_dutyMode == _eDutyMode.offDuty && Application.loadedLevel != (int)_eScenes.MainMenu && Application.loadedLevel != (int)_eScenes.MapCenter && Application.loadedLevel != (int)_eScenes.PoliceStation){
			AudioManager.Instance._PlayMusic_OffDutyMission();				
		}
		else{
			AudioManager.Instance._StopMusic();				
		}
		
		
		//normal reset
		_Game_Play(true);
	}
	
	//##################################
	public void _Game_Play(bool resetCamToFps)
	{	
		//##################################
		//mark this bool to let this method know if game is coming from pause or not
		bool comeFromPause = false;
		// Must be read before _gameState is set to playing below, because it decides between the
		// resume path and the new-scene path.
		if(_gameState == _eGameState.paused || _gameState == _eGameState.pausedMsg){
			comeFromPause = true;
		}
		
		//avoid player send inputs for a while
		_inputsTimerLocked = .5f;
		
		//if game paused, and player clicked play, hide mouse again
		_gameState = _eGameState.playing;
		
		//just in case time was paused (ex.: player paused and hitted play)
		Time.timeScale = 1;
		
		
		
		//##################################
		//----- player is loading a new scene -----
		//comming from outside - need to instantiate new components, spawn player etc
		if(!comeFromPause)
		{	
			SystemManager._SaveLog(name, "NEW SCENE LOADED!", false);
			
			//load player
			if(PlayerController.Instance == null)
			{
				if(_quickTest)
				{
					//for tests use the chosen test character
					_userData._gender = _quickTestCharacter;
					
					//load police vehicle
					_userData._vehiclePoliceSelected = _quickTestVehiclePolice;
					
					//load civilian vehicle
					_userData._vehicleCivilianSelected = _quickTestVehicleCivilian;
				}
				
				//fade
				SystemManager.Instance._CreateFadeInThenOutFx(1f);
				
				//load a scene, lets create a player
				_Game_CreatePlayerInstance(_userData._gender);
				
				//avoid communtiy service to destroy current item
				if (_userData._vehicleCivilianSelected != _eVehicleCivilianType.none && _dutyMode == _eDutyMode.offDuty){
					
					// A civilian car spawns only when one is owned and the player is off duty;
					// otherwise the police car is spawned.
					_Game_CreateCivilianVehicleInstance(_userData._vehicleCivilianSelected, _userData._vehicleCivilianColor, false);
					
				}
				else{//### police loader
					
					_Game_CreatePoliceVehicleInstance(_userData._vehiclePoliceSelected, false, false);					
				}
				
				//optimise connection between vehicle and map system			
				if(KGFMapSystem.Instance != null){
					KGFMapSystem.Instance.SetTarget(PlayerController.Instance.gameObject);
				}				
			}
			
			//is going out from vehicle, lets avoid spawn new vehicle and new player			
			else
			{
				Transform tempTransform;
				
				// A driving player keeps its place in the vehicle unless a taxi ride moves it.
				if(!PlayerController.Instance._isDriving || _taxiDestiny != _eCityDestinys.none){			
					//set player spawn position - need to be first done bellow at some code					
					tempTransform = _mapControlDatas[(int)_userData._currentSpawnPlayerPlace]._playerSpawnPlace;					
					
					//override if use taskiy
					if(_taxiDestiny != _eCityDestinys.none){
						SystemManager._SaveLog(name, "Player came from Taxi cab", false);
						tempTransform = _taxiDestinySpawns[(int)_taxiDestiny];
					}				
					
					PlayerController.Instance.transform.position = tempTransform.position;
					PlayerController.Instance.transform.rotation = tempTransform.rotation;
				}
				
				
				//but has already vehicleInUse in global scene
				if(_vehicleInUse != null)
				{
					//set player spawn position - need to be first done bellow at some code					
					tempTransform = _mapControlDatas[(int)_userData._currentSpawnPlayerPlace]._vehicleSpawnPlace;
					if(_taxiDestiny != _eCityDestinys.none){
						tempTransform = _taxiDestinySpawns_vehicles[(int)_taxiDestiny];						
					}
					_vehicleInUse.transform.position = tempTransform.position;
					_vehicleInUse.transform.rotation = tempTransform.rotation;
					_vehicleInUse._PhysicsEnableBack();					
					
				}
				
				// Cleared only after both the player and vehicle spawns have read it.
				_taxiDestiny = _eCityDestinys.none;
				
				
				//player was at tutorial, lets set him free
				if(_isInTutorial){
					_isInTutorial = false;
					PlayerController.Instance._CancelTutorialMode();
				}
				
				//optimise connection between vehicle and map system			
				if(KGFMapSystem.Instance != null){
					KGFMapSystem.Instance.SetTarget(PlayerController.Instance.gameObject);
				}
			}
			
			
			//check if guis are required in this scene
			if(_vehicleInUse != null){
				_Vehicle_SetMarker(true);
			}else{
				_Vehicle_SetMarker(false);
			}
			
			if(_userData._gameMode == _eGameMode.realistic){
				_realisticMode = true;
			}
			else{
				_realisticMode = false;
			}
			
			//prepare hour handling
			_lastSavedHour = _userData._calendar._currentHour;
			
			//let time pass if was previous saved
			_Game_SetTIMERUNNING(_mapControlDatas[(int)_userData._currentSpawnPlayerPlace]._dayTimeWillRun);
			
			//set player playable again
			PlayerController.Instance._Condition_SetIsPlayable(true, resetCamToFps);
			PlayerPhysicsManager.Instance._StartCheckingPhysics();
			
			//games where player is not the focus (has cutScene logic to make camera lose focus - so the engine cant put player in camera focus)
			_playerIsNotTheFocus = _mapControlDatas[(int)_userData._currentSpawnPlayerPlace]._playerIsNotTheFocus;
			// Scenes flagged by _playerIsNotTheFocus keep the camera as it is and show the mouse.
			if(!_playerIsNotTheFocus)
			{
				if(PlayerController.Instance._isDriving){
					CameraManager.Instance._SetCam_CarMode();
				}
				else{
					CameraManager.Instance._SetCam_PlayerMode();
				}
			}
			else{
				InputsManager.Instance._ShowMouse();
			}
			
			//some scenes can create missions
			_canCreateMissions = _mapControlDatas[(int)_userData._currentSpawnPlayerPlace]._canCreateMissions;
			
			//backup that everything is setted, we can spawn missions here
			if(_canCreateMissions){
				MissionManager.Instance._Mission_PrepareSceneForMissions();
			}
		}
		
		AudioManager.Instance._SetSfxPause(false);
		
		//lock mouse again and hide cursor
		if(!PlayerController.Instance._isUsingComputer && !PlayerController.Instance._isUsingWardrobe && !PlayerController.Instance._isUsingBed && !_playerIsNotTheFocus && !PlayerHUD.Instance._inGameHudOpen){
			// The mouse stays free while a computer, wardrobe, bed, in-game HUD or unfocused scene
			// needs it.
			InputsManager.Instance._LockMouse();
		}
		
		//hud
		_Player_MapMINI_Toogle(true);
		_Player_MapBIG_Toogle(false);
		
		// Runs on every call, including a resume from pause.
		_Game_SAVE();
		
		SystemManager._SaveLog(name, " \n\n===== GAME IS PLAYABLE =====\n\n ", false);
	}
	
	//##################################
	public void _Game_Pause()
	{
		//dont let pause during some scenes like CUT SCENES
		if(SystemManager.Instance._hideAllGuiHud){
			// Each guard returns before any state changes, so a refused pause leaves sound, maps
			// and time untouched.
			return;
		}			
		
		//dont let pause in free cam
		if(CameraManager.Instance._getCameraMode == _eCameraType.freeCam || CameraManager.Instance._getCameraMode == _eCameraType.undefined || CameraManager.Instance._getCameraMode == _eCameraType.cutScene){
			return;
		}
		
		//dont let pause when player is dead
		if(_isPlayerDead){
			return;
		}
		
		AudioManager.Instance._SetSfxPause(true);
		
		_Player_MapBIG_Toogle(false);
		_Player_MapMINI_Toogle(false);
		
		//pausing
		_gameState = _eGameState.paused;
		// timeScale 0 also halts Invoke and InvokeRepeating timers, so the calendar and
		// hours-played ticks stop.
		Time.timeScale = 0;
		
		//back mouse cursor
		InputsManager.Instance._ShowMouse();
		
		
		SystemManager._SaveLog(name, " ===== GAME IS PAUSED ===== ", false);
	}
	
	//##################################
	public void _Game_PauseForMessage()
	{
		//pausing
		_gameState = _eGameState.pausedMsg;
		// No guards here; pausedMsg counts as a pause for _Game_Play, which resumes it.
		Time.timeScale = 0;
		
		//back mouse cursor
		InputsManager.Instance._ShowMouse();
		
		
		SystemManager._SaveLog(name, " ===== GAME IS PAUSED FOR MESSAGE ===== ", false);
	}
	
	//##################################
	public void _Game_QuitApp()
	{
		SystemManager._SaveLog(name, " ===== EXITING GAME ===== ", false);
		Application.Quit();
	}
	
	//##################################
	public void _Game_QuitToMainMenu()
	{
		SystemManager._SaveLog(name, " ===== GOING TO MAIN MENU ===== ", false);
		
		_gameState = _eGameState.notStarted;
		
		// Restored before leaving, so the menu scene does not start frozen if the game was paused.
		Time.timeScale = 1;
		PlayerController.Instance._Condition_SetIsPlayable(false, false);
		_Game_SAVE();
		
		SystemManager.Instance._ChangeSceneWithFade("MainMenu");		
	}
	
	//##################################
	public void _Game_SAVE()
	{
		//save vehicles customizes
		if(_vehicleInUse != null)
		{
			// Fuel and damage go to the slot matching the vehicle's type. A vehicle with both
			// types set writes both slots.
			if(_vehicleInUse._vehiclePoliceType != _eVehiclePoliceType.none){
				_userData._vehiclePoliceFuel = _vehicleInUse._fuel;
				_userData._vehiclePoliceDamage = _vehicleInUse._damage;
			}
			
			if(_vehicleInUse._vehicleCivilianType != _eVehicleCivilianType.none){
				_userData._vehicleCivilianFuel = _vehicleInUse._fuel;
				_userData._vehicleCivilianDamage = _vehicleInUse._damage;
			}
			
		}
		
		DBManager.Instance._SaveProfile(_userData, _OnGameSaved);		
		SystemManager._SaveLog(name, "GAME SAVED", false);
	}
	private void _OnGameSaved(){}
	
	//##################################
	//set a new user as the active profile
	public void _Game_SetNewUserData(UserData user)
	{
		_userData = user;
		// Keeps this manager and DBManager pointing at the same profile object.
		DBManager.Instance._profileActive = _userData;
	}
	
	//##################################
	public void _Game_ShowGenericMsgOnScreen(_eHudHelpMsgs msg, string extraText = "")
	{
		SystemManager.Instance._CreateFadeText(msg, extraText);
		AudioManager.Instance._PlayGeneric(2);
	}
	public void _Game_ShowGenericMsgOnScreen(string extraText = "")
	{
		SystemManager.Instance._CreateFadeText(extraText);
		AudioManager.Instance._PlayGeneric(2);
	}
	
	//##################################
	public void _Game_ShowSubtitleText(string subtitle)
	{
		SystemManager.Instance._CreateFadeSubtitleText(subtitle);
	}	
	
	//##################################
	private void _Game_ChangeScene(_eSpawnPlayerPlace newSpawnPlace)
	{
		// Leaving the playing state stops weather, warrants, shifts and input handling until
		// _Game_Play runs in the new scene.
		_gameState = _eGameState.changingScene;
		
		//prevent missions to run timer
		_canCreateMissions = false;
		
		//stop player
		PlayerController.Instance._Condition_SetIsPlayable(false, false);
		
		//close all player hud, gui and stuff
		_Player_ChatNpcEnd();
		_Player_FixVehicleEnd();
		_Player_FoodCartEnd();
		_Player_HospitalHealEnd();		
		_Player_PoliceStationInteract_END();
		_Player_PoliceVehicleSetForGui_END();
		_Player_RefuelEnd();
		_Player_TicketVehicleEnd();
		
		//set data for load
		_userData._currentSpawnPlayerPlace = newSpawnPlace;
		// Whether time runs follows the destination scene, not the current one.
		_Game_SetTIMERUNNING(_mapControlDatas[(int)newSpawnPlace]._dayTimeWillRun);
		
		//stop car
		if(_vehicleInUse != null){
			_vehicleInUse._PhysicsToIdle();
		}
		
		//mission stuff
		MissionManager.Instance._Mission_DisableMarker();
		
		//background image
		Texture2D backgroundImage = _loadPicturesToRandom[Random.Range(0, _loadPicturesToRandom.Length)];	
		
		//load a new scene
		SystemManager._SaveLog(name, "Changing scene to " + newSpawnPlace.ToString(), false);
		SystemManager.Instance._ChangeSceneWithFade(_mapControlDatas[(int)newSpawnPlace]._sceneToLoad.ToString(), backgroundImage);		
	}
	
	//##################################
	//this method is called on GlobalFuncions
	public void _Game_OnSceneChanged()
	{
		_OnSceneChanged();//calling action that some items on hierarchy need to know
		
		
		// Both branches start play after one second once _firstConfig is cleared; the first scene
		// is started from Start instead.
		if(!_createPlayerFromGameManager){
			SystemManager._SaveLog(name, "Creating player...", false);
			SystemManager.Instance._CreateFadeOutFx(2f);			
			
			if(!_firstConfig){
				Invoke("_Game_StartNORMAL", 1);
			}
		}
		else
		{
			if(!_firstConfig){
				Invoke("_Game_StartNORMAL", 1);
			}
		}
		
		_trafficRadarsOnScene = 0;
		_trafficConesOnScene = 0;
		
		SystemManager._SaveLog(name, " >>>>>>> SCENE HAS CHANGED <<<<<<< ", false);
	}
	
	//##################################
	private void _Game_SETOffDuty()
	{
		// The shift clock refills to the off-duty wait. The civilian car, if any, replaces the
		// police car before the save at the end.
		_dutyMode = _eDutyMode.offDuty;
		_dutyShiftTime = _offDutyShiftTime;
		
		PlayerController.Instance._DutyMode_SetCivilian();
		
		_gameState = _eGameState.playing;
		PlayerController.Instance._Condition_SetIsPlayable(true, true);
		
		//set vehicle npc spawners to none again
		MissionManager.Instance._Mission_CloseAllMissions(false);
		
		//player received salary now
		_userData._Money_PaySalary();
		
		//recreate civilian vehicle
		if(_userData._vehicleCivilianSelected != _eVehicleCivilianType.none){
			_Game_CreateCivilianVehicleInstance(_userData._vehicleCivilianSelected, _userData._vehicleCivilianColor, false);
		}
		
		//show some text
		_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youReceivedPayment, ": +" + _userData._money_getTotalSalary);
		
		//player cant have a warrant anymore
		_Warrant_SetUnavailable();
		
		//reset
		_dutyCheckingReport = false;
		_dutyWaitingEndReport = false;
		
		//everything is setupped as supposed to, lets just save
		_Game_SAVE();
		
		SystemManager._SaveLog(name, "GAME MODE CHANGED TO OFF DUTY (IS PLAYABLE, MISSIONS CLOSED, SALARY PAYED)", false);
	}
	
	//##################################
	private void _Game_SETOnDuty()
	{
		_dutyMode = _eDutyMode.onDuty;
		_dutyShiftTime = _onDutyShiftTime;		
		
		_gameState = _eGameState.playing;
		PlayerController.Instance._Condition_SetIsPlayable(true, true);
		
		PlayerController.Instance._DutyMode_SetPolice();
		
		//force spawn police car
		if(_userData._vehiclePoliceSelected != _eVehiclePoliceType.none){
			_Game_CreatePoliceVehicleInstance(_userData._vehiclePoliceSelected, false, false);
		}
		
		//reset last player report
		MissionManager.Instance._Report_Reset();
		
		SystemManager._SaveLog(name, "GAME MODE CHANGED TO ON DUTY", false);
		
		//everything is setupped as supposed to, lets just save
		_Game_SAVE();
		
		// The save runs before missions are prepared, and missions are prepared only in scenes
		// that allow them.
		if(_canCreateMissions){
			MissionManager.Instance._Mission_PrepareSceneForMissions();
		}
	}
	
	//##################################
	private void _Game_ShiftHandle(float time)
	{
		_dutyShiftTime -= time;
		
		// On duty the time is held at 0, so _Handle_DutyShifts stops until the player ends the
		// shift. Off duty it refills, and a penalty applies each time it runs out.
		if(_dutyShiftTime <= 0){
			_Game_ShiftTimeOver();
		}
	}
	
	//##################################
	private void _Game_ShiftTimeOver()
	{
		if(_dutyMode == _eDutyMode.onDuty)
		{
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youCanNowEndYourShift);
			
			_dutyShiftTime = 0;
		}
		else if(_dutyMode == _eDutyMode.offDuty)
		{
			_dutyShiftTime = _offDutyShiftTime;
			
			MissionManager.Instance._Mission_Penaulty_TooMuchTimeOffDuty();
		}
	}
	
	//##################################
	public void _Game_SetTIMERUNNING(bool value)
	{
		_dayTimeRunning = value;
		
		//force update for TOD sky which uses separated cycle timer
		if(TOD_Sky.Instance != null){
			TOD_Sky.Instance._ProgressTime(_dayTimeRunning);
		}
	}
	
	//##################################
	public void _Game_CityEventStart(float timer)
	{
		SystemManager._SaveLog(name, "Starting city event", false);
		
		_cityEventPresenting = true;
		_cityEventInProgress = true;
		
		// A second start before the timer ends schedules another stop, and the first stop clears
		// both flags early.
		Invoke("_Game_CityEventStopPresenting", timer);
	}
	
	//##################################
	private void _Game_CityEventStopPresenting()
	{
		_cityEventPresenting = false;
		_cityEventInProgress = false;
		
		CityEventsManager.Instance._CancelAllEvents();
	}
	
	
	//##################################
	private void _Game_PassTime()
	{
		//lets pass time 1 by 1hr (must be here to activate day night change)
		for(int x = 0; x < _tempVarToPassTime; x++){
			_userData._calendar._currentHour++;
		}
		
		//pass time
		_Game_ShiftHandle(_tempVarToPassTime * _dutyShiftSpeedPass * 60);
		
		// Shift time drops by 60 per hour times _dutyShiftSpeedPass, so 8 hours removes 480.
		// _gameState is still sleeping during this calendar check, which the check accepts, so an
		// hour past 24 is wrapped here: 20 plus 8 becomes hour 4 of the next day.
		_CalendarTime_SetTODSkyHour(_userData._calendar._currentHour);
		_CalendarTime_Handle();
		
		_gameState = _eGameState.playing;
		PlayerController.Instance._Condition_SetIsPlayable(true, true);
		
		_tempVarToPassTime = 0;
		
		SystemManager._SaveLog(name, "TIME PASSED", false);
	}
	
	//##################################
	public void _Interact_SetOffDuty()
	{
		SystemManager._SaveLog(name, "Changing Game mode to OFF DUTY", false);
		
		//stop car, stop player
		_gameState = _eGameState.changingDutyMode;
		PlayerController.Instance._Condition_SetIsPlayable(false, false);
		
		SystemManager.Instance._CreateFadeInThenOutFx(2f);		
		// Going off duty takes two steps. The report opens after two seconds, and
		// _Interact_SetOffDuty_EndReport applies off duty two seconds after that.
		Invoke("_Interact_SetOffDuty_StartReport", 2);
		
		
		InputsManager.Instance._ShowMouse();
		
	}
	private void _Interact_SetOffDuty_StartReport(){
		_dutyCheckingReport = true;
	}
	//will be called when hit "goOut"
	public void _Interact_SetOffDuty_EndReport()
	{
		_dutyWaitingEndReport = true;
		Invoke("_Game_SETOffDuty", 2);
	}
	
	//##################################
	public void _Interact_SetOnDuty()
	{
		SystemManager._SaveLog(name, "Changing Game mode to ON DUTY", false);
		
		//stop car, stop player
		_gameState = _eGameState.changingDutyMode;
		PlayerController.Instance._Condition_SetIsPlayable(false, false);
		
		SystemManager.Instance._CreateFadeInThenOutFx(2f);		
		Invoke("_Game_SETOnDuty", 2);
	}
	
	//##################################
	public void _Interact_SetSleepOn(float hoursToSleep)
	{
		SystemManager._SaveLog(name, "Player will sleep for " + hoursToSleep + " hours", false);
		
		//stop car, stop player
		_gameState = _eGameState.sleeping;
		PlayerController.Instance._Condition_SetIsPlayable(false, false);
			
		SystemManager.Instance._CreateFadeInThenOutFx(2f);	
		
		// Rounded to whole hours, so 7.6 becomes 8. Energy, hunger and health change now, before
		// any time passes.
		_tempVarToPassTime = Mathf.Round(hoursToSleep);		
		_Player_ChangeEnergy(_energyRecover_whenSleeping * _tempVarToPassTime);
		_Player_ChangeHungry(_hungryNeedsDecreaseWithTime * _tempVarToPassTime);
		_Player_ChangeHealth(_healthRecover_whenSleeping * _tempVarToPassTime);
				
		//randomly set bad weather			
		float ult = Random.Range(0,100);		
		if(ult <= _weatherChanceToRain){//if drawn below 30% then rain, ir == 31 ~ 100 will give clear weather
			_Weather_Change(_eDayWeather.storm);
		}
		else{
			_Weather_Change(_eDayWeather.clear);
		}
		
		
		// Hours pass one scaled second later, inside the fade started above.
		Invoke("_Game_PassTime", 1);
	}
	
	//##################################
	public void _Interact_ChangeScene(_eSpawnPlayerPlace spawnDestiny)
	{
		if(!_CanPlayerChangeScene(spawnDestiny)){
			SystemManager._SaveLog(name, "Player tried to change scene, but cant", false);
			return;
		}
		
		
		//player could change scene, proceed
		
		//stop car
		if(_vehicleInUse != null){
			_vehicleInUse._PhysicsToIdle();
		}
		
		SystemManager._SaveLog(name, "Player will change scene", false);
		// Listeners hear of the change before _Game_ChangeScene closes interactions and starts
		// loading.
		_OnSceneWillChange();
		_Game_ChangeScene(spawnDestiny);
		
	}
	
	//##################################
	public void _Interact_TouchMapChange(GameObject objTouched)
	{
		//player is transporting someone, needs to get out to change scene
		if(PlayerController.Instance._isTransportingSomeone){
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youNeedToTransportTheCriminalFirst);
			return;
		}
		
		
		if(objTouched.tag == Instance._tagInteract){
			// Assumes that interact-tagged objects carry an InteractionType.
			InteractionType interType = objTouched.GetComponent<InteractionType>();
			
			if(interType._interactionType == _eInteractionType.mapChange){
				SystemManager._SaveLog(name, "Player touched marker map change", false);
				Instance._Interact_ChangeScene(interType._destinyPlaceForDoor);		
			}		
		}
		
		
		
		if(objTouched.tag == Instance._tagMarker){
			SystemManager._SaveLog(name, "Player touched mission marker", false);
			MissionManager.Instance._Mission_DisableMarker();
		}
	}

	//##################################
	public void _Effects_CreateGunShoot(Vector3 pos, Quaternion rot)
	{
		Instantiate(_fxGunShoot, pos, rot);
		Instantiate(_fxGunBullet, pos, rot);
	}
	
	//##################################
	public void _Effects_CreateHit(Vector3 pos, _eHitType hitType)
	{
		//if blood effect is turned off
		if(SystemManager.Instance._optBlood == 0 && hitType == _eHitType.flesh){
			return;
		}
		
		// Rotated so that up points away from the world origin along pos. Blood hits are skipped
		// when _optBlood is 0.
		Instantiate(_fxHitTypes[(int)hitType], pos, Quaternion.FromToRotation(Vector3.up, pos.normalized));
	}
}
