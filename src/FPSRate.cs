/*
 * Counts frames and, once at least _updateInterval seconds of real time have passed, turns the
 * count into frames per second; OnGUI draws that value in the top-left corner while _show is on,
 * and _FPSShowToogle flips it.
 */
using UnityEngine;

public class FPSRate : MonoBehaviour
{
	private static FPSRate instance;
	public static FPSRate Instance
	{
		get
		{
			return instance;
		}
	}

	public bool _show;
	public float _updateInterval = 0.5f;
	private float _fps;
	private int _frames;
	private float _lastTime;

	//##################################
	void Awake()
	{
		instance = this;
		_lastTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		_frames++;
		float now = Time.realtimeSinceStartup;
		if (now - _lastTime >= _updateInterval) {
			// Real time is used, so pausing through timeScale does not skew it; e.g. 31 frames
			// over 0.52 s gives about 59.6, shown as 60.
			_fps = _frames / (now - _lastTime);
			_frames = 0;
			_lastTime = now;
		}
	}

	void OnGUI()
	{
		if (!_show) {
			return;
		}
		GUI.depth = -50;
		GUI.Label(new Rect(10f, 10f, 120f, 25f), "FPS: " + _fps.ToString("f0"));
	}

	//##################################
	public void _FPSShowToogle()
	{
		_show = !_show;
	}
}
