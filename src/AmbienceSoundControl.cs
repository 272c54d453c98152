/*
 * Swaps the looping ambience clip on every day/night change. It picks the night or the day clip
 * list by _isItDark and indexes that list by this object's ambience type.
 */
using UnityEngine;

public class AmbienceSoundControl : MonoBehaviour 
{
    public AudioObjConfig _audioController;
    public _eSoundAmbience _ambienceSoundType;

    private void OnEnable() { GameManager._OnDayNightChanged += _ChangeAmbienceSound; }
    private void OnDisable() { GameManager._OnDayNightChanged -= _ChangeAmbienceSound; }


	// Use this for initialization
    void Start()
    {

    }


    #region Controllers
    /// <summary>
    /// The enum value of _ambienceSoundType must be a valid index into both the day and the night
    /// clip arrays.
    /// </summary>
    public void _ChangeAmbienceSound()
    {
        if (GameManager.Instance._isItDark)
        {
            _audioController._audioClip = AudioManager.Instance._ambienceSounds_NIGHT[((int)_ambienceSoundType)];
        }
        else
        {
            _audioController._audioClip = AudioManager.Instance._ambienceSounds_DAY[((int)_ambienceSoundType)];
        }

        _audioController._ForcePlayWithLoop();
    }
    #endregion
}
