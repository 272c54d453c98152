// The scene table (build index -> name -> builder) and the helpers the scene builders share.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	// build index -> scene name: _eScenes (its values are the build indices, its names the scene names)
	public static string[] Names()
	{
		Array values = Enum.GetValues(typeof(_eScenes));
		string[] names = new string[values.Length];
		foreach (_eScenes s in values) {
			names[(int)s] = s.ToString();
		}
		return names;
	}

	// builds the objects of one scene; roots stay inactive until every inspector value is set, then wake in order
	public static void Build(int index)
	{
		_roots = new List<GameObject>();
		switch ((_eScenes)index) {
			case _eScenes.FirstLoads: FirstLoads(); break;
			case _eScenes.Intro: Intro(); break;
			case _eScenes.MainMenu: MainMenuScene(); break;
			case _eScenes.MapCenter: MapCenter(); break;
			case _eScenes.PlayerHouse: PlayerHouse(); break;
			case _eScenes.PoliceStation: StationInside(); break;
			case _eScenes.MiniMarket:
			case _eScenes.Factory:
			case _eScenes.MapCenter_PubInside:
			case _eScenes.MapCenter_GasPubInside: Inside((_eScenes)index); break;
			case _eScenes.MapNorthwest:
			case _eScenes.MapEast:
			case _eScenes.MapNorth:
			case _eScenes.MapNortheast:
			case _eScenes.MapSouth:
			case _eScenes.MapWest: GameCommon(); CityMap((_eScenes)index); break;
			default: Debug.Log("scene " + index + " " + (_eScenes)index + ": nothing built yet"); break;
		}
		foreach (GameObject g in _roots) {
			g.SetActive(true);
		}
		_roots = null;
	}

	//####################################
	static List<GameObject> _roots;

	// a scene root object, inactive while the builder fills it
	public static GameObject Root(string name, string tag = null)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		if (tag != null) {
			g.tag = tag;
		}
		_roots.Add(g);
		return g;
	}

	// a child object (active unless said otherwise)
	public static GameObject Child(GameObject parent, string name, bool active = true, string tag = null)
	{
		GameObject g = new GameObject(name);
		if (!active) {
			g.SetActive(false);
		}
		g.transform.parent = parent.transform;
		g.transform.localPosition = Vector3.zero;
		if (tag != null) {
			g.tag = tag;
		}
		return g;
	}

	// a prefab: an inactive object kept across scene loads, whose clones are active
	public static GameObject Prefab(string name, string tag = null)
	{
		GameObject g = EngineHost.NewPrefab(name);
		if (tag != null) {
			g.tag = tag;
		}
		return g;
	}

	// inspector value of a [SerializeField] private field
	public static void Set(object target, string field, object value)
	{
		FieldInfo f = null;
		for (Type t = target.GetType(); f == null && t != null; t = t.BaseType) {
			f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		if (f == null) {
			throw new MissingFieldException(target.GetType().Name, field);
		}
		f.SetValue(target, value);
	}

	public static GUISkin Skin(string name)
	{
		GUISkin s = new GUISkin();
		s.name = name;
		return s;
	}

	public static Texture2D Tex(string name, int width = 64, int height = 64)
	{
		Texture2D t = new Texture2D(width, height);
		t.name = name;
		return t;
	}

	public static AudioClip Clip(string name)
	{
		AudioClip c = new AudioClip();
		c.name = name;
		return c;
	}

	public static AudioClip[] Clips(string name, int n)
	{
		AudioClip[] a = new AudioClip[n];
		for (int i = 0; i < n; i++) {
			a[i] = Clip(name + i);
		}
		return a;
	}

	// the scene's camera; fx (the menu's and the game's): CameraFx with its image effects, a plain Behaviour for each camera-effect option, and its sun shafts
	public static GameObject Camera(bool fx = false)
	{
		GameObject g = Root("Main Camera", "MainCamera");
		g.AddComponent<Camera>();
		if (fx) {
			CameraFx f = g.AddComponent<CameraFx>();
			f._fxs = Array.ConvertAll(SystemManager.Instance._optSave_cameraFXs, n => g.AddComponent<Behaviour>());
			f._sunShafts = g.AddComponent<Behaviour>();
		}
		return g;
	}
}
