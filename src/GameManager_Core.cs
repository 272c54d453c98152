/*
 * Runs the game while it is in the playing state. Each frame Update calls the _Handle_ methods
 * with Time.deltaTime: input routing to HUD windows, maps, phone or radio and pause; weather,
 * warrant and duty-shift countdowns; the vehicle map marker; and the go-out call cooldowns. The
 * repeating invokes started in Start drive the hours-played counter and the calendar. The calendar
 * reads the hour from the user data and maps it to one of eight three-hour periods. When the
 * period changes it raises the day-state and day/night events, then rolls over the day, month and
 * year and checks for scheduled emails.
 */
using UnityEngine;

public partial class GameManager : MonoBehaviour 
{
	//##################################
	private void _Handle_Inputs()
	{
		//wait a little to unlock in game inputs
		if(_inputsTimerLocked > 0)
		{
			// While the lock is positive, every other input check is skipped. _Game_Play sets it
			// to 0.5, so input is ignored for about half a second after play resumes.
			_inputsTimerLocked -= Time.deltaTime;
			return;
		}
		
		//if an important event is pausing game, cant use inputs (hud inputs already disabled by game pause)
		if(_cityEventPresenting){
			return;
		}

		//if player is trying to go out to event (making a phone call)
		if(_playerIsTryingToCallSomeone){
			return;
		}

		//if player received mission and need to accept/decline
		if(MissionManager.Instance._missionWaitingAcceptance){
			return;
		}
		
		
		
		
		
		
		
		// Only the playing state reads gameplay keys; paused, cutscene, sleeping and the other
		// states do nothing here.
		if(_gameState == _eGameState.playing)
		{
			//###############################################
			//hud
			//map
			if(InputsManager.Instance._windowStats){
				PlayerHUD.Instance._Hud_WindowStats_Toogle(false);
			}
			
			if(InputsManager.Instance._windowMissions){
				PlayerHUD.Instance._Hud_WindowMissions_Toogle(false);
			}
			
			if(InputsManager.Instance._windowPromotion){
				PlayerHUD.Instance._Hud_WindowPromotion_Toogle(false);
			}
			
			if(InputsManager.Instance._mapMain){
				_Player_MapBIG_Toogle(!_mapBig_playerChecking);
			}			
			
			//phone/radio
			if(InputsManager.Instance._dispatchMode || InputsManager.Instance._vehicleOpenComputer)
			{	
				//player cant be (moving) or (driving) or (carry someone) or (in combat)	
				if(!PlayerController.Instance._CheckMoveAvailability && !PlayerController.Instance._isDriving){
					return;
				}
				if(PlayerController.Instance._isCarryingSomething){
					return;
				}
				// The computer key needs the player to be driving and the dispatch key needs them
				// on foot. These early returns also skip the pause check further down for this
				// frame.
				if(InputsManager.Instance._vehicleOpenComputer && !PlayerController.Instance._isDriving){//only can open comp if is driving
					return;
				}
				if(InputsManager.Instance._dispatchMode && PlayerController.Instance._isDriving){//cant open radio if is driving
					return;
				}
				
				
				//player is on tutorial: lets give free phone to call missions/office
				if(!_isInTutorial)
				{	
					//off duty: use phone
					if(_dutyMode == _eDutyMode.offDuty)
					{
						// Off duty the key toggles the mobile phone and on duty the dispatch
						// radio; each open or close also shows or locks the mouse.
						if(!_playerIsUsingMobilePhone){
							_Player_Phone_Open();
						}
						else{
							_Player_Phone_Close();
						}
					}
					//on duty: only radio
					else
					{					
						if(!_playerIsUsingRadioDispatch){
							_Player_OpenDispatchRadio();
						}
						else{
							_Player_CloseDispatchRadio();
						}
					}
				}
				else
				{
					// In the tutorial, both keys only show a refusal message.
					_Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.cannotDoThisRightNow);
				}
			}
			
			
			
			
			
			
			//###############################################
			//input		
			//pause
			if(InputsManager.Instance._pauseMode){
				_Game_Pause();
			}		
		}//end playing
	}
	
	//##################################
	private void _Handle_Weather()
	{
		if(_gameState != _eGameState.playing){
			return;
		}
		
		if(_isInTutorial){
			return;
		}

		if(!_dayTimeRunning){
			return;
		}
		
		
		
		//timer to next change
		_weatherTimerChange -= Time.deltaTime;
		
		//change weather
		if(_weatherTimerChange <= 0)
		{
			//if is rainning, lets clear some time
			if(_weatherCurrent == _eDayWeather.rain || _weatherCurrent == _eDayWeather.storm)
			{
				// Rain or storm always clears at the next expiry and only clear weather rolls for
				// a storm, so bad weather never lasts two periods in a row. _Weather_Change
				// restarts the timer at _weatherTimeForChanging plus 0 to 29 seconds.
				_Weather_Change(_eDayWeather.clear);
			}
			else
			{//randomly set bad weather			
				// An int draw of 0..99: with the default chance of 30, the values 0 to 30 (31 of
				// 100) bring a storm.
				float ult = Random.Range(0,100);		
				if(ult <= _weatherChanceToRain)//if drawn below 30% then rain, ir == 31 ~ 100 will give clear weather
				{
					_Weather_Change(_eDayWeather.storm);
				}
				else
				{
					_Weather_Change(_eDayWeather.clear);
				}
			}
		}
	}	
	
	//##################################
	private void _Handle_Warrants()
	{
		if(_gameState != _eGameState.playing){
			return;
		}
		
		if(_isInTutorial){
			return;
		}
		
		//time to make available
		if(_warrantCurrentTimeToMakeAvailable > 0)
		{
			_warrantCurrentTimeToMakeAvailable -= Time.deltaTime;
			
			// Once the request countdown crosses zero the warrant becomes available, and
			// _Warrant_SetAvailable starts the active countdown, which the next block already
			// ticks in the same frame.
			if(_warrantCurrentTimeToMakeAvailable <= 0)
			{
				_warrantCurrentTimeToMakeAvailable = 0;
				_Warrant_SetAvailable();
			}
		}
		
		//active time running
		if(_warrantCurrentActiveTimer > 0)
		{
			_warrantCurrentActiveTimer -= Time.deltaTime;
			
			// The timer is clamped to zero before the warrant is withdrawn, so the >0 guard stops
			// any further ticks.
			if(_warrantCurrentActiveTimer <= 0)
			{
				_warrantCurrentActiveTimer = 0;
				_Warrant_SetUnavailable();
			}
		}
	
	}

	//##################################
	private void _Handle_DutyShifts()
	{
		if(_isInTutorial){
			return;
		}
		
		if(_gameState == _eGameState.playing && _dayTimeRunning)
		{
			if(_dutyShiftTime > 0)
			{
				// The shift countdown pauses whenever time of day is stopped. _dutyShiftSpeedPass
				// scales it, so at 1 a 600-second on-duty shift lasts 600 seconds of running play.
				_Game_ShiftHandle(Time.deltaTime * _dutyShiftSpeedPass);
			}
		}
	}
	
	//##################################
	private void _Handle_VehicleMarker()
	{
		if(_vehicleInUse == null || _vehicleMarker == null){
			return;
		}
		
		if(_gameState == _eGameState.playing && _dayTimeRunning)
		{
			// Copies the vehicle position every frame so the map icon follows the car.
			_vehicleMarker.transform.position = _vehicleInUse.transform.position;
		}
	}
	
	//##################################
	private void _Handle_HoursPlayed()
	{
		// Adds 1 to the hoursPlayed stat on each call, once per second of scaled time.
		_Stats_SetHoursPlayed(1);
	}
	
	//##################################
	private void _Handle_PhoneCoolDownTimer()
	{
		if(_gameState != _eGameState.playing || !_dayTimeRunning){
			return;
		}
		
		if(_isInTutorial){
			return;
		}
		
		// Cooldowns only tick while time of day runs in the playing state, so sleep and
		// time-stopped scenes do not shorten them.
		if(_goOutCdTimerMother > 0){
			_goOutCdTimerMother -= Time.deltaTime;
		}
		
		if(_goOutCdTimerGrandparents > 0){
			_goOutCdTimerGrandparents -= Time.deltaTime;
		}
		
		if(_goOutCdTimerBrother > 0){
			_goOutCdTimerBrother -= Time.deltaTime;
		}
		
		if(_goOutCdTimerFriends > 0){
			_goOutCdTimerFriends -= Time.deltaTime;
		}
	}
	
	//##################################
	//called every second to update the period of the day
	private void _CalendarTime_Handle()
	{
		// Sleeping and cutscene are included so the period and date still update when
		// _Game_PassTime or a cutscene moves the hour.
		if(_gameState == _eGameState.playing || _gameState == _eGameState.sleeping || _gameState == _eGameState.cutScene)
		{
			float currentHour = _userData._calendar._currentHour;
			_eDayTime previousDayTime = _userData._dayTime;
			
			// Eight three-hour bands: for example, hour 14.5 falls in 12 to 15 and becomes midDay.
			// Anything from 21 up, including values of 24 or more before rollover, becomes night.
			if(currentHour >= 0 && currentHour < 3){
				_userData._dayTime = _eDayTime.midNight;
			}
			else if(currentHour >= 3 && currentHour < 6){
				_userData._dayTime = _eDayTime.lateNight;
			}
			else if(currentHour >= 6 && currentHour < 9){
				_userData._dayTime = _eDayTime.dawn;
			}
			else if(currentHour >= 9 && currentHour < 12){
				_userData._dayTime = _eDayTime.morning;
			}
			else if(currentHour >= 12 && currentHour < 15){
				_userData._dayTime = _eDayTime.midDay;
			}
			else if(currentHour >= 15 && currentHour < 18){
				_userData._dayTime = _eDayTime.afternoon;
			}
			else if(currentHour >= 18 && currentHour < 21){
				_userData._dayTime = _eDayTime.evening;
			}
			else{
				_userData._dayTime = _eDayTime.night;
			}
			
			//period of the day has changed
			if(_userData._dayTime != previousDayTime)
			{
				// Leaving lateNight (into dawn) or afternoon (into evening) counts as a day/night
				// switch; during a cutscene, any period change raises it.
				if(previousDayTime == _eDayTime.lateNight || previousDayTime == _eDayTime.afternoon || _gameState == _eGameState.cutScene){
					Debug.Log("MUDOU ENTRE DIA E NOITE");
					_OnDayNightChanged();
				}
				
				// Raised on every period change, after the day/night event.
				_OnDayStateChanged(_userData._dayTime);
			}
			
			// Rollover is checked on every tick whether or not the period changed; emails are then
			// compared against the date that may have just advanced.
			_CalendarTime_PassDay();
			_Player_EmailCheckForNew();
		}
	}
	
	//##################################
	private void _CalendarTime_PassDay()
	{
		float currentHour = _userData._calendar._currentHour;
		
		// A new day is detected when the hour wrapped below the last value seen (e.g. 23.9 then
		// 0.2) or reached 24 or more. In the second case 24 is subtracted once, so 25.5 becomes
		// 1.5.
		if(_lastSavedHour > currentHour || currentHour >= 24)
		{
			_lastSavedHour = 0;
			_userData._calendar._currentDay++;
			SystemManager._SaveLog(name, "A DAY HAS PASSED", false);
			
			//next month
			if(_userData._calendar._currentDay > _monthlyMaxDays[_userData._calendar._currentMonth - 1])
			{
				SystemManager._SaveLog(name, "A MONTH HAS PASSED", false);
				// Months are 1-based and _monthlyMaxDays is indexed month-1, so December (12)
				// reads element 11 and then rolls over to January of the next year.
				_userData._calendar._currentMonth++;
				_userData._calendar._currentDay = 1;
				
				//next year
				if(_userData._calendar._currentMonth > 12)
				{
					_userData._calendar._currentMonth = 1;
					_userData._calendar._currentYear++;
					SystemManager._SaveLog(name, "A YEAR HAS PASSED - HAPPY NEW YEAR", false);
				}
			}
			
			if(currentHour >= 24){
				currentHour -= 24;
			}
			
			_userData._calendar._currentHour = currentHour;
			// Stores the wrapped hour, so the next tick compares against it and not the pre-wrap
			// value.
			_lastSavedHour = _userData._calendar._currentHour;
		}
		else
		{
			_lastSavedHour = _userData._calendar._currentHour;
		}
	}
	
	//##################################
	public void _CalendarTime_SetCurrentHour(float newHour)
	{
		_userData._calendar._currentHour = newHour;
	}
	
	//##################################
	public void _CalendarTime_SetTODSkyHour(float newHour)
	{
		if(TOD_Sky.Instance != null){
			TOD_Sky.Instance._TimeSet(newHour);
		}
	}
	
	//##################################
	public void _DayTime_ChangeHour(float newHour)
	{
		if(TOD_Sky.Instance != null){
			// Sets the sky cycle and the calendar hour together, then runs the period handler at
			// once instead of waiting for the next one-second tick.
			TOD_Sky.Instance.Cycle.Hour = newHour;
		}
		
		_CalendarTime_SetCurrentHour(newHour);
		_CalendarTime_Handle();
	}
}
