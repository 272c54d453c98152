using UnityEngine;
using System.Collections.Generic;

// scene fade prefabs: _fadeInScene fades to black (then loads the next scene), _fadeOutScene fades back from black
public class FadeScene : MonoBehaviour
{
	public bool _fadeIn = true;			//true: to black, false: from black
	public float _fadeTime = 1f;
	public Texture2D _fadeTexture;		//black
	private Texture2D _bgPicture;		//loading picture
	private string _tip = string.Empty;
	private string _nextScene = string.Empty;
	private float _timer;
	private bool _loading;

	//##################################
	public void SetNextScene(string sceneName)
	{
		_nextScene = sceneName;
	}

	public void SetFadeOutTimer(float timer)
	{
		_fadeTime = timer;
	}

	public void _SetBgPicture(Texture2D picture)
	{
		_bgPicture = picture;
	}

	// a random tip: the help texts after the controls help [0]
	public void _SetTipON()
	{
		IList<string> tips = TextsManager._helpTexts;
		if (tips.Count > 1) {
			_tip = tips[Random.Range(1, tips.Count)];
		}
	}

	//##################################
	void Update()
	{
		_timer += Time.deltaTime;
		if (_timer < _fadeTime) {
			return;
		}
		if (!_fadeIn) {
			Destroy(gameObject);
		} else if (_nextScene != string.Empty && !_loading) {
			_loading = true;
			Application.LoadLevel(_nextScene);
		}
	}

	void OnGUI()
	{
		GUI.depth = -100;
		float alpha = Mathf.Clamp01(_timer / _fadeTime);
		GUI.color = new Color(1f, 1f, 1f, _fadeIn ? alpha : 1f - alpha);
		Rect screen = new Rect(0f, 0f, Screen.width, Screen.height);
		if (_fadeTexture != null) {
			GUI.DrawTexture(screen, _fadeTexture);
		}
		if (_bgPicture != null) {
			GUI.DrawTexture(screen, _bgPicture, ScaleMode.ScaleToFit);
		}
		if (_tip != string.Empty) {
			GUI.Label(new Rect(40f, Screen.height - 100f, Screen.width - 80f, 60f), _tip);
		}
		GUI.color = Color.white;
	}
}
