using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioObjConfig : MonoBehaviour
{
	public AudioClip _audioClip;		//played by _Play when set
	public float _pitchSound;			//applied to the source when > 0 (engine sound)
	public bool _isMusic;				//follows the music option instead of the sound fx option

	//##################################
	void Update()
	{
		_ApplyOptions();
	}

	void _ApplyOptions()
	{
		if (AudioManager.Instance != null) {
			audio.mute = _isMusic ? !AudioManager.Instance._musicOn : AudioManager.Instance._getSfxMuted;
		}
		if (_pitchSound > 0) {
			audio.pitch = _pitchSound;
		}
	}

	//##################################
	public void _Play()
	{
		if (_audioClip != null) {
			audio.clip = _audioClip;
		}
		_ApplyOptions();
		audio.Play();
	}

	public void _PlayWithLoop()
	{
		audio.loop = true;
		_Play();
	}

	// restarts with the current clip (clip changed)
	public void _ForcePlayWithLoop()
	{
		audio.Stop();
		_PlayWithLoop();
	}

	public void _PlayWithHalfSecDelay()
	{
		Invoke("_Play", 0.5f);
	}

	public void _PlayWith2secDelay()
	{
		Invoke("_Play", 2f);
	}

	public void _Stop()
	{
		CancelInvoke("_Play");
		audio.Stop();
	}

	// plays and stops by turns (radio chatter)
	public void _AlternatePauseMode()
	{
		if (audio.isPlaying) {
			audio.Stop();
		} else {
			_Play();
		}
	}
}
