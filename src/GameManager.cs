/*
 * Keeps one persistent GameManager alive across scene loads and starts the game loop from it.
 * Awake destroys any later copy. Start runs the one-time setup, schedules the once-per-second
 * calendar, play-time and vitals timers, spawns each hit effect once and picks the opening
 * weather. Update then runs the per-frame handlers. The static events announce scene, day-period,
 * weather and death changes. While enabled, the manager subscribes empty handlers to every event,
 * so raising one without a null check does not throw.
 */
using UnityEngine;

public partial class GameManager : MonoBehaviour 
{
	//##################################
	public delegate void _SceneHasChanged();
	public static event _SceneHasChanged _OnSceneChanged;
	
	public delegate void _SceneWillChange();
	public static event _SceneWillChange _OnSceneWillChange;
	
	
	public delegate void _DayStateChanged(_eDayTime dayTime);
	public static event _DayStateChanged _OnDayStateChanged;
	
	public delegate void _DayNightChanged();
	public static event _DayNightChanged _OnDayNightChanged;

	public delegate void _WeatherWillChange();
	public static event _WeatherWillChange _OnWeatherChange;
	
	public delegate void _PlayerDied();
	public static event _PlayerDied _OnPlayerDied;
	
	
	//##################################
	private void _CallbackDay(_eDayTime e) {}
	
	private void _CallbackEmpty() {}
	
	//##################################
	private void OnEnable()
	{
		// The no-op handlers keep each event non-null while this component is enabled, because the
		// code that raises them calls them directly.
		_OnDayStateChanged += _CallbackDay;
		_OnDayNightChanged += _CallbackEmpty;
		_OnWeatherChange += _CallbackEmpty;
		_OnPlayerDied += _CallbackEmpty;
		_OnSceneWillChange += _CallbackEmpty;
		_OnSceneChanged += _CallbackEmpty;
	}
	
	private void OnDisable()
	{
		// Removes exactly the handlers OnEnable added, so a disabled or destroyed manager leaves
		// no delegate of its own behind.
		_OnDayStateChanged -= _CallbackDay;
		_OnDayNightChanged -= _CallbackEmpty;
		_OnWeatherChange -= _CallbackEmpty;
		_OnPlayerDied -= _CallbackEmpty;
		_OnSceneWillChange -= _CallbackEmpty;
		_OnSceneChanged -= _CallbackEmpty;
	}
	
	
	
	//##################################
	private void Awake()
	{
		// A GameManager arriving with a newly loaded scene destroys itself, so the first instance
		// keeps its state; the return skips the registration below.
		if(instance != null){
			Destroy(gameObject);
			return;
		}
		
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	//##################################
	void Start () 
	{
		// _firstConfig starts true and is cleared in _MakeFirstConfigs, so the reset and start
		// check run only for the first instance.
		if(_firstConfig){
			_MakeFirstConfigs();
		}		
		
		// Timers are scheduled by method name, so renaming these methods silently stops them; they
		// run on scaled time and stop while timeScale is 0.
		InvokeRepeating("_CalendarTime_Handle", .5f, 1f);			
		InvokeRepeating("_Handle_HoursPlayed", 1f, 1f);				
		
		InvokeRepeating("_Player_HandleHungryLoss", 1f, 1f);
		InvokeRepeating("_Player_HandleEnergyLoss", 1f, 1f);
		InvokeRepeating("_Player_HandleStressLoss", 1f, 1f);
		
		//pre-Load some effects
		_Effects_CreateGunShoot(Vector3.zero, Quaternion.identity);
		// Each hit type is spawned once at the origin; _Effects_CreateHit still skips flesh when
		// the blood option is off.
		_Effects_CreateHit(Vector3.zero, _eHitType.cotton);
		_Effects_CreateHit(Vector3.zero, _eHitType.dirt);
		_Effects_CreateHit(Vector3.zero, _eHitType.flesh);
		_Effects_CreateHit(Vector3.zero, _eHitType.glass);
		_Effects_CreateHit(Vector3.zero, _eHitType.leavesBalance);
		_Effects_CreateHit(Vector3.zero, _eHitType.metal);
		_Effects_CreateHit(Vector3.zero, _eHitType.sand);
		_Effects_CreateHit(Vector3.zero, _eHitType.stone);
		_Effects_CreateHit(Vector3.zero, _eHitType.tire);
		
		
		
		//Start random weather
		if(!_isInTutorial){
			// Random.Range with int bounds returns 0..99, so with the default 30 the values 0 to
			// 30 (31 of 100) start the game in rain.
			float ult = Random.Range(0,100);	
			if(ult <= _weatherChanceToRain){
				_Weather_Change(_eDayWeather.rain);
			}
			else{
				_Weather_Change(_eDayWeather.clear);
			}
		}
	}
	
	//##################################
	void Update () 
	{
		//inputs
		_Handle_Inputs();
		
		//weather
		_Handle_Weather();
		
		//warrants
		_Handle_Warrants();
		
		//shift timer
		_Handle_DutyShifts();
		
		//marker handle
		_Handle_VehicleMarker();
		
		//cooldown
		_Handle_PhoneCoolDownTimer();
	}
	
	//##################################
	private void _MakeFirstConfigs()
	{
		// Clearing the flag also lets _Game_OnSceneChanged schedule _Game_StartNORMAL on every
		// later scene load.
		_firstConfig = false;
		_Reset();
		_Game_CheckStart();
	}
	
	//##################################
	public void _Reset()
	{
		SystemManager._SaveLog(name, "RESETED", false);
		
		// Begins off duty with the full off-duty countdown (default 1440), matching the mode set
		// two lines below.
		_dutyShiftTime = _offDutyShiftTime;
		_gameState = _eGameState.readyToStart;
		_userData = DBManager.Instance._profileActive;
		_dutyMode = _eDutyMode.offDuty;
	}
}
