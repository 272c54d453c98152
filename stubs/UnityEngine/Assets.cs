// Stand-in for Unity's asset types (UnityEngine): Texture, Texture2D, TextAsset, AudioClip, Material hold their values (art is blank).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public void Apply() { }
	}

	public class TextAsset : Object
	{
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
		public string text { get; set; }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text ?? ""); } }
		public override string ToString() { return text; }
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
		public int channels = 2, frequency = 44100;
		public static AudioClip Create(string name, float length) { return new AudioClip { name = name, length = length }; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		internal Dictionary<string, Color> _colors = new Dictionary<string, Color>();
		internal Dictionary<string, float> _floats = new Dictionary<string, float>();
		internal Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();
		public Shader shader;
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			name = source.name; shader = source.shader;
			_colors = new Dictionary<string, Color>(source._colors); _floats = new Dictionary<string, float>(source._floats); _textures = new Dictionary<string, Texture>(source._textures);
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetColor(string propertyName, Color color) { _colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return _colors.TryGetValue(propertyName, out c) ? c : new Color(1f, 1f, 1f, 1f); }
		public void SetFloat(string propertyName, float value) { _floats[propertyName] = value; }
		public float GetFloat(string propertyName) { float f; return _floats.TryGetValue(propertyName, out f) ? f : 0f; }
		public void SetTexture(string propertyName, Texture texture) { _textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return _textures.TryGetValue(propertyName, out t) ? t : null; }
		public bool HasProperty(string propertyName) { return _colors.ContainsKey(propertyName) || _floats.ContainsKey(propertyName) || _textures.ContainsKey(propertyName); }
		internal override Object _CloneAsset() { return new Material(this); }
		internal Material _Copy() { return new Material(this) { name = name + " (Instance)" }; }
	}
}
