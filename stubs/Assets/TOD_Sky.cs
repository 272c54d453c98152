// Stand-in for Time of Day's TOD_Sky and TOD_CycleParameters (Asset Store), with the author's _TimeSet/_WeatherSet/_ProgressTime: the clock that advances the game's hour.
using UnityEngine;

[System.Serializable]
public class TOD_CycleParameters
{
	public float Hour = 12f;
}

public class TOD_Sky : MonoBehaviour
{
	public static TOD_Sky Instance { get; private set; }

	public TOD_CycleParameters Cycle = new TOD_CycleParameters();
	public float _gameMinutesPerSecond = 1f;	//1 game minute each real second: a game day in 24 real minutes
	public _eDayWeather _weather = _eDayWeather.clear;
	public bool _progressing = false;

	void Awake()
	{
		Instance = this;
	}

	//##################################
	void Update()
	{
		if(!_progressing){
			return;
		}
		Cycle.Hour = Mathf.Repeat(Cycle.Hour + Time.deltaTime * _gameMinutesPerSecond / 60f, 24f);
		if(GameManager.Instance != null){
			GameManager.Instance._CalendarTime_SetCurrentHour(Cycle.Hour);
		}
	}

	//##################################
	public void _TimeSet(float hour)
	{
		Cycle.Hour = hour;
	}

	public void _WeatherSet(_eDayWeather w)
	{
		_weather = w;
	}

	//starting the cycle picks up the game's current (loaded) hour
	public void _ProgressTime(bool run)
	{
		if(run && !_progressing && GameManager.Instance != null){
			Cycle.Hour = GameManager.Instance._getGameHourAsFloat;
		}
		_progressing = run;
	}
}
