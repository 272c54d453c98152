/*
 * Switches the camera's image effects on and off from SystemManager's option flags, and enables
 * sun shafts only in clear weather by day; both checks run at Start and whenever called.
 */
using UnityEngine;

public class CameraFx : MonoBehaviour
{
	private static CameraFx instance;
	public static CameraFx Instance
	{
		get
		{
			return instance;
		}
	}

	public Behaviour[] _fxs;		//image effects, in the order of SystemManager._optCameraFXs
	public Behaviour _sunShafts;	//only with clear weather by day

	//##################################
	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		_CheckFX();
		_CheckSunShafts();
	}

	//##################################
	public void _CheckFX()
	{
		if (SystemManager.Instance == null) {
			return;
		}
		// Stops at the shorter of the two arrays, so extra effects are left as they are.
		for (int i = 0; i < _fxs.Length && i < SystemManager.Instance._optCameraFXs.Length; i++) {
			_fxs[i].enabled = SystemManager.Instance._optCameraFXs[i] == 1;
		}
	}

	public void _CheckSunShafts()
	{
		if (_sunShafts == null || GameManager.Instance == null) {
			return;
		}
		_sunShafts.enabled = GameManager.Instance._weatherCurrent == _eDayWeather.clear && !GameManager.Instance._isItDark;
	}
}
