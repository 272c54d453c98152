/*
 * Shows the first loading scene for _timeToChangeScene seconds, then asks SystemManager to fade to
 * _nextScene; _ReadyToStart is subscribed to the game-options-changed event only while this
 * component is enabled.
 */
using UnityEngine;

public class FirstLoads : MonoBehaviour {

	
	public float _timeToChangeScene = 3f;
	public string _nextScene = "Intro";
	
	
	
	void OnEnable () {
		SystemManager._OnGameOptionsChanged += new SystemManager._GameOptionsChanged(_ReadyToStart);
	}
	void OnDisable () {
		SystemManager._OnGameOptionsChanged -= new SystemManager._GameOptionsChanged(_ReadyToStart);
	}
	
	void Awake () {
		
	}
	
	// Use this for initialization
	void Start () {
		Invoke("_ChangeScene", _timeToChangeScene);
	}
	

	void _ReadyToStart () {
	}
	
	void _DbCharsLoaded () {
	}
	
	
	
	// change scene
	void _ChangeScene () {
		SystemManager.Instance._ChangeSceneWithFade(_nextScene);
	}	
}
