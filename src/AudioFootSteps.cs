/*
 * Plays the footstep clip for a surface type unless sound effects are muted.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioFootSteps : MonoBehaviour
{
	public void _Play(_eHitType type)
	{
		if (AudioManager.Instance._getSfxMuted) {
			return;
		}
		audio.clip = AudioManager.Instance._footStepsSoundFx[(int)type];
		audio.Play();
	}
}
