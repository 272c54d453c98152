/*
 * Holds the game's clip tables and plays generic sounds and music on two AudioSources it adds to
 * itself, with one copy kept across scene loads. The music and sound-effect options live here:
 * _getSfxMuted joins the sfx switch with the pause flag, and each setter pushes the new state onto
 * the sources. Other components index the tables and read the flags directly.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	private static AudioManager instance;
	public static AudioManager Instance
	{
		get
		{
			return instance;
		}
	}

	// clip tables
	public AudioClip[] _genericSounds;			//index = _PlayGeneric id (_eAudioGeneric, _eGenericSoundList, _eSounds)
	public AudioClip[] _radioVoices;			//index = _eMissionID
	public AudioClip[] _radioVoicesInforms;
	public AudioClip[] _screamsMale;
	public AudioClip[] _screamsFemale;
	public AudioClip[] _footStepsSoundFx;		//index = _eHitType
	public AudioClip[] _attackSounds;			//index = _eAttackSounds
	public AudioClip[] _ambienceSounds_DAY;		//index = _eSoundAmbience
	public AudioClip[] _ambienceSounds_NIGHT;
	// music
	public AudioClip _musicOffDutyMission;
	public AudioClip _musicOnDutyMission;
	public AudioClip _musicShootOuts;

	// options (read by AudioObjConfig / AudioFootSteps)
	[HideInInspector] public bool _musicOn = true;
	[HideInInspector] public bool _sfxOn = true;
	[HideInInspector] public bool _sfxPaused;

	AudioSource _audioGeneric;
	AudioSource _audioMusic;

	//##################################
	void Awake()
	{
		// A second copy destroys itself, so Instance keeps pointing at the first.
		if (instance != null) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		_audioGeneric = gameObject.AddComponent<AudioSource>();
		_audioMusic = gameObject.AddComponent<AudioSource>();
		_audioMusic.loop = true;
	}

	public bool _getSfxMuted
	{
		get { return !_sfxOn || _sfxPaused; }
	}

	//##################################
	// generic sounds: ids are ints or the _eAudioGeneric / _eGenericSoundList / _eSounds values
	public void _PlayGeneric(System.IConvertible soundId)
	{
		if (_getSfxMuted) {
			return;
		}
		// The id is converted to an int index, so enum values and plain ints work alike; an id
		// past the table's end throws.
		_audioGeneric.clip = _genericSounds[System.Convert.ToInt32(soundId)];
		_audioGeneric.Play();
	}

	//##################################
	// music
	public void _PlayMusic_OffDutyMission()
	{
		_PlayMusic(_musicOffDutyMission);
	}

	public void _PlayMusic_OnDutyMission()
	{
		_PlayMusic(_musicOnDutyMission);
	}

	public void _PlayMusic_ShootOuts()
	{
		_PlayMusic(_musicShootOuts);
	}

	void _PlayMusic(AudioClip music)
	{
		// Asking for the track already playing does nothing, so it is not restarted from the
		// beginning.
		if (_audioMusic.clip == music && _audioMusic.isPlaying) {
			return;
		}
		_audioMusic.clip = music;
		_audioMusic.mute = !_musicOn;
		_audioMusic.Play();
	}

	public void _StopMusic()
	{
		_audioMusic.Stop();
	}

	//##################################
	// options
	public void _SetMusicOn(bool on)
	{
		_musicOn = on;
		// Only mute is switched, so the current track keeps running silently and is heard at once
		// when music is turned back on.
		_audioMusic.mute = !on;
	}

	public void _SetSfxOn(bool on)
	{
		_sfxOn = on;
		_audioGeneric.mute = _getSfxMuted;
	}

	public void _SetSfxPause(bool paused)
	{
		_sfxPaused = paused;
		_audioGeneric.mute = _getSfxMuted;
	}
}
