/*
 * Persistent singleton that loads all game texts for one language. The language index from
 * PlayerPrefs selects a file in `_languageFiles` under `Data/Texts`. Each XML section fills a
 * static string array indexed by id. Ids come from an `i` number, or from an enum member name plus
 * an offset. It also provides random full names and random chat-line ids drawn per chat group.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Collections.Generic;

public class TextsManager : MonoBehaviour
{
	//##################################
	private static TextsManager instance;
	public static TextsManager Instance
	{
		get{ return instance; }
	}

	//##################################
	public static string[] _textsList;
	public static string[] _emailsList;
	public static string[] _emailsFrom;//sender of each e-mail (DBManager._Email_GetMailName)
	public static string[] _helpTexts;
	public static string[] _missionTexts_titles;
	public static string[] _missionTexts_descriptions;
	public static string[] _npcChats;
	public static string[] _npcDetails;
	public static string[] _policeTexts;

	/// <summary>
	/// The position in this array is the language index passed to `_LoadMainTexts`.
	/// </summary>
	public string[] _languageFiles = { "English", "Portugues", "Deutsch", "Espanol", "Francais", "Italiano" };//SystemManager._optLanguage order

	private string[] _namesMale, _namesFemale, _namesLast;
	/// <summary>
	/// One list per `_chatGroups` entry, holding indices into `_npcChats`.
	/// </summary>
	private List<int>[] _chatIds;//hello, victim, activity, saw

	//index attributes: i = number, else the name of an enum member (+ offset)
	private static readonly string[] _keyAttrs = { "h", "r", "dt", "c", "g", "m", "e" };
	/// <summary>
	/// Parallel to `_keyAttrs` and `_keyOffsets`: attribute k names a member of enum k, and its id
	/// is offset k plus the member's value. For example, `r` naming a member with value 3 gives
	/// 403.
	/// </summary>
	private static readonly System.Type[] _keyEnums = { typeof(_eHudHelpMsgs), typeof(_eReportDataType), typeof(_eDayTime), typeof(_eColors), typeof(_eGender), typeof(_eMissionID), typeof(_eEmailRegistry) };
	private static readonly int[] _keyOffsets = { 0, 400, 20, 30, 50, 0, 0 };
	private static readonly string[] _chatGroups = { "hello", "victim", "activity", "saw" };

	//##################################
	void Awake()
	{
		if (instance != null) {
			// A second instance destroys itself, so only the first keeps loading and serving
			// texts.
			Destroy (this.gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (this.gameObject);
		_LoadMainTexts(PlayerPrefs.GetInt("language", 0));
	}

	//##################################
	public void _LoadMainTexts(int language)
	{
		string path = Path.Combine(Application.dataPath, "Data", "Texts", _languageFiles[language] + ".xml");
		XmlNodeList sections = new XmlLoader().Load_ReturnXmlString(path, "texts/*");

		// The chat groups are rebuilt on every load, so ids from a previous language do not stay.
		// Static arrays whose section is missing from the new file keep their old contents.
		_chatIds = new List<int>[_chatGroups.Length];
		for (int i = 0; i < _chatIds.Length; i++) { _chatIds[i] = new List<int>(); }

		foreach (XmlNode section in sections)
		{
			switch (section.Name)
			{
			// Sections with other names are ignored.
			case "list": _textsList = _ReadList(section, null); break;
			case "help": _helpTexts = _ReadList(section, null); break;
			case "police": _policeTexts = _ReadList(section, null); break;
			case "details": _npcDetails = _ReadList(section, null); break;
			// Text and the `from` sender are read from the same elements, so both arrays share
			// indices.
			case "emails": _emailsList = _ReadList(section, null); _emailsFrom = _ReadList(section, "from"); break;
			case "missions": _missionTexts_titles = _ReadList(section, "title"); _missionTexts_descriptions = _ReadList(section, null); break;
			case "chats": _npcChats = _ReadChats(section); break;
			case "names":
				// Names are split on commas with no trimming.
				_namesMale = section["male"].InnerText.Split(',');
				_namesFemale = section["female"].InnerText.Split(',');
				_namesLast = section["last"].InnerText.Split(',');
				break;
			}
		}
	}

	//fills a list by index, gaps empty
	private string[] _ReadList(XmlNode section, string attr)
	{
		List<string> list = new List<string>();
		foreach (XmlNode t in section.ChildNodes)
		{
			if (t.NodeType != XmlNodeType.Element) { continue; }
			int id = _TextIndex(t, list);
			if (id < 0) { continue; }
			// Pads with empty strings so gaps stay empty; a repeated id overwrites the earlier
			// text.
			while (list.Count <= id) { list.Add(string.Empty); }
			// When an attribute is asked for, an element lacking it throws.
			list[id] = (attr == null) ? t.InnerText : t.Attributes[attr].Value;
		}
		return list.ToArray();
	}

	private int _TextIndex(XmlNode t, List<string> list)
	{
		// An explicit `i` wins over enum names; a non-numeric value throws.
		if (t.Attributes["i"] != null) { return int.Parse(t.Attributes["i"].Value); }
		for (int k = 0; k < _keyAttrs.Length; k++)
		{
			XmlAttribute a = t.Attributes[_keyAttrs[k]];
			if (a == null) { continue; }
			//every member of the enum gets a place, found or not
			foreach (object v in System.Enum.GetValues(_keyEnums[k]))
			{
				// Pads the list to cover every member of the enum, so arrays indexed by that enum
				// stay in range even when some texts are absent.
				while (list.Count <= _keyOffsets[k] + System.Convert.ToInt32(v)) { list.Add(string.Empty); }
			}
			object value;
			// An unknown member name skips the element, but the padding is kept.
			if (!System.Enum.TryParse(_keyEnums[k], a.Value, out value)) { return -1; }
			return _keyOffsets[k] + System.Convert.ToInt32(value);
		}
		// An element with none of the index attributes is skipped.
		return -1;
	}

	//chat lines in file order; each id kept in its group
	private string[] _ReadChats(XmlNode section)
	{
		List<string> list = new List<string>();
		foreach (XmlNode t in section.ChildNodes)
		{
			if (t.NodeType != XmlNodeType.Element) { continue; }
			// `k` must name one of `_chatGroups`; the id stored is the line's position in
			// `_npcChats`.
			_chatIds[System.Array.IndexOf(_chatGroups, t.Attributes["k"].Value)].Add(list.Count);
			list.Add(t.InnerText);
		}
		return list.ToArray();
	}

	//##################################
	public string _getRandomFullName_male { get { return _RandomName(_namesMale); } }
	public string _getRandomFullName_female { get { return _RandomName(_namesFemale); } }
	/// <summary>
	/// Group numbers follow `_chatGroups`: 0 hello, 1 victim, 2 activity, 3 saw.
	/// </summary>
	public int _getRandomChatTextId_hello { get { return _RandomChat(0); } }
	public int _getRandomChatTextId_helloFromVictim { get { return _RandomChat(1); } }
	public int _getRandomChatTextId_SuspectAcvitiy { get { return _RandomChat(2); } }
	public int _getRandomChatTextId_SAWSuspectAcvitiy { get { return _RandomChat(3); } }

	private string _RandomName(string[] firstNames)
	{
		// Integer `Random.Range` excludes its maximum, so every name can be picked.
		return firstNames[Random.Range(0, firstNames.Length)] + " " + _namesLast[Random.Range(0, _namesLast.Length)];
	}

	private int _RandomChat(int group)
	{
		// Needs at least one chat in the group.
		return _chatIds[group][Random.Range(0, _chatIds[group].Count)];
	}
}
