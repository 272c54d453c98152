using UnityEngine;

// fade-in-then-out prefabs (black, white, police, hospital): the texture fades in, then out
public class FadeInOutFx : MonoBehaviour
{
	public Texture2D _fadeTexture;
	public float _fadeTime = 1f;	//each way
	private float _timer;

	//##################################
	// sent as float or int
	public void SetFadeInOutTimer(System.IConvertible timer)
	{
		_fadeTime = System.Convert.ToSingle(timer);
	}

	void Update()
	{
		_timer += Time.deltaTime;
		if (_timer >= _fadeTime * 2f) {
			Destroy(gameObject);
		}
	}

	void OnGUI()
	{
		if (_fadeTexture == null) {
			return;
		}
		GUI.depth = -90;
		float alpha = _timer < _fadeTime ? _timer / _fadeTime : 2f - _timer / _fadeTime;
		GUI.color = new Color(1f, 1f, 1f, Mathf.Clamp01(alpha));
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), _fadeTexture);
		GUI.color = Color.white;
	}
}
