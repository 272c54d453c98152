/*
 * Carries out player actions for the game manager. These cover retirement and game over, damage
 * and death, vitals, and score with rank promotion. They also cover NPC and in-vehicle
 * conversations, refuel, repair, food, hospital and ticket interactions, traffic items, emergency
 * calls, emails, warrants and doors. Further groups handle store and vehicle purchases, taxi and
 * phone outings, vehicle customizing, house objects, ammo, weather, scene-change permission and
 * stats. Most interactions follow a start, action, end pattern. Start stores the target, raises a
 * _playerIs flag and shows the mouse; the action changes user data or the target; a delayed Invoke
 * by method name clears the flag and locks the mouse. _Game_ChangeScene calls several of the End
 * methods to close anything still open.
 */
using UnityEngine;

public partial class GameManager : MonoBehaviour 
{
	//##################################
	//####### SAVE ACTIONS #############
	
	
	//##################################
	private void _Player_CheckForHALLOFFAME()
	{
		// The profile is submitted only when its score strictly beats the stored hall-of-fame
		// score; a tie does not replace it.
		if(DBManager.Instance._hallOfFameUser._score < _userData._score)
		{
			SystemManager._SaveLog(name, "Player WILL ENTER IN HALL OF FAME", false);
			DBManager.Instance._HallOfFame_SaveUser(_userData);
		}
	}
	
	/// <summary>
	/// Hits the Retire button
	/// </summary>
	public void _Player_RETIRE()
	{	
		SystemManager._SaveLog(name, "Player is now retired", false);		
		
		// Leaving the playing state stops input, weather, warrant and shift handling while the
		// delayed steps run.
		_gameState = _eGameState.retiring;
		// The hall of fame is checked and the profile saved before the deletion in
		// _Player_RETIRE_FinishProcess, which runs 3 seconds later.
		_Player_CheckForHALLOFFAME();
		_Game_SAVE();
		SystemManager.Instance._CreateFadeInFx(2f);		
		
		//show message
		_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youAreNowRetired);
		
