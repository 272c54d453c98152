/*
 * Runs the intro as a timed slideshow of logo objects, showing one at a time and ending with a
 * fade into _nextScene. Start waits one second before _ReadyToStart turns on the countdown and
 * shows the first logo. Each time _currentTime runs out, Update advances _currentLogo, starts a
 * fade, and schedules _ChangeLogo two seconds later. Escape cancels every pending invoke and fades
 * straight to the next scene.
 */
using UnityEngine;

public class IntroScene : MonoBehaviour {


	// references
	public GUISkin gui1;
	
	
	public bool _startMotions;
	
	
	public GameObject[] _logoPicturesObjs;
	public float _timeToChangeScene = 4f;
	public string _nextScene = "MainMenu";
	
	
	public float _timerToSeeLogos = 4f;
	public float _fadeTimer = 2f;
	public float _fadeTime = 2f;
	
	public float _showSpecialTextTimer = 2f;
	
	public float _currentTime;
	public int _currentLogo = 0;
	
	public bool _canceled;
	
	
	
	void OnEnable () {
		SystemManager._OnGameOptionsChanged += new SystemManager._GameOptionsChanged(_ReadyToStart);
	}
	void OnDisable () {
		SystemManager._OnGameOptionsChanged -= new SystemManager._GameOptionsChanged(_ReadyToStart);
	}
	
	
	void Awake () {
		// Hides every logo before the first frame, so nothing shows during the one-second wait in
		// Start.
		_DisableLogos();
	}
	
	// Use this for initialization
	void Start () {
		_currentTime = _timerToSeeLogos;
		
		Invoke("_ReadyToStart", 1f);
	}
	
	
	
	// Update is called once per frame
	void Update () {
		// This timer only starts counting once the third logo (index 2) is reached; OnGUI shows
		// the text after it hits zero.
		if (_currentLogo >= 2) {
			if (_showSpecialTextTimer > 0) {
				_showSpecialTextTimer -= Time.deltaTime;
			}
		}
		
		// Until _startMotions is set, or after a cancel, nothing below runs, and that includes the
		// Escape check.
		if (!_startMotions || _canceled) {
			return;
		}
		
		if (_currentTime > 0) {
			_currentTime -= Time.deltaTime;
		
			if (_currentTime <= 0) {
				_currentLogo ++;
				if (_currentLogo >= _logoPicturesObjs.Length) {
					// After the last logo the index wraps to 0 and no _ChangeLogo is scheduled;
					// only the fade and the scene change one second later follow.
					_currentLogo = 0;
				
					_ShowFadeInThenOut();
					
					// final
					Invoke("_ChangeScene", 1f);
					
				}
				else {
					// With the defaults each later logo lasts 4 + 2 = 6 seconds, and the last one
					// gets another 2, giving 8 seconds.
					_currentTime = _timerToSeeLogos + _fadeTimer;
				
					// final
					if (_currentLogo == _logoPicturesObjs.Length - 1) {
						_currentTime += _fadeTimer; // for fade to black
					}
					
					
					Invoke("_ChangeLogo", 2f);
				
					_ShowFadeInThenOut();
				}
			}
		}
		
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			_CancelIntro_GoToMenu();
		}
		
		
	}
	
	
	
	
	
	void OnGUI () {
		GUI.skin = gui1;
		
		if (_currentLogo >= 2) {
			if (_showSpecialTextTimer <=0 ) {
				GUI.Box(new Rect(0, Screen.height - 140, Screen.width, 30), TextsManager._textsList[59]);
			}
		}
	}
	
	
	
	
	
	
	
	
	
	// set ready to start
	void _ReadyToStart () {
		_startMotions = true;
		_ChangeLogo();
	}
	
	
	void _ChangeScene () {
		SystemManager.Instance._ChangeSceneWithFade(_nextScene);
	}
	
	
	
	
	
	
	// change logo picture
	void _DisableLogos () {
		for (int i=0; i < _logoPicturesObjs.Length; i++) {
			_logoPicturesObjs[i].SetActive(false);
		}
	}
	
	void _ChangeLogo () {
		_DisableLogos();
		_logoPicturesObjs[_currentLogo].SetActive(true);
	}
	
	
	
	
	
	
	
	void _ShowFadeInThenOut () {
		SystemManager.Instance._CreateFadeInThenOutFx(1f);
	}
	
	
	
	
	
	
	void _CancelIntro_GoToMenu () {
		
		_currentTime = 0;
		
		_canceled = true;
		
		// Drops any pending _ChangeLogo or _ChangeScene, so only the 1.5-second scene change below
		// remains.
		CancelInvoke(); // no more logos
		
		
		// fade in and out
		_ShowFadeInThenOut();
		
		// go to main menu
		Invoke("_ChangeScene", 1.5f);
		
	}
	
	
	
	
	
	
	
}
