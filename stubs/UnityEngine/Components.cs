// Stand-in for Unity's Renderer, Light, Camera, Animator, AudioSource and ParticleSystem (UnityEngine): they hold the values set on them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows = true, receiveShadows = true;
		internal Material[] _mats = new Material[0];
		bool _own;
		// material(s) give this renderer its own copies on first use, as Unity does
		Material[] Own()
		{
			if (!_own) { _own = true; _mats = System.Array.ConvertAll(_mats, m => m == null ? null : m._Copy()); }
			return _mats;
		}
		public Material[] sharedMaterials { get { return (Material[])_mats.Clone(); } set { _mats = value == null ? new Material[0] : (Material[])value.Clone(); } }
		public Material sharedMaterial { get { return _mats.Length > 0 ? _mats[0] : null; } set { if (_mats.Length == 0) _mats = new Material[1]; _mats[0] = value; } }
		public Material[] materials { get { return (Material[])Own().Clone(); } set { _own = true; _mats = value == null ? new Material[0] : (Material[])value.Clone(); } }
		public Material material
		{
			get { if (_mats.Length == 0) { _mats = new[] { new Material() }; _own = true; } return Own()[0]; }
			set { _own = true; if (_mats.Length == 0) _mats = new Material[1]; _mats[0] = value; }
		}
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		internal override void _OnCloned() { _own = false; }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public Color color = new Color(1f, 1f, 1f, 1f);
		public float intensity = 1f, range = 10f, spotAngle = 30f;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth;
		public bool orthographic;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 1f);
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera")) { Camera c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> _params = new Dictionary<string, object>();
		Dictionary<int, float> _weights = new Dictionary<int, float>();
		public bool applyRootMotion;
		public float speed = 1f;
		internal override void _OnCloned() { _params = new Dictionary<string, object>(); _weights = new Dictionary<int, float>(); }
		T Get<T>(string name) { object v; return _params.TryGetValue(name, out v) && v is T ? (T)v : default(T); }
		public void SetBool(string name, bool value) { _params[name] = value; }
		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetFloat(string name, float value) { _params[name] = value; }
		public float GetFloat(string name) { return Get<float>(name); }
		public void SetInteger(string name, int value) { _params[name] = value; }
		public int GetInteger(string name) { return Get<int>(name); }
		public void SetTrigger(string name) { _params[name] = true; }
		public void ResetTrigger(string name) { _params[name] = false; }
		public void SetLayerWeight(int layerIndex, float weight) { _weights[layerIndex] = weight; }
		public float GetLayerWeight(int layerIndex) { float w; return _weights.TryGetValue(layerIndex, out w) ? w : (layerIndex == 0 ? 1f : 0f); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, minDistance = 1f, maxDistance = 500f;
		public bool loop, mute, playOnAwake = true;
		bool _playing, _paused;
		float _started;
		internal override void _EnableChanged(bool on) { if (on && playOnAwake && clip != null && !_playing) Play(); if (!on) Stop(); }
		public bool isPlaying
		{
			get
			{
				if (!_playing || _paused) return false;
				if (!loop && clip != null && clip.length > 0f && Time.realtimeSinceStartup - _started >= clip.length / (pitch == 0f ? 1f : System.Math.Abs(pitch))) _playing = false;
				return _playing;
			}
		}
		public float time { get { return _playing ? Time.realtimeSinceStartup - _started : 0f; } }
		public void Play() { if (clip == null) return; _playing = true; _paused = false; _started = Time.realtimeSinceStartup; }
		public void Play(ulong delay) { Play(); }
		public void Stop() { _playing = false; _paused = false; }
		public void Pause() { if (_playing) _paused = true; }
		public void UnPause() { _paused = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		internal override void _OnCloned() { _playing = false; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true, loop = true, playOnAwake = true;
		public float emissionRate = 10f, startSpeed = 5f, startSize = 1f, duration = 5f;
		bool _playing, _paused;
		public bool isPlaying { get { return _playing && !_paused; } }
		public bool isPaused { get { return _paused; } }
		public bool isStopped { get { return !_playing; } }
		public void Play() { _playing = true; _paused = false; }
		public void Play(bool withChildren) { Play(); }
		public void Stop() { _playing = false; _paused = false; }
		public void Stop(bool withChildren) { Stop(); }
		public void Pause() { if (_playing) _paused = true; }
		public void Clear() { }
		public void Emit(int count) { }
		internal override void _Sync() { if (!_awoken && !_destroyed && gameObject.activeInHierarchy && playOnAwake) _playing = true; base._Sync(); }
	}
}