		//return to menu
		Invoke("_Player_RETIRE_FinishProcess", 3);
	}
	private void _Player_RETIRE_FinishProcess()
	{
		// Deletes the profile at the active slot position and flags DBManager; the return to the
		// menu follows 2 seconds later, 5 seconds after the retire click.
		DBManager.Instance._DeleteProfile(DBManager.Instance._profileIdPosition);
		
		DBManager.Instance._playerRetired = true;
		Invoke("_Game_QuitToMainMenu", 2);
	}
	
	/// <summary>
	/// player has a score too low by bad actions, dont deserve to stay in the force
	/// </summary>
	public void _Player_LOSEByScore()
	{	
		SystemManager._SaveLog(name, "Player has too much negative score, game over", false);
		
		// The lose state halts the handlers that only run while playing, for the 3-second delay
		// before the finish step.
		_gameState = _eGameState.lose;
		SystemManager.Instance._CreateFadeInFx(2f);
		
		//show message
		_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.yourScoreIsUnacceptableAndYouAreFired);
		
		//return to menu
		Invoke("_Player_LOSEByScore_FinishProcess", 3);
		
		AudioManager.Instance._PlayGeneric(15);
	}
	private void _Player_LOSEByScore_FinishProcess()
	{
		// Realistic mode deletes the profile and swaps in a fresh UserData; other modes keep the
		// character but set the score to 0 and save.
		if(_userData._gameMode == _eGameMode.realistic)
		{			
			SystemManager._SaveLog(name, "Deleting player because of low score, in position " + DBManager.Instance._profileIdPosition, false);
			_userData = new UserData();
			DBManager.Instance._DeleteProfile(DBManager.Instance._profileIdPosition);
			
			//show message
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youLostYourCharacter);
			
			AudioManager.Instance._PlayGeneric(15);
		}
		else
		{
			_userData._score = 0;//nao permite que o player fique com score negativo no game
			_Game_SAVE();
		}
		
		// The menu return comes 3 seconds after this finish step, 6 seconds after the loss
		// started.
		Invoke("_Game_QuitToMainMenu", 3);
	}
	
	/// <summary>
	/// player has a health bellow zero
	/// </summary>
	public void _Player_LOSEByHealth()
	{	
		SystemManager._SaveLog(name, "Player is dead", false);
		
		_gameState = _eGameState.lose;
		SystemManager.Instance._CreateFadeInFx(2f);		
		
		//return to menu
		Invoke("_Player_LOSEByHealth_FinishProcess", 3);
		
		AudioManager.Instance._PlayGeneric(15);
	}
	private void _Player_LOSEByHealth_FinishProcess()
	{
		// Only realistic mode removes the character; otherwise nothing is reset before the return
		// to the menu.
		if(_userData._gameMode == _eGameMode.realistic)
		{			
			SystemManager._SaveLog(name, "Deleting player because of low health, in position " + DBManager.Instance._profileIdPosition, false);
			_userData = new UserData();
			DBManager.Instance._DeleteProfile(DBManager.Instance._profileIdPosition);
			
			//show message
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youLostYourCharacter);
			
			AudioManager.Instance._PlayGeneric(15);
		}
		
		Invoke("_Game_QuitToMainMenu", 2);
	}
	
	
	
	
	//##################################
	//######### VITALS #####################
	/// <summary>
	/// notify the gadget manager that the player hand damaged
	/// </summary>
	public void _Player_Damage_Receive(float damageQty)
	{
		SystemManager._SaveLog(name, "Player receive DAMAGE: " + damageQty, false);
		
		//update physics manager
		PlayerController.Instance._DamageReceived_TookHit();			
		
		//update database
		if(!SystemManager.Instance._playerIsInvencible){
			// Invincibility skips only the health change. The hit reaction above and the death and
			// incapacitation checks below still run against the current health.
			_userData._Health_Change(damageQty);
		}
		
		// Callers pass damage as a negative value, as _Player_HealthDamage_Hunger passes -3; the
		// checks read the health after the change.
		if(_userData._health <= 0){
			_Player_DIE();
			
		}else{			
			SystemManager._SaveLog(name, "Player did not die, health left: " + _userData._health, false);	
			
			// Health above 0 but under 20 incapacitates instead of killing, e.g. 15 left after a
			// hit.
			if(_userData._health < 20){
				SystemManager._SaveLog(name, "WILL BECOME INCAPACITATED", false);	
				PlayerController.Instance._SetINCAPACITATED();
			}
		}		
	}
	
	//##################################
	public void _Player_DIE()
	{
		SystemManager._SaveLog(name, "PLAYERD DIED", false);		
		PlayerController.Instance._SetDEAD();
		// Subscribers run after the controller is already set dead; the manager's own empty
		// handler keeps the event non-null.
		_OnPlayerDied();
		
		//close all missions
		MissionManager.Instance._Mission_CloseAllMissions(true);
		
		//background mouse cursor
		InputsManager.Instance._ShowMouse();
		
		//game over
		if(_realisticMode){
			// Only realistic mode turns death into game over, 1 second later; otherwise this
			// method schedules nothing further.
			Invoke("_Player_LOSEByHealth", 1);
		}
	}
	
	//##################################
	public void Player_RESSURRECT()
	{
		SystemManager._SaveLog(name, "Player will respawn (ressurrect)", false);
		
		SystemManager.Instance._CreateFadeInThenOutFx_WHITE(1);
		// The revival runs 2 seconds after the white fade starts.
		Invoke("Player_RESSURRECT_EXECUTE", 2);		
	}
	private void Player_RESSURRECT_EXECUTE()
	{
		//update data
		_Player_ChangeHealth(100);
		
		MissionManager.Instance._Mission_Penaulty_Revive();
		
		PlayerController.Instance._SetREVIVED();
		
		// The will-change event is raised here directly because _Game_ChangeScene does not raise
		// it; unlike _Interact_ChangeScene, this path skips _CanPlayerChangeScene and always moves
		// to the hospital exterior.
		_OnSceneWillChange();
		_Game_ChangeScene(_eSpawnPlayerPlace.mapCenter_hospitalOutside);
	}
	
	//##################################
	// de onduty to offduty
	public void _Player_ToogleDutyMode()
	{
		// Both branches go through the delayed _Interact_ flows, which fade for 2 seconds before
		// the mode actually changes.
		if(_dutyMode == _eDutyMode.onDuty)
		{
			_Interact_SetOffDuty();
		}
		else if(_dutyMode == _eDutyMode.offDuty)
		{
			_Interact_SetOnDuty();
		}
		else
		{
			// Reached only if _dutyMode holds a value other than onDuty or offDuty.
			SystemManager._SaveLog(name, "CANNOT SET MODE TO PLAYER, INVALID TYPE", true);
		}
	}
	
	
	
	//##################################
	//############ UPDATE BACKGROUND DECREASE STATUS ########################
	private void _Player_HandleHungryLoss()
	{	
		if(_dayTimeRunning){
			// Called once per second; with the default -0.08, hunger drops 4.8 per minute while
			// time runs.
			_Player_ChangeHungry(_hungryNeedsDecreaseWithTime);
		}
	}
	
	private void _Player_HandleEnergyLoss()
	{
		if(_dayTimeRunning){
			// With the default -0.05 per second, energy drops 3 per minute while time runs.
			_Player_ChangeEnergy(_energyDecreaseWithTime);
		}
	}
	
	private void _Player_HandleStressLoss()
	{
		if(_dayTimeRunning && _dutyMode == _eDutyMode.onDuty){
			// Stress changes only on duty and while time runs; off duty it holds steady.
			_Player_ChangeStress(_stressDecreaseWithTime);
		}
	}
	
	//##################################
	public void _Player_ChangeScore(float valueToChange)
	{
		//change value
		_userData._Score_Change(valueToChange);
		
		//check for new level
		int nextRankID = (int)_userData._level;		
		// _level is read as a 1-based rank, and element level-1 holds the score needed to leave
		// that rank; e.g. level 3 needs _ranksScoreRequirement[2]. Only one rank is gained per
		// call, even if the score covers several.
		if(nextRankID < _rankMax && _ranksScoreRequirement[nextRankID-1] <= _userData._score)
		{
			nextRankID += 1;			
			SystemManager._SaveLog(name, "PLAYER GAINED A NEW LEVEL!", false);
			
			//max rank
			if(nextRankID >= _rankMax){
				// Keeps the level at _rankMax (default 15); the outer check already stops
				// promotion once that rank is reached.
				nextRankID = _rankMax;
				SystemManager._SaveLog(name, "PLAYER REACHED MAX POLICE RANK!", false);
			}				
			
			//show message
			_userData._level = (_ePlayerRanks)nextRankID;
			
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youHaveANewRank, " (" + TextsManager._textsList[109 + ((int)_userData._level)] + ")");		//109 + <rank>
			AudioManager.Instance._PlayGeneric(9);
		}
	}
	
	//##################################
	public void _Player_ChangeHealth(float valueToChange)
	{
		// The change wrappers pass signed deltas (positive restores, negative drains) straight to
		// UserData, which applies them.
		_userData._Health_Change(valueToChange);
	}
	//##################################
	public void _Player_ChangeHungry(float valueToChange)
	{		
		_userData._Hungry_Change(valueToChange);
	}
	//##################################
	public void _Player_ChangeEnergy(float recover)
	{
		_userData._Energy_Change(recover);
	}
	
	//##################################
	public void _Player_ChangeStress(float valueToChange)
	{		
		_userData._Stress_Change(valueToChange);
	}
	
	//##################################
	public void _Player_ChangeMoney(float valueToChange)
	{		
		_userData._Money_Change(valueToChange);
	}
	
	//##################################
	//############ PLAYER HIRING NPC #######################
	public void _Player_ChatNpcStart(NpcController npcChattting)
	{		
		InputsManager.Instance._ShowMouse();
		// _npcDataChatting stays the target for the AskID, Frisk, Breathalyzer and SendBack
		// actions until _Player_ChatNpcEnd clears it, so it is set before the NPC is told.
		_npcDataChatting = npcChattting;
		_npcDataChatting._Interaction_StartChatWithPlayer();
		
		_playerIsChattingWithNpc = true;
		SystemManager._SaveLog(name, "Player will now start chat with " + _npcDataChatting._npcData._name, false);
	}
	
	//called from GameManager.Update()
	public void _Player_ChatNpcEnd()
	{
		// Also called from _Game_ChangeScene and _Player_ChatNpc_Arrest. The null check allows a
		// call with no chat open, and the vehicle target is cleared as well.
		InputsManager.Instance._LockMouse();
		
		if(_npcDataChatting != null){
			_npcDataChatting._Interaction_EndChatWithPlayer();
		}
		_npcDataChatting = null;
		_carDataChatting = null;
		_playerIsChattingWithNpc = false;
		
		SystemManager._SaveLog(name, "Player will now STOP chat with NPC", false);
	}
	
	public void _Player_ChatNpc_AskID()
	{
		PlayerController.Instance._Interact_Chat_TalkSomething();		
		_playerIsTalkingSomething = true;
		// The ID is revealed at once; only the talking flag waits 2 seconds to clear.
		_npcDataChatting._npcIdRevealed = true;	
		
		SystemManager._SaveLog(name, "Player asked about NPC ID", false);
		
		//stop animatiuon
		Invoke("_Player_ChatNpc_StopAnimating", 2);
	}
	
	public void _Player_ChatNpc_AskSuspectActivity()
	{
		PlayerController.Instance._Interact_Chat_TalkSomething();		
		_playerIsTalkingSomething = true;
		// NPCs with a mission member describe the suspect unless flagged otherwise, and a
		// false-alarm burglary is resolved here. Other NPCs search within
		// _radiusToNpcLookForCriminal (default 90), but only when the mission already has a
		// suspect description.
		_npcDataChatting._npcAskedAboutSuspectActivity = true;
		
		//let criminal talk what happen, if victim
		if(_npcDataChatting._missionMember != null)
		{
			//get information wether has a criminal
			if(!_npcDataChatting._mVictim_noSuspectDetails){
				MissionManager.Instance._Mission_UpdateSuspectDetails_Direct(_npcDataChatting._missionMember, _npcDataChatting._Victim_GetDescriptionOfTheCriminal());
			}
			
			//check the false alarm
			if(_npcDataChatting._missionMember._missionData._falseAlarm){
				// A false alarm updates the burglary, and the same ask call receives 2 where the
				// other branch passes the 90-unit radius.
				MissionManager.Instance._Mission_UpdateDirectMission_BURGLARY(_npcDataChatting._missionMember, true);
				_npcDataChatting._PoliceAction_AskAboutSuspect(2);
			}
		}
		else if(MissionManager.Instance._Mission_CheckIfHasSuspectDescription)
		{		
			//only npcs with missionCriminal will be checked (when is seeing the player char)
			_npcDataChatting._PoliceAction_AskAboutSuspect(_radiusToNpcLookForCriminal);
		}
		
		
		SystemManager._SaveLog(name, "Player asked about suspect activities", false);
		
		//stop animation
		Invoke("_Player_ChatNpc_StopAnimating", 2);
	}
	private void _Player_ChatNpc_StopAnimating()
	{
		_playerIsTalkingSomething = false;
	}
	
	public void _Player_ChatNpc_Frisk()
	{
		PlayerController.Instance._Interact_Chat_FriskNpc();
		_playerIsFriskingSomeone = true;		
		
		//check only first friskment, after that lets just put a msg
		if(!_npcDataChatting._isAlreadyFrisked)
		{
			// The first frisk scores each illegal find separately through the mission manager.
			// Later frisks repeat the NPC action but only print a reminder, so the score is never
			// granted twice for one NPC.
			SystemManager._SaveLog(name, "Player will frisk NPC and check for illegal things", false);
			_npcDataChatting._PoliceAction_FriskNpc();
			
			if(_npcDataChatting._isCaughtWithIllegalThings)
			{
				//get a plus score for finding fishy things
				if(_npcDataChatting._criminal_hasDrugs){
					MissionManager.Instance._Mission_GoodScore_FoundIllegalObj(_eHudHelpMsgs.youFoundIllegalObj_drugs);
				}
				
				// A gun counts only when it is carried; a gun that is flagged but not carried
				// shows the nothing-found message, while any other finds still score.
				if(_npcDataChatting._criminal_hasGun && _npcDataChatting._criminal_gunIsWithMe){
					MissionManager.Instance._Mission_GoodScore_FoundIllegalObj(_eHudHelpMsgs.youFoundIllegalObj_gun);
				}
				else if(_npcDataChatting._criminal_hasGun && !_npcDataChatting._criminal_gunIsWithMe){
					instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youFoundNothingItsClean);
				}
				
				if(_npcDataChatting._criminal_hasMelleeWeapon){
					MissionManager.Instance._Mission_GoodScore_FoundIllegalObj(_eHudHelpMsgs.youFoundIllegalObj_whiteWeapon);
				}
				
				if(_npcDataChatting._criminal_hasStolenGoods){
					MissionManager.Instance._Mission_GoodScore_FoundIllegalObj(_eHudHelpMsgs.youFoundStolenGoods);
				}
				
				//get plus score for finding drunk
				if(_npcDataChatting._isDrunk){
					MissionManager.Instance._Mission_GoodScore_FoundIllegalObj(_eHudHelpMsgs.personIsVeryDrunkAndActsAbusively);
				}
				
				//get plus score for driver that tried to escape
				if(_npcDataChatting._criminal_triedToRunAway && _npcDataChatting._npcIsVehicleDriver){
					// An escape attempt scores only when the NPC was driving.
					MissionManager.Instance._Mission_GoodScore_FoundIllegalObj(_eHudHelpMsgs.personTriedToRunAway);
				}
			}
			else
			{
				instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youFoundNothingItsClean);
			}
		}
		else
		{
			// A repeat frisk still runs the NPC action, then reports from
			// _isCaughtWithIllegalThings without scoring.
			_npcDataChatting._PoliceAction_FriskNpc();
			
			if(_npcDataChatting._isCaughtWithIllegalThings)
			{
				instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youAlreadyDidThisArrestThisPerson);
			}
			else
			{
				instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youAlreadyDidThisAndFoundNothing);
			}
		}
		
		
		// The frisk flag clears after 3 seconds, independent of whether the chat is still open.
		Invoke("_Player_ChatNpc_Frisk_STOP", 3);
	}	
	private void _Player_ChatNpc_Frisk_STOP()
	{
		_playerIsFriskingSomeone = false;
	}
	
	public void _Player_ChatNpc_SendBackToVehicle()
	{
		PlayerController.Instance._Interact_Chat_TalkSomething();		
		_playerIsTalkingSomething = true;
		
		SystemManager._SaveLog(name, "Player set free to go the NPC", false);
		
		//stop animation
		Invoke("_Player_ChatNpc_NpcIsBackToVehicle", 2);
	}	
	private void _Player_ChatNpc_NpcIsBackToVehicle()
	{
		// This runs 2 seconds later and requires _npcDataChatting to still be set, so the chat
		// must not have been closed in between.
		_npcDataChatting._Vehicle_EnterAsDriver(_npcDataChatting._vehicleDriving);		
		_playerIsTalkingSomething = false;
		
		// Closing the panel clears _npcDataChatting, so it comes after the NPC re-enters the
		// vehicle.
		_Player_ChatNpcEnd();//turn off panel
	}
	
	public void _Player_ChatNpc_UseBreathalyzer()
	{
		PlayerController.Instance._Interact_Chat_UseBreathalyzer();
		// The first use runs the test, scores high alcohol, updates the mission and counts the
		// stat; repeats only report the known result without scoring.
		_playerIsBreathalyzingSomeone = true;
		
		//lets fast use breathalyzer
		if(!_npcDataChatting._isAlreadyBreathalyzed)
		{		
			_npcDataChatting._PoliceAction_UseBreathalyzer();
			
			SystemManager._SaveLog(name, "Player will use breathalyzer in NPC", false);
			if(_npcDataChatting._criminal_hasHighAlcohol){
				MissionManager.Instance._Mission_GoodScore_FoundIllegalObj(_eHudHelpMsgs.thisPersonHasHighAlcoholInBlood);
			}
			else{
				instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youFoundNothingItsClean);
			}
			
			//update mission if any
			MissionManager.Instance._Mission_CheckBreathalyzerApplied();
			
			//stats
			_Stats_SetBreathalyzers(1);
		}
		else
		{
			if(_npcDataChatting._criminal_hasHighAlcohol){
				instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.thisPersonHasHighAlcoholInBlood);
			}
			else{
				instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youAlreadyDidThisAndFoundNothing);
			}
		}
		
		
		//stop animation
		Invoke("_Player_ChatNpc_StopUsingBreathalyzer", 3);
	}	
	private void _Player_ChatNpc_StopUsingBreathalyzer()
	{
		_playerIsBreathalyzingSomeone = false;
	}
	
	public void _Player_ChatNpc_Arrest(NpcController npcScript)
	{
		// The panel is closed before the controller starts the arrest, so the chat fields are
		// already cleared when the arrest begins.
		_Player_ChatNpcEnd();//turn off panel
		
		SystemManager._SaveLog(name, "Player will arrest NPC", false);
		PlayerController.Instance._Interact_Arrest(npcScript);
	}
	
	
	//##################################
	//############ PLAYER HIRING NPC #######################
	
	/// <summary>
	/// Players approachs the NPC that is driving and he will chat with him wether things are okay and if hes going with speed etc
	/// </summary>
	public void _Player_ChatInVehicle_StartChatToNpc(VehicleCarController carToChat)
	{		
		InputsManager.Instance._ShowMouse();
		// The NPC is the car's AI driver and may be null; the end method and AskToGetOut both
		// check for that.
		_npcDataChatting = carToChat._aiNpcDriving;
		_carDataChatting = carToChat;
		
		_playerIsChattingWithNpc = true;
		
		SystemManager._SaveLog(name, "Player will now start chat with NPC INSIDE VEHICLE", false);
	}
	
	//called from GameManager.Update()
	public void _Player_ChatInVehicle_NpcChatEND()
	{
		InputsManager.Instance._LockMouse();
		
		if(_npcDataChatting != null){
			_npcDataChatting._Interaction_EndChatWithPlayer();
		}
		_npcDataChatting = null;
		_carDataChatting = null;
		_playerIsChattingWithNpc = false;
		
		SystemManager._SaveLog(name, "Player will now STOP chat with NPC INSIDE VEHICLE" , false);
	}
	
		
	public void _Player_ChatInVehicle_AskToGetOut()
	{
		// All three guards must pass: an NPC target, a car target, and the NPC still driving.
		if(_npcDataChatting == null){
			return;	
		}
		
		if(_carDataChatting == null){
			return;	
		}
		
		if(! _npcDataChatting._isDriving){
			return;	
		}
		
		PlayerController.Instance._Interact_Chat_TalkSomething();
		   
		// Passes hands-up false; the delayed step ends the chat because _playerIsChattingWithNpc
		// is set here.
		_Player_AskNpcToGetOutOfCar(_carDataChatting, false);
		SystemManager._SaveLog(name, "Player ask NPC from inside vehicle to get out", false);
	}
	
	public void _Player_ChatInVehicle_CheckLicenseAndPlate()
	{
		if(_carDataChatting == null){
			return;
		}
		
		// Cleared by the _END method after 3 seconds.
		_playerIsCheckingVehicle = true;
		PlayerController.Instance._Interact_Chat_TalkOnRadio();
		
		//lets use spicial txts for specific stuff
		if(_carDataChatting._criminal_needToBeApprehended)
		{
			// Each fault on a flagged car posts its own message, so several can show at once.
			if(_carDataChatting._criminal_hasBrokenLights){
				_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.vehicleHasBrokenLights);
			}
			if(_carDataChatting._criminal_hasLicenseExpired){
				_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.vehicleHasLicenseExpired);
			}
			if(_carDataChatting._criminal_hasNoBreakLights){
				_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.vehicleHasNoBreakLights);
			}
			if(_carDataChatting._criminal_haveIllegalPlate){
				_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.vehicleHasIllegalPlate);
			}
			if(_carDataChatting._criminal_isInHighSpeed){
				_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.vehicleWasInHighSpeed);
			}
			
			//mission interaction
			if(!_carDataChatting._criminal_alreadyChecked){
				// The bonus applies only to a car not yet checked, and _AI_Criminal_PoliceChecked
				// is then called on that car.
				MissionManager.Instance._Mission_GoodScore_VehicleChecked();
				
				//so it will cause penaulty for not doing anything
				_carDataChatting._AI_Criminal_PoliceChecked();
			}
		}
		else
		{
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.thereIsNoProblemWithVehicle);
		}
		
		//log
		MissionManager.Instance._Mission_CheckRoadCheckApplied();//check if is an applyed needed		
		//stop animation
		Invoke("_Player_ChatInVehicle_CheckLicenseAndPlate_END", 3);
		
		SystemManager._SaveLog(name, "Player checking license and plate from vehicle", false);
	}	
	public void _Player_ChatInVehicle_CheckLicenseAndPlate_END()
	{
		_playerIsCheckingVehicle = false;
	}
	
	public void _Player_ChatInVehicle_TicketVehicleApply(VehicleCarController carChoosen)
	{
		//lets store data here, it doesnt matter if _Interact_ChatInVehicle_END is called, it will set _carDataChatting to null again
		_carDataChatting = carChoosen;
		
		InputsManager.Instance._LockMouse();		
		// The mouse stays locked during the 3.5-second animation. The end method shows it again,
		// unlike the parked-vehicle ticket end, which locks it.
		_vehicleIsBeenTicketed = true;
		
		PlayerController.Instance._Interact_TicketingVehicle();
		
		//stats
		_Stats_SetTickets(1);	
		
		//log
		MissionManager.Instance._Mission_CheckTicketApplied_RoadCheck(_carDataChatting);
		SystemManager._SaveLog(name, "Vehicle FINED (multado)!", false);
		//stop animation
		Invoke("_Player_ChatInVehicle_TicketVehicleEnd", 3.5f);
	}	
	public void _Player_ChatInVehicle_TicketVehicleEnd()
	{
		InputsManager.Instance._ShowMouse();
		_vehicleIsBeenTicketed = false;
		
		SystemManager._SaveLog(name, "Player will now STOP FINING vehicle", false);
	}
	
	//##################################
	//############ GAS & MECHANICS #######################
	public void _Player_RefuelVehicleStartChat(VehicleCarController vehicle)
	{
		InputsManager.Instance._ShowMouse();
		// Sets the refuel context: the flag, a cleared done-state, and the target that
		// _getRefuelingCosts reads.
		_playerIsRefuelingVehicle = true;
		_vehicleBeenRefueled = false;
		_vehicleRefuel = vehicle;
		
		SystemManager._SaveLog(name, "Player will now refuel vehicle", false);
	}	
	
	public void _Player_RefuelVehicleAction()
	{
		InputsManager.Instance._LockMouse();
		
		// The cost is computed before the tank is filled: fuel 40 at _fuelCost 0.3 costs
		// (100-40)*0.3 = 18. Filling first would make the cost 0.
		_userData._Money_Change(-_getRefuelingCosts);
		
		_vehicleRefuel._Fuel_Set(100);
		_vehicleBeenRefueled = true;
		
		AudioManager.Instance._PlayGeneric(13);
		
		SystemManager._SaveLog(name, "Vehicle refueled", false);		
		SystemManager.Instance._CreateFadeInThenOutFx(1f);
		// The session closes 3 seconds after the purchase.
		Invoke("_Player_RefuelEnd", 3f);
	}	
	
	//called in GameManager.Update() when canceling chat
	public void _Player_RefuelEnd()
	{
		InputsManager.Instance._LockMouse();
		_playerIsRefuelingVehicle = false;
		_vehicleBeenRefueled = false;
		
		SystemManager._SaveLog(name, "Player will now STOP refueling", false);
	}
	
	//##################################
	public void _Player_FixVehicleStartChat(VehicleCarController vehicle)
	{
		InputsManager.Instance._ShowMouse();
		// Sets the repair context; _getFixVehicleCosts reads _vehicleToFix.
		_playerIsFixingVehicle = true;
		_vehicleBeenFixing = false;
		_vehicleToFix = vehicle;
		
		SystemManager._SaveLog(name, "Player will now fix vehicle", false);
	}	
	
	public void _Player_FixVehicleAction()
	{
		InputsManager.Instance._LockMouse();
		
		// As with refuelling, the charge of (100 - damage) * _fixVehicleCosts is taken before
		// damage is set to 100; damage 70 at 10.5 costs 315.
		_userData._Money_Change(-_getFixVehicleCosts);
		
		_vehicleToFix._Damage_Set(100);
		_vehicleBeenFixing = true;
		
		AudioManager.Instance._PlayGeneric(13);
		
		SystemManager._SaveLog(name, "Vehicle fixed!", false);		
		SystemManager.Instance._CreateFadeInThenOutFx(1f);
		// The session closes 4 seconds after the repair.
		Invoke("_Player_FixVehicleEnd", 4f);
	}	
	
	//called in GameManager.Update() when canceling chat
	public void _Player_FixVehicleEnd()
	{
		InputsManager.Instance._LockMouse();
		_playerIsFixingVehicle = false;
		_vehicleBeenFixing = false;
		
		SystemManager._SaveLog(name, "Player will now STOP fixing vehicle", false);
	}

	
	//##################################
	public void _Player_FoodCartStartChat()
	{
		InputsManager.Instance._ShowMouse();
		_playerIsCheckingFoodCart = true;		
		_playerIsEating = false;
		
		SystemManager._SaveLog(name, "Player will now start chat to buy food from cart", false);
	}	
	
	public void _Player_FoodCartBuy()
	{
		InputsManager.Instance._LockMouse();
		
		_playerIsEating = true;
		
		// A flat charge of _foodCost (default 12, or the database value); the hunger meter then
		// rises by _foodHungerRecover.
		_userData._Money_Change(-_getFoodCosts);	
		
		PlayerController.Instance._Interact_EatHotDog();		
		AudioManager.Instance._PlayGeneric(13);	
		
		//add food level
		_Player_ChangeHungry(_foodHungerRecover);
		
		SystemManager._SaveLog(name, "Player bought and is eating food!", false);		
		Invoke("_Player_FoodCartEnd", 4f);	
	}	
	
	//called in GameManager.Update() when canceling chat
	public void _Player_FoodCartEnd()
	{		
		InputsManager.Instance._LockMouse();
		
		_playerIsCheckingFoodCart = false;
		_playerIsEating = false;
		
		SystemManager._SaveLog(name, "Player will now STOP eating food", false);
	}
	
	
	
	//##################################
	public void _Player_HospitalHealStartChat()
	{
		InputsManager.Instance._ShowMouse();
		_playerIsAtHospital = true;		
		_playerIsHealingAtHospital = false;
		
		SystemManager._SaveLog(name, "Player will now start chat to heal at hospital", false);
	}	
	
	public void _Player_HospitalHealAction()
	{
		InputsManager.Instance._LockMouse();		
		
		_playerIsHealingAtHospital = true;
		
		// A flat charge of _hospitalHealCost, then health rises by _hospitalHealRecover (default
		// 100).
		_userData._Money_Change(-_getHospitalHealCosts);			
		AudioManager.Instance._PlayGeneric(13);
		
		SystemManager.Instance._CreateFadeInThenOutFx(1f);
		
		_Player_ChangeHealth(_hospitalHealRecover);			
		SystemManager._SaveLog(name, "Player is healing at hospital", false);		
		Invoke("_Player_HospitalHealEnd", 4f);	
	}	
	
	//called in GameManager.Update() when canceling chat
	public void _Player_HospitalHealEnd()
	{		
		InputsManager.Instance._LockMouse();
		
		_playerIsAtHospital = false;
		_playerIsHealingAtHospital = false;
		
		SystemManager._SaveLog(name, "Player will now STOP healing in hospital", false);
	}
	
	//##################################
	public void _Player_TicketVehicleStartChat(VehicleParkedController vehicle)
	{
		InputsManager.Instance._ShowMouse();
		_playerIsCheckingParkedVehicles = true;
		_vehicleIsBeenTicketed = false;
		_vehicleParkedToCheck = vehicle;
		
		SystemManager._SaveLog(name, "Player will now check PARKED vehicle", false);
	}
	
	public void _Player_TicketVehicleApply()
	{
		InputsManager.Instance._LockMouse();
		
		// The parked ticket is applied to the vehicle first, then the animation, stat and mission
		// check follow; the end runs 4 seconds later with the mouse locked.
		_vehicleParkedToCheck._PoliceAction_ApplyTicket();
		
		_vehicleIsBeenTicketed = true;

		PlayerController.Instance._Interact_TicketingVehicle();		
		
		//stats
		_Stats_SetTickets(1);
		
		MissionManager.Instance._Mission_CheckTicketApplied_ParkedVehicle(_vehicleParkedToCheck);
		SystemManager._SaveLog(name, "Vehicle FINED (multado)!", false);
		
		//stop animation
		Invoke("_Player_TicketVehicleEnd", 4);
	}	
	public void _Player_TicketVehicleEnd()
	{
		InputsManager.Instance._LockMouse();
		_playerIsCheckingParkedVehicles = false;
		_vehicleIsBeenTicketed = false;
		
		SystemManager._SaveLog(name, "Player will now STOP FINING vehicle", false);
	}
	
	//##################################
	//############ PLAYER CHANGING POLICE VEHICLE OPTIONS #######################
	public void _Player_PoliceVehicleSetForGui(VehicleCarController carChoosen)
	{
		InputsManager.Instance._ShowMouse();
		_policeVehicleForGui = carChoosen;
		_playerIsAcessingPoliceVehicle = true;		
		
		SystemManager._SaveLog(name, "Player will now start chcking HUD options for police vehicle", false);
	}
	
	public void _Player_PoliceVehicleSetForGui_END()
	{
		InputsManager.Instance._LockMouse();
		// Leaves _policeVehicleForGui pointing at the last vehicle.
		_playerIsAcessingPoliceVehicle = false;		

		SystemManager._SaveLog(name, "Player will now STOP checking police vehicle", false);
	}
	
	
	//##################################
	//############ PLAYER POLICE STATION INTERACT #######################
	public void _Player_PoliceStationInteract()
	{
		InputsManager.Instance._ShowMouse();
		_playerIsAtPoliceStation = true;		
		
		SystemManager._SaveLog(name, "Player will now start chcking HUD options for police station", false);
	}
	
	public void _Player_PoliceStation_PutPersonInJail(NpcController npcScript, bool usedRadioDispatch)
	{
		//stats
		if(npcScript._missionCriminal || npcScript._isCaughtWithIllegalThings){				
			// Counts as a criminal arrest for a mission criminal or an NPC caught with illegal
			// items, otherwise as an innocent arrest; the stat is recorded before the NPC's jail
			// action runs.
			_Stats_SetCriminalsArrested(1);
		}
		else{	
			_Stats_SetInnocentArrested(1);
		}
		
		// usedRadioDispatch is true when this is reached from the police-backup call.
		npcScript._PoliceAction_PutInJailOrHospital(usedRadioDispatch, false);
		
		AudioManager.Instance._StopMusic();
		SystemManager._SaveLog(name, "Player will now put the arrested person in Jail", false);
	}
	
	public void _Player_PoliceStationInteract_END()
	{
		InputsManager.Instance._LockMouse();
		_playerIsAtPoliceStation = false;
		
		SystemManager._SaveLog(name, "Player will now STOP checking police station", false);
	}
	
	//##################################
	public void _Player_ChangeToNextCloth()
	{
		SystemManager._SaveLog(name, "Changing to next availabel clothes", false);
		
		if(PlayerController.Instance != null)
		{
			// Clothes change only when a controller exists, and the choice depends on the current
			// duty mode.
			_userData._Clothes_ChangeToNextAvailable (_dutyMode);
			PlayerController.Instance._DutyMode_UpdateClothesOnly (_dutyMode);
		}
	}	
	
	public void _Player_ChangeCloth(int nr)
	{
		SystemManager._SaveLog(name, "Changing clothes to " + nr, false);
		
		if(PlayerController.Instance != null)
		{
			_userData._Clothes_Change (nr, _dutyMode);
			PlayerController.Instance._DutyMode_UpdateClothesOnly (_dutyMode);
		}
	}
	
	public void _Player_AskNpcToGetOutOfCar(VehicleCarController carChoosen, bool outWithHandsUp)
	{
		// A car with no AI driver is ignored without a message.
		if(carChoosen._aiNpcDriving == null)
			return;
		
		_carDataChatting = carChoosen;
		_tempCarNpcGetsOut = carChoosen;
		// The engine stops at once and the NPC leaves 1 second later. _tempCarNpcGetsOut holds the
		// car because _carDataChatting can be cleared by end methods in the meantime.
		carChoosen._EngineSetOff(false);
		
		//animation to talk
		_playerIsTalkingSomething = true;
		_tempSendNpcOutWithHandsUp = outWithHandsUp;
		
		Invoke("_Player_StopAskToGetOut", 1);
		
		SystemManager._SaveLog(name, "Player send NPC to get out of car", false);
	}	
	
	private void _Player_StopAskToGetOut()
	{
		_playerIsTalkingSomething = false;
		_tempCarNpcGetsOut._AI_VehicleGetOut(_tempSendNpcOutWithHandsUp, false);
		_carDataChatting = null;
		
		//stop chat
		if(_playerIsChattingWithNpc){
			// The chat is ended only if it is still open, since it may have been closed during
			// that second.
			_Player_ChatInVehicle_NpcChatEND();
		}
	}
	
	//##################################
	public void _Player_OpenDispatchRadio()
	{
		// The radio opens only on duty, with no message otherwise.
		if(_dutyMode != _eDutyMode.onDuty){
			return;	
		}
		
		_playerIsUsingRadioDispatch = true;
		InputsManager.Instance._ShowMouse();		
	}
	
	public void _Player_CloseDispatchRadio()
	{
		// Closing always locks the mouse, whether or not the radio was open.
		_playerIsUsingRadioDispatch = false;
		InputsManager.Instance._LockMouse();
	}
	
	
	//##################################
	public void _Player_TrafficItems_GetTrafficCone()
	{
		if(_dutyMode != _eDutyMode.onDuty){
			return;	
		}
		
		if(PlayerController.Instance == null){
			return;	
		}
		
		if(!PlayerController.Instance._CheckMoveAvailability){
			return;	
		}
		
		if(PlayerController.Instance._isCarryingSomething){
			return;	
		}
		
		// Guards run in order: on duty, controller present, able to move, hands free, then the
		// per-scene cap (default 10 cones).
		if(_trafficConesOnScene >= _trafficConesMax){
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youReachedMaxCapacity);
			return;
		}
		
		
		PlayerController.Instance._Interact_TrafficItems_GetCone();
	}
	
	public void _Player_TrafficItems_GetTrafficRadar()
	{
		if(_dutyMode != _eDutyMode.onDuty){
			return;	
		}
		
		if(PlayerController.Instance == null){
			return;	
		}
		
		if(!PlayerController.Instance._CheckMoveAvailability){
			return;	
		}
		
		if(PlayerController.Instance._isCarryingSomething){
			return;	
		}
		
		// Same guards as for cones; the radar cap defaults to 2.
		if(_trafficRadarsOnScene >= _trafficRadarsMax){
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youReachedMaxCapacity);
			return;
		}
		
		
		PlayerController.Instance._Interact_TrafficItems_GetRadar();
	}
	
	public void _Player_TrafficItems_CreateItemOnGround(Vector3 place, Vector3 rotation, _eTrafficItem item)
	{
		//cones
		if(_trafficConesOnScene >= _trafficConesMax && item == _eTrafficItem.trafficCone){
			// The cap is checked again at placement because the counts may have changed since
			// pick-up. Counters rise only for a valid placement and reset to 0 in
			// _Game_OnSceneChanged.
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youReachedMaxCapacity);
			return;
		}
		if(item == _eTrafficItem.trafficCone){
			_trafficConesOnScene++;
		}
		
		//radar
		if(_trafficRadarsOnScene >= _trafficRadarsMax && item == _eTrafficItem.trafficRadar){
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youReachedMaxCapacity);
			return;
		}
		if(item == _eTrafficItem.trafficRadar){
			_trafficRadarsOnScene++;
		}
		
		// The prefab array is indexed by the _eTrafficItem value, so its order must follow the
		// enum.
		Instantiate(_trafficItemsPrefab[(int)item], place, Quaternion.Euler(rotation));
		SystemManager._SaveLog(name, "Traffic item " + item + " created on place", false);
		
		_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.itemPlaced);
	}
	
	public void _Player_TrafficItems_Cancel()
	{
		PlayerController.Instance._Interact_TrafficItems_CancelItems();
	}
	
	public void _Player_TrafficItems_Destroy(InteractionItem item)
	{
		//remove count
		if(item._type == _eTrafficItem.trafficCone){
			// Counters clamp at 0, so an extra destroy cannot drive them negative.
			_trafficConesOnScene--;
			if(_trafficConesOnScene < 0){
				_trafficConesOnScene = 0;
			}
		}
		else if(item._type == _eTrafficItem.trafficRadar){
			_trafficRadarsOnScene--;
			if(_trafficRadarsOnScene < 0){
				_trafficRadarsOnScene = 0;
			}
		}
		
		//remove obj
		Destroy(item._fatherObj);
		
		SystemManager._SaveLog(name, "Traffic item " + item._type + " destroyed", false);
	}
	
	//##################################
	//######################### CALL FOR PARAMEDICS
	public void _Player_Emergency_TryCallAmbulance()
	{
		// _playerIsCallingOnRadio stays true until _Player_Emergency_CancelCall, which runs 2 or 4
		// seconds after the execute step.
		_playerIsCallingOnRadio = true;
		
		//instruct to speak on radio, if is off duty use mobile
		if(_dutyMode == _eDutyMode.onDuty){
			PlayerController.Instance._Interact_Chat_TalkOnRadio();
		}else{
			PlayerController.Instance._Interact_MobilePhone_SMSStart();
		}
		PlayerController.Instance._Audio_Voice(_eVoiceType.centralWeNeedAnAmbulance);		
		// The execute step runs 2 seconds later, after the voice line.
		Invoke("_Player_Emergency_Ambulance_EXECUTE", 2);		
	}	
	
	private void _Player_Emergency_Ambulance_EXECUTE()
	{
		bool hasCalledAmbulance = false;
		PlayerController.Instance._Interact_MobilePhone_Cancel();
		
		// Scans every npc-tagged object within 6 units of the player. Each incapacitated or dead
		// one goes through the same jail-or-hospital action, with usedRadioDispatch true, and is
		// counted for the rescue score.
		GameObject[] npcsObj = GameObject.FindGameObjectsWithTag(_tagNpc);
		
		int casualtiesCounter = 0;
		for(int x = 0; x < npcsObj.Length; x++)
		{
			if(Vector3.Distance(PlayerController.Instance.transform.position, npcsObj[x].transform.position) < 6){
				
				NpcController tempNpc = npcsObj[x].GetComponent<NpcController>();		
				if(tempNpc._isIncapacitated || tempNpc._isDead){
					
					tempNpc._PoliceAction_PutInJailOrHospital(true, false);
					
					SystemManager._SaveLog(name, "Player will now put injured NPC " + tempNpc.uniqueID + " in Hospital", false);
					hasCalledAmbulance = true;
					casualtiesCounter++;
					continue;
				}			
			}		
		}
		
		
		// Success waits 4 seconds before ending the call, failure waits 2.
		if(hasCalledAmbulance){
			SystemManager.Instance._CreateFadeInThenOut_AMBULANCE();
			MissionManager.Instance._Mission_GoodScore_RescuedPeople(casualtiesCounter);
			
			Invoke("_Player_Emergency_CancelCall", 4);
		}
		else{
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.thereIsNooneNearByToRescue);
			
			Invoke("_Player_Emergency_CancelCall", 2);
		}		
	}
	
	
	//######################### CALL FOR POLICE BACKUP
	public void _Player_Emergency_TryCallPolice()
	{
		_playerIsCallingOnRadio = true;
		
		//instruct to speak on radio, if is off duty use mobile
		if(_dutyMode == _eDutyMode.onDuty){
			PlayerController.Instance._Interact_Chat_TalkOnRadio();
		}else{
			PlayerController.Instance._Interact_MobilePhone_SMSStart();
		}
		PlayerController.Instance._Audio_Voice(_eVoiceType.policeToRadio_central);		
		Invoke("_Player_Emergency_Police_EXECUTE", 2);		
	}	
	
	private void _Player_Emergency_Police_EXECUTE()
	{
		// The arrested NPC is read before the phone animation is cancelled.
		NpcController tempNpcRemember = PlayerController.Instance._npcArrested;
		PlayerController.Instance._Interact_MobilePhone_Cancel();
		
		if(tempNpcRemember != null)
		{	
			SystemManager.Instance._CreateFadeInThenOut_POLICE();	
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.aPoliceVanWillTransportTheCriminal);
			
			_Player_PoliceStation_PutPersonInJail(tempNpcRemember, true);
			AudioManager.Instance._StopMusic();
			
			Invoke("_Player_Emergency_CancelCall", 4);
		}
		else{
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.thereIsNooneToSendToJail);
			
			Invoke("_Player_Emergency_CancelCall", 2);
		}		
	}
	
	
	//######################### CALL FOR FIREFIGHTERS
	public void _Player_Emergency_TryCallFirefighters()
	{
		// No call flag is set, so only the message appears.
		_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.notAvailableYet);
	}
	
	
	//######################### CALL FOR TOW
	public void _Player_Emergency_TryCallTow()
	{
		_playerIsCallingOnRadio = true;
		
		//instruct to speak on radio, if is off duty use mobile
		if(_dutyMode == _eDutyMode.onDuty){
			PlayerController.Instance._Interact_Chat_TalkOnRadio();
		}else{
			PlayerController.Instance._Interact_MobilePhone_SMSStart();
		}
		PlayerController.Instance._Audio_Voice(_eVoiceType.policeToRadio_central);		
		Invoke("_Player_Emergency_Tow_EXECUTE", 2);		
	}	
	
	private void _Player_Emergency_Tow_EXECUTE()
	{
		bool hasCalledTow = false;
		PlayerController.Instance._Interact_MobilePhone_Cancel();
		
		// Three passes: driverless NPC cars within 30 units, fined parked cars within 50, and
		// criminal-tagged vehicles within 50. Each tow adds to the count passed to the mission
		// score.
		GameObject[] vehiclesObj = GameObject.FindGameObjectsWithTag(_tagVehicleNpc);
		
		int counter = 0;
		for(int x = 0; x < vehiclesObj.Length; x++)
		{
			//lets check only random civilian which has no driver
			if(Vector3.Distance(PlayerController.Instance.transform.position, vehiclesObj[x].transform.position) < 30){
				
				VehicleCarController tempCar = vehiclesObj[x].GetComponent<VehicleCarController>();		
				if(tempCar._hasDriver == false){
					
					SystemManager._SaveLog(name, "Found vehicle to tow", false);
					
					//make it disappear
					tempCar._AI_EmergencyCall_Tow();
					
					hasCalledTow = true;
					counter++;
					continue;
				}			
			}		
		}
		
		//lets check parked vehicle which has triggered a fine
		vehiclesObj = GameObject.FindGameObjectsWithTag(_tagVehicleForTicket);
		
		for(int x = 0; x < vehiclesObj.Length; x++)
		{
			if(Vector3.Distance(PlayerController.Instance.transform.position, vehiclesObj[x].transform.position) < 50)//50 is bem mais do que o raio da interacao 
			{
				
				VehicleParkedController tempCar = vehiclesObj[x].GetComponent<VehicleParkedController>();
				// Only parked cars that have already been fined are towed.
				if(tempCar._isFined == true)
				{					
					SystemManager._SaveLog(name, "Found vehicle to tow (PARKED)", false);
					
					//make it disappear
					tempCar._PoliceAction_TowVehicle();
					
					hasCalledTow = true;
					counter++;
					continue;
				}			
			}		
		}
		
		//lets check parked vehicle which has criminal
		vehiclesObj = GameObject.FindGameObjectsWithTag(_tagVehicleCriminal);
		
		for(int x = 0; x < vehiclesObj.Length; x++)
		{
			if(Vector3.Distance(PlayerController.Instance.transform.position, vehiclesObj[x].transform.position) < 50)//50 is bem mais do que o raio da interacao 
			{				
				// Criminal-tagged vehicles are towed with no further check, so each must carry a
				// VehicleParkedController.
				VehicleParkedController tempCar = vehiclesObj[x].GetComponent<VehicleParkedController>();
				SystemManager._SaveLog(name, "Found vehicle to tow (CRIMINAL)", false);
				
				//make it disappear
				tempCar._PoliceAction_TowVehicle();
				
				hasCalledTow = true;
				counter++;
				continue;				
			}		
		}
		
		if(hasCalledTow){
			SystemManager.Instance._CreateFadeInThenOut_POLICE();
			MissionManager.Instance._Mission_GoodScore_VehiclesTowed(counter);			
			Invoke("_Player_Emergency_CancelCall", 4);
		}
		else{
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.thereIsNoVehicleToTown);
			Invoke("_Player_Emergency_CancelCall", 2);
		}		
	}	
	
	//######################### CALL TOWING TO MEND YOUR OWN VEHICLE
	public void _Player_Emergency_CallTow_FixOwnVehicle()
	{
		//no enough money
		if(_userData._money < _fixVehicleTowCost){
			// Money is checked against _fixVehicleTowCost (default 900) before anything starts.
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youDontHaveEnoughMoney);
			return;
		}		
		_playerIsCallingOnRadio = true;
		
		//instruct to speak on radio, if is off duty use mobile
		if(_dutyMode == _eDutyMode.onDuty){
			PlayerController.Instance._Interact_Chat_TalkOnRadio();
		}else{
			PlayerController.Instance._Interact_MobilePhone_SMSStart();
		}
		// Unlike the other calls, this one executes at once, without the 2-second delay.
		_Player_Emergency_CallTow_FixOwnVehicle_EXECUTE();		
	}
	private void _Player_Emergency_CallTow_FixOwnVehicle_EXECUTE()
	{		
		PlayerController.Instance._Interact_MobilePhone_Cancel();	
		SystemManager.Instance._CreateFadeInThenOut_POLICE();
		
		//fix
		_vehicleInUse._Damage_Set(100);
		_vehicleInUse._Fuel_Set(100);
		
		//money
		_Player_ChangeMoney(-_fixVehicleTowCost);
		
		//mission
		MissionManager.Instance._Mission_Penaulty_TowOwnVehicle();
		
		Invoke("_Player_Emergency_CancelCall", 4);
	}
	
	
	//######################### STOPS THE DIAGLOG
	public void _Player_Emergency_CancelCall()
	{
		_playerIsCallingOnRadio = false;
	}
	
	
	//##################################
	//############ INBOX EMAIL ############################
	private void _Player_EmailCheckForNew()
	{
		//check all
		for(int x = 0; x < _emailsToReceive.Count; x++)
		{
			//### email active
			if( (_emailsToReceive[x]._calendar._currentYear == _userData._calendar._currentYear &&
			     _emailsToReceive[x]._calendar._currentMonth == _userData._calendar._currentMonth &&
			     _emailsToReceive[x]._calendar._currentDay <= _userData._calendar._currentDay) ||
			     _emailsToReceive[x]._receiveWhenStartGame 
			)
			{
				//check if user already have
				bool createNew = true;
				// An email is due when it is in the same year and month with a day on or before
				// today, or when it is marked for game start. For example, day 5 arrives on day 5
				// or later of that month. Matching _emailID against the inbox prevents duplicates.
				for(int y = 0; y < _userData._emailsList.Count; y++)
				{
					if(_userData._emailsList[y]._emailID == _emailsToReceive[x]._emailID)
					{
						createNew = false;
						break;
					}
				}
				
				//if is new, add it
				if(createNew)
				{
					// New emails always arrive unread.
					_Player_EmailCreate(_emailsToReceive[x]._emailID, false, _emailsToReceive[x]._showNewMailMsg);
				}
			}
		}
	}
	
	public void _Player_EmailCreate(_eEmailRegistry emailToCreate, bool readed, bool showMsg)
	{
		//dont create if is a none
		if(emailToCreate == _eEmailRegistry.none){
			// none is ignored, so it never reaches the inbox.
			return;	
		}
		
		//lets create the new email
		EmailData tempNewEmail = new EmailData();
		
		// The email is stamped with the user's current calendar at the time it is received.
		tempNewEmail._calendar = _userData._calendar;
		tempNewEmail._emailID = emailToCreate;
		tempNewEmail._readed = readed;
		tempNewEmail._from = DBManager.Instance._Email_GetMailName(emailToCreate);
		
		//apply new mail
		_userData._Email_Receive(tempNewEmail);
		
		SystemManager._SaveLog(name, " ===== player received a new email ===== ", false);
	}
	
	public void _Player_EmailSetAsReaded(EmailData emailToRead)
	{
		for(int y = 0; y < _userData._emailsList.Count; y++)
		{
			// Matches by _emailID, not by reference, and marks only the first match.
			if(_userData._emailsList[y]._emailID == emailToRead._emailID)
			{
				_userData._emailsList[y]._readed = true;
				break;
			}
		}
	}
	
	
	
	
	
	//##################################
	//############ DIFICULTY LEVEL ############################
	
	//player can request a warrant to break a door
	public void _Player_Warrant_Request()
	{
		// Starts the request countdown (default 120 seconds). _Handle_Warrants makes the warrant
		// available at zero, and it then lasts _warrantActiveTimer (default 600).
		_warrantCurrentTimeToMakeAvailable = _warrantTimeToMakeAvailable;		
		SystemManager._SaveLog(name, "Player asked for a warrant", false);
	}
	public void _Player_InteractWithDoor_Start(InteractionType objType)
	{
		// The door is stored for the open, knock and kick actions, each of which stops the
		// interaction if it is null.
		_doorInteracting = objType;
		_playerIsCheckingDoor = true;
		InputsManager.Instance._ShowMouse();
	}
	public void _Player_InteractWithDoor_Open()
	{
		if(_doorInteracting == null){
			_Player_InteractWithDoor_Stop();
			return;
		}
		
		// With a warrant the door unlocks and the warrant is spent; without one, only a message
		// shows and the panel stays open.
		if(_warrantIsAvailable){
			_doorInteracting._UnlockDoor();
			AudioManager.Instance._PlayGeneric(0);
			_Warrant_SetUnavailable();
			
			SystemManager._SaveLog(name, "Player will use warrant", false);
			
			_Player_InteractWithDoor_Stop();
		}
		else
		{
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youNeedAWarrantForThis);
		}
	}
	
	public void _Player_InteractWithDoor_KnockDoor()
	{
		if(_doorInteracting == null){
			_Player_InteractWithDoor_Stop();
			return;
		}
		
		PlayerController.Instance._Interact_Door_TocToc();
		AudioManager.Instance._PlayGeneric(6);
		// The check runs 3 seconds after the knock.
		_playerIsInteractingWithDoor = true;
		
		//check for npcs
		Invoke("_Player_InteractWithDoor_KnockDoor_Check", 3);
	}
	//player wont break the door now, but if somebody is near bye, maybe it yells something that the police is checking the house
	private void _Player_InteractWithDoor_KnockDoor_Check()
	{
		_playerIsInteractingWithDoor = false;
		bool canDestroyDoorNow = false;
		
		//check if there is any dude that can appear and dispel the police
		Collider[] npcsNear = Physics.OverlapSphere(PlayerController.Instance.transform.position, 10);
		for(int x = 0; x < npcsNear.Length; x++)
		{
			if(npcsNear[x].tag == Instance._tagNpc)
			{		
				NpcController tempData = npcsNear[x].GetComponent<NpcController>();
				if(tempData != null)
				{
					//check only in scene criminals
					if(tempData._missionVictim)
					{
						canDestroyDoorNow = true;
						SystemManager._SaveLog(name, "NPC NEAR BY TO CHECK MISSION FOR FALSE ALARM", false);
						break;			
					}
				}
			}		
		}
		
		//if not more npc around, yell something
		if(canDestroyDoorNow){			
			_doorInteracting._UnlockDoor();
			AudioManager.Instance._PlayGeneric(0);
			_Player_InteractWithDoor_Stop();
		}else{
			SystemManager._SaveLog(name, "No NPC for false alarm found", false);		
		}
	}
	
	public void _Player_InteractWithDoor_KickDoor()
	{
		if(_doorInteracting == null){
			_Player_InteractWithDoor_Stop();
			return;
		}
		
		PlayerController.Instance._Interact_Door_KickToBreak();
		_playerIsInteractingWithDoor = true;
		
		// The break and the penalty come 0.4 seconds later.
		Invoke("_Player_InteractWithDoor_KickDoorEnd", .4f);//let animation happen
	}
	private void _Player_InteractWithDoor_KickDoorEnd()
	{
		// Kicking always applies the door-breaking penalty, whether or not a warrant exists.
		MissionManager.Instance._Mission_Penaulty_BreakBuildingDoor();
		
		AudioManager.Instance._PlayGeneric(7);
		_doorInteracting._BreakDoorWithKick();
		
		_playerIsInteractingWithDoor = false;
		_Player_InteractWithDoor_Stop();
	}
	
	public void _Player_InteractWithDoor_Stop()
	{
		// Every door path ends here, resetting all three door fields and locking the mouse.
		_doorInteracting = null;
		_playerIsCheckingDoor = false;
		_playerIsInteractingWithDoor = false;
		InputsManager.Instance._LockMouse();
	}
	
	//##################################
	//############ PLAYER ACCESS ONLINE STORE ###########################
	public void _Player_OnlineStore_Open()
	{
		_playerIsAccessingOnlineStore = true;
		InputsManager.Instance._ShowMouse();
	}
	public void _Player_OnlineStore_Close()
	{
		_playerIsAccessingOnlineStore = false;
		// Close also shows the mouse, just as open does.
		InputsManager.Instance._ShowMouse();
	}
	public void _Player_OnlineStore_CheckingHouseItems()//from house interaction obj
	{
		_playerIsAccessingOnlineStore_houseItems = true;
		InputsManager.Instance._ShowMouse();
	}
	public void _Player_OnlineStore_StopCheckHouseItems()//from house interaction obj
	{
		// Does not touch the mouse.
		_playerIsAccessingOnlineStore_houseItems = false;
	}
	
	public void _Player_OnlineStore_BuyItem(HouseObjData itemToBuy, int idBought)
	{		
		//money
		_Player_ChangeMoney(-itemToBuy._objsCosts[idBought]);		
		AudioManager.Instance._PlayGeneric(13);//ding sound
		
		//change furniture on user data
		_userData._houseObjsSaved[(int)itemToBuy._myType] = idBought;
		
		SystemManager._SaveLog(name, "Player bought " + itemToBuy._myType, false);
		_Game_SAVE();
	}
	
	
	//##################################
	//############# CAR SELL ##############################
	public void _Player_VehicleStore_Start(VehicleSellInteraction vehicle) 
	{
		_playerIsCheckingVehicleToBuy = true;
		_vehicleToBuyInteraction = vehicle;
		InputsManager.Instance._ShowMouse();
		
		SystemManager._SaveLog(name, "Interacting to buy vehicle", false);
	}
	
	public void _Player_VehicleStore_BuyCivilian(_eVehicleCivilianType civType, _eColors colorType)
	{
		_playerIsCheckingVehicleToBuy = true;
		// _playerBoughtVehicle is raised before the attempt. Failure clears it 1 second later, and
		// success keeps it until _Player_VehicleStore_Close.
		_playerBoughtVehicle = true;
		VehicleData tempData = _Vehicle_GetCivilianData(civType);
		
		//check if player can buy this car
		bool tempBoughtCar = _userData._Vehicle_TryToBuyCivilian(civType, colorType, tempData._costToBuy);
		if(tempBoughtCar)
		{
			//success buying
			_vehicleToBuyInteraction = null;
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youBoughtNewVehicle);
			
			// The new car is set to full fuel and damage 100 before spawning, and the spawn copies
			// these values onto it through _Player_CustomizeVehicle_RestoreFuelAndDamage.
			_userData._vehicleCivilianFuel = 100f;
			_userData._vehicleCivilianDamage = 100f;
			
			//carry newly bought car
			_Game_CreateCivilianVehicleInstance(civType, colorType, true);
			
			//player's new car desc
			_userData._vehicleCivilianSelected = civType;
			// The spawn has already stored the type; the colour is stored only here.
			_userData._vehicleCivilianColor = colorType;
			
			//ding sound
			AudioManager.Instance._PlayGeneric(13);
			
			//camera zoom
			Transform finalPos = VehicleSellManager.Instance._cameraBuyPosition;
			// The camera stays locked on the store's buy view until the close, 4 seconds later.
			CameraManager.Instance._SetCam_LockedToPosition(finalPos.position, finalPos.rotation, VehicleSellManager.Instance._cameraBuyTarget);
			
			Invoke("_Player_VehicleStore_Close", 4);
			
			SystemManager._SaveLog(name, "You bought a new CIVILIAN vehicle (it replaced the old one, if you had one)", false);
			_Game_SAVE();
		}
		else
		{
			//not enough money
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youDontHaveEnoughMoney);
			
			SystemManager._SaveLog(name, "You dont have enough money to buy this civilian vehicle)", false);
			
			//solve false boolean for player bought car
			Invoke("_Player_VehicleStore_BuyCivilian_CANCEL", 1);
		}		
	}
	private void _Player_VehicleStore_BuyCivilian_CANCEL(){	_playerBoughtVehicle = false;}
	
	public void _Player_VehicleStore_Close() 
	{
		// Unlocks the camera only when it is locked, so this also works after a failed purchase.
		if(CameraManager.Instance._cameraLocked){
			CameraManager.Instance._SetCam_UnLockFromPosition();
		}
		
		_playerIsCheckingVehicleToBuy = false;
		_vehicleToBuyInteraction = null;
		_playerBoughtVehicle = false;
		
		InputsManager.Instance._LockMouse();
	}
	
	
	//##################################
	//############ TAXI ############################
	public void _Player_Taxi_BoardIn(_eCityDestinys tDestiny)
	{
		// _taxiBaseCost is negative (default -20), so its absolute value is the fare and the raw
		// value is passed as the money change.
		if(_userData._money < Mathf.Abs(_taxiBaseCost)){
			//not enough money
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youDontHaveEnoughMoney);
		}
		else{
			
			//pay
			_userData._Money_Change(_taxiBaseCost);
			
			//destiny
			_taxiDestiny = tDestiny;
			
			//change scene with fade
			SystemManager.Instance._CreateFadeOutFx(3);
			// The scene change starts 1 second into the 3-second fade.
			Invoke("_Player_Taxi_ChangeScene", 1);
		}
	}	
	private void _Player_Taxi_ChangeScene()
	{
		_eSpawnPlayerPlace spawnPlaceToGo = _eSpawnPlayerPlace.none;
		// _taxiDestiny stays set through the load, so _Game_Play places the player and vehicle at
		// the taxi spawns and then clears it.
		spawnPlaceToGo = _Player_GetSpawnPlace(_taxiDestiny);
		
		SystemManager._SaveLog(name, "Changing scene by TAXI to: " + spawnPlaceToGo.ToString(), false);
		
		//prevent dirty stuff
		PlayerHUD.Instance._GuiMobilePhone_Close();
		// Phone and radio close before leaving; _CanPlayerChangeScene can still refuse the change
		// after the fare is paid.
		_Player_Phone_Close();
		_Player_CloseDispatchRadio();
		
		//change
		Instance._Interact_ChangeScene(spawnPlaceToGo);
	}
	
	
	//##################################
	//########## VEHICLE CUSTOMIZE #######################
	public void _Player_CustomizeVehicleStart(VehicleCarController vehicle)
	{
		InputsManager.Instance._ShowMouse();
		_playerWillCustomizeVehicle = true;
		
		if(CityManager.Instance == null){
			SystemManager._SaveLog(name, "CITY MANAGER DOES NOT EXIST", true);
		}
		else
		{
			//set transform
			if(CityManager.Instance._customizeVehicle_carPos != null && CityManager.Instance._customizeVehicle_cameraPos != null)
			{
				//fix car position
				_vehicleInUse.transform.position = CityManager.Instance._customizeVehicle_carPos.position;
				// The car and camera move only when both anchors exist, and _vehicleInUse must be
				// set; otherwise only the flag and mouse change.
				_vehicleInUse.transform.rotation = CityManager.Instance._customizeVehicle_carPos.rotation;
				
				
				//set camera.
				Transform finalPos = CityManager.Instance._customizeVehicle_cameraPos;
				CameraManager.Instance._SetCam_LockedToPosition(finalPos.position, finalPos.rotation, CityManager.Instance._customizeVehicle_carPos);
			}
		}
		
		SystemManager._SaveLog(name, "Player will now customize vehicle", false);
	}
	
	public void _Player_CustomizeVehicle_ChangeWheel(bool justLoadSaved)
	{
		//var
		int temp = _userData._vehiclePoliceWheels;
		
		// Each option cycles a fixed range: wheels 0 to 2 (2 wraps to 0), lightbar type 0 to 1,
		// and texture and both siren colours 0 to 2. With justLoadSaved true the saved value is
		// reapplied unchanged, which is how a spawned police vehicle gets its saved look.
		if(!justLoadSaved){
			temp++;
			if(temp > 2){
				temp = 0;
			}
		}
		
		
		_userData._vehiclePoliceWheels = temp;
		
		//change
		_vehicleInUse._customVehicleScript._ChangeWheel(temp);
		SystemManager._SaveLog(name, "Player changed vehicle wheel", false);
	}
	
	public void _Player_CustomizeVehicle_ChangeLightbars(bool justLoadSaved)
	{
		//var
		int temp = _userData._vehiclePoliceLightbarsType;
		
		if(!justLoadSaved){
			temp++;
			if(temp > 1){
				temp = 0;
			}
		}
		
		
		_userData._vehiclePoliceLightbarsType = temp;
		
		//change
		_vehicleInUse._customVehicleScript._ChangeSirenLightbar(temp);
		SystemManager._SaveLog(name, "Player changed vehicle lightbars", false);
	}
	
	public void _Player_CustomizeVehicle_ChangeVisualStyle(bool justLoadSaved)
	{
		//var
		int temp = _userData._vehiclePoliceColor;
		
		if(!justLoadSaved){
			temp++;
			if(temp > 2){
				temp = 0;
			}
		}
		
		
		_userData._vehiclePoliceColor = temp;
		
		//change
		_vehicleInUse._customVehicleScript._ChangeCarTextureColor(temp);
		SystemManager._SaveLog(name, "Player changed vehicle texture", false);
	}
	
	public void _Player_CustomizeVehicle_ChangeSirenMainLightColor(bool justLoadSaved)
	{
		//var
		int temp = _userData._vehiclePoliceLightbarsColor1;
		
		if(!justLoadSaved){
			temp++;
			if(temp > 2){
				temp = 0;
			}
		}
		
		
		_userData._vehiclePoliceLightbarsColor1 = temp;
		
		//change
		_vehicleInUse._customVehicleScript._ChangeSirenMainLightColor(temp, !justLoadSaved);
		SystemManager._SaveLog(name, "Player changed vehicle siren main light color", false);
	}
	
	public void _Player_CustomizeVehicle_ChangeSirenSecondaryLightColor(bool justLoadSaved)
	{
		//var
		int temp = _userData._vehiclePoliceLightbarsColor2;
		
		if(!justLoadSaved){
			temp++;
			if(temp > 2){
				temp = 0;
			}
		}
		
		
		_userData._vehiclePoliceLightbarsColor2 = temp;
		
		//change
		_vehicleInUse._customVehicleScript._ChangeSirenSecondaryLightColor(temp, !justLoadSaved);
		SystemManager._SaveLog(name, "Player changed vehicle siren secondary light color", false);
	}
	
	
	
	public void _Player_CustomizeVehicle_RestoreFuelAndDamage()
	{
		// The police type wins if both types are set; a vehicle with neither keeps its prefab
		// values.
		if(_vehicleInUse._vehiclePoliceType != _eVehiclePoliceType.none){
			_vehicleInUse._fuel = _userData._vehiclePoliceFuel;
			_vehicleInUse._damage = _userData._vehiclePoliceDamage;
		}
		else if(_vehicleInUse._vehicleCivilianType != _eVehicleCivilianType.none){
			_vehicleInUse._fuel = _userData._vehicleCivilianFuel;
			_vehicleInUse._damage = _userData._vehicleCivilianDamage;
		}
	}
	
	//called from GameManager.Update()
	public void _Player_CustomizeVehicleEnd()
	{
		InputsManager.Instance._LockMouse();
		_playerWillCustomizeVehicle = false;
		
		CameraManager.Instance._SetCam_UnLockFromPosition();
		
		SystemManager._SaveLog(name, "Player will now STOP customizing vehicle", false);
	}
	
	
	
	
	//##################################
	//############# MOBILE PHONE ##############################
	public void _Player_Phone_Open()
	{
		// The phone opens only off duty and on foot, with no message when refused.
		if(_dutyMode != _eDutyMode.offDuty){
			return;	
		}
		
		if(PlayerController.Instance._isDriving){
			return;	
		}
		
		_playerIsUsingMobilePhone = true;		
		PlayerController.Instance._Interact_MobilePhone_SMSStart();
		InputsManager.Instance._ShowMouse();
	}
	
	public void _Player_Phone_Close()
	{
		_playerIsUsingMobilePhone = false;
		PlayerController.Instance._Interact_MobilePhone_Cancel();
		
		InputsManager.Instance._LockMouse();
	}
	
	public void _Player_Phone_TryGoOutWithSomeone(_eCityEvents eventType)
	{
		// The mouse is locked for the dial and shown again if the call fails.
		InputsManager.Instance._LockMouse();
		
		_playerMobileCallTo = eventType;
		// While this flag is set, _Handle_Inputs ignores all game input.
		_playerIsTryingToCallSomeone = true;
		
		AudioManager.Instance._PlayGeneric(10);
		
		// The timeline: 2 seconds of dialing, 3 of ringing, the roll, then 1 more second to
		// success, so 6 seconds from the call to the outing.
		Invoke("_Player_Phone_DialingToCall", 2);
		
		SystemManager._SaveLog(name, "Player will try event: " + eventType.ToString(), false);
	}
	
	private void _Player_Phone_DialingToCall()
	{
		PlayerController.Instance._Interact_MobilePhone_Cancel();
		PlayerController.Instance._Interact_MobilePhone_CallStart();
		
		_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.tryingContact);
		
		AudioManager.Instance._PlayGeneric(11);
		
		Invoke("_Player_Phone_CheckIfCanGoOutReally", 3);
	}	
	
	private void _Player_Phone_CheckIfCanGoOutReally()
	{
		SystemManager.Instance._CreateFadeInThenOutFx(2);
		
		//generate chance to call
		float ult = Random.Range(0,100);
		
		// ult is an int draw of 0..99, so with the mother's 50% chance the values 0 to 50 (51
		// outcomes) succeed. A success starts that person's cooldown, and a call during the
		// cooldown always fails.
		bool goWithAnswer = false;
		
		if(_playerMobileCallTo == _eCityEvents.partyMother){
			if(_goOutCdTimerMother <= 0){
				if(ult <= _goOutChanceWithMother){
					goWithAnswer = true;
					_goOutCdTimerMother = _goOutCoolDownTimerWithMother;
				}
			}
		}
		else if(_playerMobileCallTo == _eCityEvents.partyGrandparents){
			if(_goOutCdTimerGrandparents <= 0){
				if(ult <= _goOutChanceWithGrandparents){
					goWithAnswer = true;
					_goOutCdTimerGrandparents = _goOutCoolDownTimerWithGrandparents;
				}
			}
		}
		else if(_playerMobileCallTo == _eCityEvents.partyBrothers){
			if(_goOutCdTimerBrother <= 0){
				if(ult <= _goOutChanceWithBrother){
					goWithAnswer = true;
					_goOutCdTimerBrother = _goOutCoolDownTimerWithBrother;
				}
			}
		}
		else if(_playerMobileCallTo == _eCityEvents.partyFriends){
			if(_goOutCdTimerFriends <= 0){
				if(ult <= _goOutChanceWithFriends){
					goWithAnswer = true;
					_goOutCdTimerFriends = _goOutCoolDownTimerWithFriends;
				}
			}
		}

		// The call must also still be pending for the outing to go ahead.
		if(goWithAnswer && _playerIsTryingToCallSomeone){
			Invoke("_Player_Phone_CallSuccess", 1);
		}else{
			PlayerController.Instance._Interact_MobilePhone_Cancel();	
			PlayerController.Instance._Interact_MobilePhone_SMSStart();
			
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.noAnswerBetterTryAgainLater);
			_playerIsTryingToCallSomeone = false;
			_playerMobileCallTo = _eCityEvents.none;
			InputsManager.Instance._ShowMouse();
		}
	}
	
	
	private void _Player_Phone_CallSuccess()
	{
		SystemManager._SaveLog(name, "Going out SUCESS with: " + _playerMobileCallTo.ToString(), false);
		
		//if success: change scene, and start event
		_eSpawnPlayerPlace spawnPlaceToGo = _eSpawnPlayerPlace.none;
		
		// Each party type maps to a taxi destination, so _Game_Play uses that destination's
		// spawns; brothers meet at home and friends at the central pub.
		_taxiDestiny = _eCityDestinys.none;
		if(_playerMobileCallTo == _eCityEvents.partyMother){
			_taxiDestiny = _eCityDestinys.mothersHouse;
		}
		else if(_playerMobileCallTo == _eCityEvents.partyGrandparents){
			_taxiDestiny = _eCityDestinys.grandparentsHouse;
		}
		else if(_playerMobileCallTo == _eCityEvents.partyBrothers){
			_taxiDestiny = _eCityDestinys.home;
		}
		else if(_playerMobileCallTo == _eCityEvents.partyFriends){
			_taxiDestiny = _eCityDestinys.pubCenter;
		}
		spawnPlaceToGo = _Player_GetSpawnPlace(_taxiDestiny);
		
		PlayerHUD.Instance._GuiMobilePhone_Close();
		_Player_Phone_Close();
		_Player_CloseDispatchRadio();
		
		//start transition
		if(spawnPlaceToGo != _eSpawnPlayerPlace.none)
		{
			SystemManager._SaveLog(name, "Found place to start event: " + spawnPlaceToGo.ToString(), false);
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.goingOutToHaveAGoodTime);
			
			// Four hours pass before the scene change is requested, and _Game_PassTime also
			// returns the state to playing.
			_tempVarToPassTime = 4;
			_Game_PassTime();
			Instance._Interact_ChangeScene(spawnPlaceToGo);
			
			// The event is forced after the change has been requested.
			CityEventsManager.Instance._ForceStartEvent(_playerMobileCallTo);
		}
		else{
			// Types without a destination drop the outing without a message.
			_taxiDestiny = _eCityDestinys.none;
		}
		
		_playerIsTryingToCallSomeone = false;
		_playerMobileCallTo = _eCityEvents.none;
	}
	
	public void _Player_HealthDamage_Hunger(){
		// Hunger below 4 costs 3 health; the hunger message shows either way.
		if(Instance._getUserData_hungry < 4){
			_Player_Damage_Receive(-3);
		}
		Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youAreHungry);		
	}
	
	//##################################
	private _eSpawnPlayerPlace _Player_GetSpawnPlace(_eCityDestinys destiny)
	{		
		// Unmapped destinations, including none, return none.
		_eSpawnPlayerPlace spawnPlaceToGo = _eSpawnPlayerPlace.none;
		
		if(destiny == _eCityDestinys.home){
			spawnPlaceToGo = _eSpawnPlayerPlace.playersHouseOutside;
		}
		else if(destiny == _eCityDestinys.policeStation){
			spawnPlaceToGo = _eSpawnPlayerPlace.policeStationOutside;
		}
		else if(destiny == _eCityDestinys.hospital){
			spawnPlaceToGo = _eSpawnPlayerPlace.mapCenter_hospitalOutside;
		}
		else if(destiny == _eCityDestinys.miniMarketCenter){
			spawnPlaceToGo = _eSpawnPlayerPlace.mapCenter_miniMarket;
		}
		else if(destiny == _eCityDestinys.cityFactory){
			spawnPlaceToGo = _eSpawnPlayerPlace.mapNorth_factoryIndustry;
		}
		else if(destiny == _eCityDestinys.mothersHouse){
			spawnPlaceToGo = _eSpawnPlayerPlace.playersMotherHouse;
		}
		else if(destiny == _eCityDestinys.suburbanCenter){
			spawnPlaceToGo = _eSpawnPlayerPlace.mapNorthwest_suburbanCenter;
		}
		else if(destiny == _eCityDestinys.gasStationNorthwest){
			spawnPlaceToGo = _eSpawnPlayerPlace.mapNorthwest_gasStation;
		}
		else if(destiny == _eCityDestinys.gasStationCenter){
			spawnPlaceToGo = _eSpawnPlayerPlace.mapCenter_gasStation;
		}
		else if(destiny == _eCityDestinys.grandparentsHouse){
			spawnPlaceToGo = _eSpawnPlayerPlace.playersGrandparentsHouse;
		}
		else if(destiny == _eCityDestinys.pubCenter){
			spawnPlaceToGo = _eSpawnPlayerPlace.mapCenter_pub;
		}
		
		return spawnPlaceToGo;
	}
	
	
	//##################################
	//########## MAP ###########################
	private void _Player_MapBIG_Toogle(bool open)
	{		
		if(MapSystem.Instance == null){
			return;
		}
		
		// Opening the big map hides the mini map and closing it shows it again; without a
		// MapSystem in the scene nothing changes.
		_mapBig_playerChecking = open;
		
		MapSystem.Instance._BigMap_Toogle(_mapBig_playerChecking);
		
		//turn off mini?
		if(open)
		{
			_Player_MapMINI_Toogle(false);
		}
		else
		{
			_Player_MapMINI_Toogle(true);
		}
	}
	
	private void _Player_MapMINI_Toogle(bool open)
	{	
		if(MapSystem.Instance == null){
			return;
		}
		
		MapSystem.Instance._MiniMap_Toogle(open);
	}
	
	
	//##################################
	//########## HOUSE - INTERACTION OBJ ###########################
	public void _Player_HouseInteraction_Start(InteractionHouse objToInteract)
	{
		_houseInteractingObj = objToInteract;
		InputsManager.Instance._ShowMouse();
	}
	
	public void _Player_HouseInteraction_EXECUTE()
	{
		// The TV needs a sofa, and -1 in the sofa slot means none is owned.
		if(_houseInteractingObj._houseObjType == _eHouseObjs.tv && _userData._houseObjsSaved[(int)_eHouseObjs.sofas] == -1){
			_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youNeedSofa);
			_Player_HouseInteraction_Close();
			return;
		}
		
		//get hour count for time
		_tempVarToPassTime = 2;
		// Hours to pass: sofa 3, TV 3, shower 1, anything else 2. The same count scales energy and
		// hunger in the second animation step.
		if(_houseInteractingObj._houseObjType == _eHouseObjs.sofas){ _tempVarToPassTime = 3; }
		else if(_houseInteractingObj._houseObjType == _eHouseObjs.tv){ _tempVarToPassTime = 3; }
		else if(_houseInteractingObj._houseObjType == _eHouseObjs.shower){ _tempVarToPassTime = 1; }
		
		//stop player, until animation is over
		_gameState = _eGameState.houseInteracting;
		PlayerController.Instance._Condition_SetIsPlayable(false, false);
		
		//load a fadeity transition effect
		SystemManager.Instance._CreateFadeInThenOutFx(2f);		
		
		// The timeline: a 2-second fade, 6 seconds of animation, then time passes 1 second later
		// and the interaction closes 1 second after that.
		Invoke("_Player_HouseInteraction_Animate1", 2);
		
		SystemManager._SaveLog(name, "Player is interacting with house obj: " + _houseInteractingObj._houseObjType, false);
	}
	
	private void _Player_HouseInteraction_Animate1()
	{
		PlayerController.Instance._Interact_HouseInteraction_AnimateStart();
		CameraManager.Instance._SetCam_LockedToPosition(_houseInteractingObj._camPosForAnimation.position, _houseInteractingObj._camPosForAnimation.rotation, _houseInteractingObj._camTarget);
		
		_houseInteractingObj._InteractionStart();
		
		Invoke("_Player_HouseInteraction_Animate2", 6);
		
		SystemManager._SaveLog(name, "Animating player and repos camera", false);
	}
	
	private void _Player_HouseInteraction_Animate2()
	{
		//fix everything back
		SystemManager.Instance._CreateFadeInThenOutFx(2f);	
		
		//pass time & save
		Invoke("_Game_PassTime", 1);
		
		// Uses the sleep rates: 3 hours on the sofa gives 17*3 = 51 energy and -0.08*3 = -0.24
		// hunger with the defaults.
		_Player_ChangeEnergy( _energyRecover_whenSleeping * _tempVarToPassTime);
		_Player_ChangeHungry( _hungryNeedsDecreaseWithTime * _tempVarToPassTime);		
		
		//stress
		float tempStressLevel = 1;
		// Stress restored by object type: nap 10, TV 15, and any other object 5 (the shower value)
		// with the defaults.
		if(_houseInteractingObj._houseObjType == _eHouseObjs.sofas){ tempStressLevel = _stressReplenish_nap; }
		else if(_houseInteractingObj._houseObjType == _eHouseObjs.tv){ tempStressLevel = _stressReplenish_watchTv; }
		else{ tempStressLevel = _stressReplenish_takeShower; }
		_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youReplenishedYouStressLevel, " (+" + tempStressLevel + ")");
		_Player_ChangeStress(tempStressLevel);
		
		Invoke("_Player_HouseInteraction_Close", 1);
		
		SystemManager._SaveLog(name, "Finishing interacting part...", false);
	}
	
	public void _Player_HouseInteraction_Close()
	{
		// The null check lets both the TV refusal path and the timed close call this.
		if(_houseInteractingObj != null){
			_houseInteractingObj._InteractionEnd();
		}
		
		_houseInteractingObj = null;
		
		PlayerController.Instance._Interact_HouseInteraction_AnimateEnd();
		CameraManager.Instance._SetCam_UnLockFromPosition();
		
		InputsManager.Instance._LockMouse();
	}	
	
	
	
	//##################################
	//########## AMMO BUY ###########################
	public void _Player_Ammo_Buy()
	{
		// The ammo cost comes from DBManager. Buying sets fixed counts instead of adding: gun 12
		// in the magazine with 3 spare, submachine gun 30 with 5.
		if(DBManager.Instance._generalManager_ammoCost <= _getUserData_money)
		{
			_Player_ChangeMoney(-DBManager.Instance._generalManager_ammoCost);	
			
			SystemManager._SaveLog(name, "Player bought ammo", false);
			
			_userData._attackGun._gunBulletsInMagazine = 12;
			_userData._attackGun._gunMagazinesLeft = 3;
			
			_userData._attackSubmachineGun._gunBulletsInMagazine = 30;
			_userData._attackSubmachineGun._gunMagazinesLeft = 5;
			
			//success sound
			AudioManager.Instance._PlayGeneric(13);
			
			_Game_SAVE();
		}
		else{
			//not enough money
			Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youDontHaveEnoughMoney);
		}	
	}
	
	
	//##################################
	//########## WARRANT HANDLER ###########################	
	public void _Warrant_SetAvailable()
	{
		_warrantIsAvailable = true;
		// The active window starts at _warrantActiveTimer (default 600 seconds).
		_warrantCurrentActiveTimer = _warrantActiveTimer;
		
		//tells player
		_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.warrantReady);
		
		SystemManager._SaveLog(name, "Warrant is available", false);
	}
	
	public void _Warrant_SetUnavailable()
	{
		// Clears both timers, so a pending request is cancelled too.
		_warrantIsAvailable = false;
		
		//reset
		_warrantCurrentTimeToMakeAvailable = 0;
		_warrantCurrentActiveTimer = 0;
		
		SystemManager._SaveLog(name, "Warrant is Unavailable", false);
	}
	
	
	//##################################
	public void _Weather_Change(_eDayWeather newWeather)
	{
		//no tempest during tutorial
		if(_isInTutorial){
			// The tutorial leaves both the weather and its timer untouched.
			return;
		}
		
		//set _weatherCurrent
		_weatherCurrent = newWeather;
		
		//reset timer to weather change
		_weatherTimerChange = _weatherTimeForChanging + Random.Range(0,30);
		
		
		//set
		if(TOD_Sky.Instance == null){
			// Without a sky, the weather value and timer are still set, but the weather event is
			// not raised and the sun shafts are not checked.
			return;
		}
		
		TOD_Sky.Instance._WeatherSet(newWeather);
		_OnWeatherChange();
		
		//set prop light on
		CameraFx.Instance._CheckSunShafts();
		
		SystemManager._SaveLog(name, "Changing weather to: " + newWeather.ToString(), false);
	}
	
	
	//##################################
	//########### CHECK IF PLAYER CAN CHANGE SCENE ###########################
	public bool _CanPlayerChangeScene(_eSpawnPlayerPlace desiredSpawn)
	{
		bool canChange = true;
		
		//police station
		if(desiredSpawn == _eSpawnPlayerPlace.policeStationInside){			
			// The police station interior is refused with NPCs in vehicles, someone held, or the
			// player driving, and no message is shown.
			if(PlayerController.Instance._npcsInsideVehicles > 0){
				canChange = false;
			}
			
			//player is currently taking a hold of someone
			if(PlayerController.Instance._npcArrested != null){
				canChange = false;
			}
			
			//dont let driving!
			if(PlayerController.Instance._isDriving){				
				canChange = false;
			}
		}
		//player's house
		else if(desiredSpawn == _eSpawnPlayerPlace.playerInsideHouse)
		{
			//player is currently taking a hold of someone
			if(PlayerController.Instance._isTransportingSomeone || PlayerController.Instance._npcsInsideVehicles > 0 || PlayerController.Instance._isDriving){
				
				// The message covers only the escort cases; driving alone is refused silently.
				if(PlayerController.Instance._isTransportingSomeone || PlayerController.Instance._npcsInsideVehicles > 0){
					_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youNeedToEscortThePersonFirst);
				}
				
				canChange = false;
			}
		}
		else if(desiredSpawn == _eSpawnPlayerPlace.mapCenter_fromEast
			|| desiredSpawn == _eSpawnPlayerPlace.mapCenter_fromNorth
			|| desiredSpawn == _eSpawnPlayerPlace.mapCenter_fromSouth
			|| desiredSpawn == _eSpawnPlayerPlace.mapCenter_fromWest
			|| desiredSpawn == _eSpawnPlayerPlace.mapEast_fromCenter
			|| desiredSpawn == _eSpawnPlayerPlace.mapEast_fromNortheast
			|| desiredSpawn == _eSpawnPlayerPlace.mapNorth_fromCenter
			|| desiredSpawn == _eSpawnPlayerPlace.mapNorth_fromNortheast
			|| desiredSpawn == _eSpawnPlayerPlace.mapNorth_fromNorthwest
			|| desiredSpawn == _eSpawnPlayerPlace.mapNortheast_fromNorth
			|| desiredSpawn == _eSpawnPlayerPlace.mapNortheast_fromEast
			|| desiredSpawn == _eSpawnPlayerPlace.mapNorthwest_fromNorth
			|| desiredSpawn == _eSpawnPlayerPlace.mapNorthwest_fromWest
			|| desiredSpawn == _eSpawnPlayerPlace.mapSouth_fromCenter
			|| desiredSpawn == _eSpawnPlayerPlace.mapWest_fromCenter
			|| desiredSpawn == _eSpawnPlayerPlace.mapWest_fromNorthwest
		)
		{
			//player is currently taking a hold of someone
			if(PlayerController.Instance._isTransportingSomeone){				
				// Between outdoor maps only carrying someone blocks the change; NPCs in vehicles
				// and driving are allowed.
				if(PlayerController.Instance._isTransportingSomeone || PlayerController.Instance._npcsInsideVehicles > 0){
					_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youNeedToEscortThePersonFirst);
				}
				
				canChange = false;
			}
		}
		
		// Destinations not listed above always return true.
		return canChange;
	}
	
	
	//##################################
	//########### STATS ###########################
	public void _Stats_SetShotsFired(float value){
		// Each stat wrapper passes a signed amount to the matching _ePlayerStats counter in
		// UserData.
		_userData._Stats_Change(_ePlayerStats.shotsFired, value);
	}
	public void _Stats_SetDrugDealersArrested(float value){
		_userData._Stats_Change(_ePlayerStats.drugDealersArrested, value);
	}
	public void _Stats_SetMissionsCompleted(float value){
		_userData._Stats_Change(_ePlayerStats.missionsCompleted, value);
	}
	public void _Stats_SetMissionsFailed(float value){
		_userData._Stats_Change(_ePlayerStats.missionsFailed, value);
	}
	public void _Stats_SetHoursPlayed(float value){
		_userData._Stats_Change(_ePlayerStats.hoursPlayed, value);
	}
	public void _Stats_SetVehiclesStopped(float value){
		_userData._Stats_Change(_ePlayerStats.vehiclesStoped, value);
	}
	public void _Stats_SetBreathalyzers(float value){
		_userData._Stats_Change(_ePlayerStats.breathalyzesUsed, value);
	}
	public void _Stats_SetTickets(int value){
		_userData._Stats_Change(_ePlayerStats.ticketsApplied, value);
	}
	public void _Stats_SetCriminalsKilled(float value){
		_userData._Stats_Change(_ePlayerStats.criminalsKilled, value);
	}
	public void _Stats_SetCriminalsArrested(float value){
		_userData._Stats_Change(_ePlayerStats.criminalsArrested, value);
	}
	public void _Stats_SetInnocentKilled(float value){
		_userData._Stats_Change(_ePlayerStats.innocentKilled, value);
	}
	public void _Stats_SetInnocentArrested(float value){
		_userData._Stats_Change(_ePlayerStats.innocentArrested, value);
	}
}
