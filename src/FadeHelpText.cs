/*
 * A help message that stays fully visible for _timeToShow plus any extra seconds, then fades over
 * _fadeTime and destroys itself. Each _GoDown call drops it one _lineHeight below _startY.
 */
using UnityEngine;

// help text prefab (tag "fadeText"): shows a message, goes down a line when a newer one comes, fades away
public class FadeHelpText : MonoBehaviour
{
	public float _timeToShow = 4f;
	public float _fadeTime = 1f;
	public float _startY = 100f;
	public float _lineHeight = 30f;
	private string _text = string.Empty;
	private float _timer;
	private float _moreTime;
	private int _line;

	//##################################
	void Awake()
	{
		gameObject.tag = "fadeText";
	}

	public void _SetText(string newText)
	{
		_text = newText;
	}

	public void _SetMoreTimer(int seconds)
	{
		// Adds to any time given before, so two calls of 2 give 4 extra seconds.
		_moreTime += seconds;
	}

	public void _GoDown()
	{
		_line++;
	}

	//##################################
	void Update()
	{
		_timer += Time.deltaTime;
		if (_timer >= _timeToShow + _moreTime + _fadeTime) {
			Destroy(gameObject);
		}
	}

	void OnGUI()
	{
		GUI.depth = -30;
		// Alpha is the time left divided by _fadeTime, clamped to 0..1: with 4 + 0 + 1 and a timer
		// of 4.5 it is 0.5, and before 4 it stays 1.
		GUI.color = new Color(1f, 1f, 1f, Mathf.Clamp01((_timeToShow + _moreTime + _fadeTime - _timer) / _fadeTime));
		GUI.Label(new Rect(0f, _startY + _line * _lineHeight, Screen.width, _lineHeight), _text);
		GUI.color = Color.white;
	}
}
