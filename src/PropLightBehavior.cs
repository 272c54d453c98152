/*
 * Controls one prop light and its beam objects. It turns on only when GameManager reports darkness
 * or _alwaysOn is set, and once destroyed it stays off until _Reset. On destruction it spawns
 * _createObjOnDestroy, if set, and sends it this transform through _SetTarget.
 */
using UnityEngine;

public class PropLightBehavior : MonoBehaviour {

	
	public bool _alwaysOn;
	public bool _wasDestroyed;
	
	public GameObject[] _lightBeams;
	public GameObject _createObjOnDestroy;
	
	
	
	
	void Start () {
		_Reset();
	}
	
	
	
	
	
	
	
	
	public void _Reset () {
		_SetLightOFF();
		_wasDestroyed = false;
				
		if (_alwaysOn) {
			_SetLightON();
		}
		
	}
	
	
	public void _SetLightON () {
		if (_wasDestroyed) {
			return;
		}
		
		bool _isDark = GameManager.Instance._isItDark;
		// In daylight, a lit light that is not always-on is switched off, and an unlit one stays
		// off.
		if (light.enabled == true && !_isDark && !_alwaysOn) {
			_SetLightOFF();
		}
		else if (light.enabled == false && !_isDark && !_alwaysOn) {
			return;
		}
		
		if (_isDark || _alwaysOn) {
			light.enabled = true;
			for (int i=0; i < _lightBeams.Length; i++) {
				_lightBeams[i].SetActive(true);
			}
		}		
		
	}
	
	
	public void _SetLightOFF () {
		
		// Always-on lights ignore off requests unless they have been destroyed.
		if (_alwaysOn && !_wasDestroyed) {
			return;
		}
		
		light.enabled = false;
		for (int i=0; i < _lightBeams.Length; i++) {
			_lightBeams[i].SetActive(false);
		}
	}
	
	
	public void _SetLightDestroyed () {
		if (!_wasDestroyed) {
			if (_createObjOnDestroy != null) {
				// The object is spawned only on the first destruction, because the flag is set
				// just after.
				GameObject _newObj =  (GameObject) Instantiate(_createObjOnDestroy, transform.position, transform.rotation);
				_newObj.SendMessage("_SetTarget", transform, SendMessageOptions.DontRequireReceiver);
			}
		}
		
		
		
		_wasDestroyed = true;
		_SetLightOFF();
	}
}
