/*
 * A single subtitle line near the bottom of the screen. _SetText restarts a countdown of
 * _timeToShow plus _fadeTime, and OnGUI draws the text only while the countdown is above zero,
 * fading it out over the last _fadeTime seconds.
 */
using UnityEngine;

public class FadeSubtitleText : MonoBehaviour
{
	private static FadeSubtitleText instance;
	public static FadeSubtitleText Instance
	{
		get
		{
			return instance;
		}
	}

	public float _timeToShow = 4f;
	public float _fadeTime = 1f;
	private string _text = string.Empty;
	private float _timer;

	//##################################
	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if (_timer > 0) {
			_timer -= Time.deltaTime;
		}
	}

	void OnGUI()
	{
		if (_timer <= 0) {
			return;
		}
		GUI.depth = -20;
		GUI.color = new Color(1f, 1f, 1f, Mathf.Clamp01(_timer / _fadeTime));
		GUI.Label(new Rect(0f, Screen.height - 120f, Screen.width, 60f), _text);
		GUI.color = Color.white;
	}

	//##################################
	public void _SetText(string newText)
	{
		_text = newText;
		// A new text replaces the old one at once and gets the full time, e.g. 4 + 1 = 5 s; alpha
		// stays at 1 until fewer than 1 s remain.
		_timer = _timeToShow + _fadeTime;
	}
}
