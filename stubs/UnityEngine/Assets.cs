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
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class TextAsset : Object
	{
		public string text { get; set; }
		public override string ToString() { return text; }
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Settable here; in Unity the length is read-only and comes from the loaded audio.
		/// </summary>
		public float length { get; set; }
	}

	public class Material : Object
	{
		internal Dictionary<string, Color> _colors = new Dictionary<string, Color>();
		internal Dictionary<string, float> _floats = new Dictionary<string, float>();
		internal Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();
		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			_colors = new Dictionary<string, Color>(source._colors); _floats = new Dictionary<string, float>(source._floats); _textures = new Dictionary<string, Texture>(source._textures);
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color color) { _colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return _colors.TryGetValue(propertyName, out c) ? c : new Color(1f, 1f, 1f, 1f); }
		public void SetFloat(string propertyName, float value) { _floats[propertyName] = value; }
		public void SetTexture(string propertyName, Texture texture) { _textures[propertyName] = texture; }
		internal override Object _CloneAsset() { return new Material(this); }
		internal Material _Copy() { return new Material(this) { name = name + " (Instance)" }; }
	}
}
