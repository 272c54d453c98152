/*
 * Sets a building's emissive glow to 0.5 during the five dark day phases and to 0 otherwise, on
 * each day-state change the game manager broadcasts.
 */
using UnityEngine;

public class BuildingBehavior : MonoBehaviour 
{
	public Renderer _redererToChange;


    #region GameManager
    private void OnEnable() { GameManager._OnDayStateChanged += _DayChanged; }
    private void OnDisable() { GameManager._OnDayStateChanged -= _DayChanged; }


    private void Awake()
    {
        if (_redererToChange == null) { _redererToChange = gameObject.GetComponent<Renderer>(); }
    }


    private void _DayChanged(_eDayTime dayTime)
    {
        if ((dayTime == _eDayTime.dawn) || (dayTime == _eDayTime.evening) || 
            (dayTime == _eDayTime.lateNight) || (dayTime == _eDayTime.midNight) || 
            (dayTime == _eDayTime.night))
        {
            // Reading .material gives this renderer its own material instance, so the change
            // affects only this building.
            _redererToChange.material.SetFloat("_EmissivePower", 0.5f);
        }
        else
        {
            _redererToChange.material.SetFloat("_EmissivePower", 0);
        }
    }
    #endregion
}
