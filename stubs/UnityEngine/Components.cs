// Stand-in for Unity's Renderer, Light, Camera, Animator, AudioSource and ParticleSystem (UnityEngine): they hold the values set on them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		internal Material[] _mats = new Material[0];
		bool _own;
		// material(s) give this renderer its own copies on first use, as Unity does
		Material[] Own()
		{
			if (!_own) { _own = true; _mats = System.Array.ConvertAll(_mats, m => m == null ? null : m._Copy()); }
			return _mats;
		}
		public Material[] sharedMaterials { get { return (Material[])_mats.Clone(); } set { _mats = value == null ? new Material[0] : (Material[])value.Clone(); } }
		public Material[] materials { get { return (Material[])Own().Clone(); } set { _own = true; _mats = value == null ? new Material[0] : (Material[])value.Clone(); } }
		public Material material
		{
			get { if (_mats.Length == 0) { _mats = new[] { new Material() }; _own = true; } return Own()[0]; }
			set { _own = true; if (_mats.Length == 0) _mats = new Material[1]; _mats[0] = value; }
		}
		internal override void _OnCloned() { _own = false; }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Light : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public float intensity = 1f, range = 10f;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> _params = new Dictionary<string, object>();
		Dictionary<int, float> _weights = new Dictionary<int, float>();
		public bool applyRootMotion;
		public float speed = 1f;
		internal override void _OnCloned() { _params = new Dictionary<string, object>(); _weights = new Dictionary<int, float>(); }
		/// <summary>
		/// Any parameter name is stored without a check and drives nothing; Unity warns when the
		/// controller lacks the parameter.
		/// </summary>
		public void SetBool(string name, bool value) { _params[name] = value; }
		public void SetFloat(string name, float value) { _params[name] = value; }
		public void SetInteger(string name, int value) { _params[name] = value; }
		public void SetLayerWeight(int layerIndex, float weight) { _weights[layerIndex] = weight; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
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
		public void Play() { if (clip == null) return; _playing = true; _paused = false; _started = Time.realtimeSinceStartup; }
		public void Stop() { _playing = false; _paused = false; }
		internal override void _OnCloned() { _playing = false; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float emissionRate = 10f;
		/// <summary>
		/// Play and Stop do nothing here, while Unity starts and stops emission.
		/// </summary>
		public void Play() { }
		public void Stop() { }
	}
}
