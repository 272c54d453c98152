/*
 * Calls _AlternatePauseMode on the audio config every _interval seconds, with the first call after
 * one interval.
 */
using UnityEngine;

public class VehiclePoliceRadio : MonoBehaviour
{
	public AudioObjConfig _audioConfig;
	public float _interval = 2.0f;
	
	// Use this for initialization
	void Start()
	{
		InvokeRepeating("_KeepPlaying", _interval, _interval);
	}
	
	//--------------------
	
	void _KeepPlaying()
	{
		_audioConfig._AlternatePauseMode();
	}
}
