/*
 * Keeps one manager alive across scene loads that holds the game's tuning values, the three
 * profile slots and a hall-of-fame record, all saved as JSON files under the persistent data path.
 * The first instance reads every slot and the hall-of-fame file in Awake, and any later copy
 * destroys itself. A missing or unparsable file comes back as a new user carrying the default slot
 * name. That same name is how _NameNewCareer spots a career that has never been saved and gives it
 * a random name before writing. All reads and writes share one set of serializer options whose
 * resolver keeps only fields and drops any whose type is a Unity engine object.
 */
using UnityEngine;
using System;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

public class DBManager : MonoBehaviour
{
	//##################################
	private static DBManager instance;
	public static DBManager Instance
	{
		get{ return instance; }
	}

	//##################################
	[Header("PROFILES")]
	public string _profileDefaultName = "PROFILE";//name of an empty slot (UserData default)
	public UserData[] _profilesLoaded = new UserData[3];
	public int _profileIdPosition;
	public UserData _profileActive;
	public bool _isStartingNewGame;
	public bool _playerRetired;
	public UserData _hallOfFameUser;

	[Header("GENERAL MANAGER")]
	public float _generalManager_weatherBaseTimeChanger = 300;
	public float _generalManager_weatherChanceToRain = 30;
	public float _generalManager_onDutyShiftTime = 600f;//shift max 10 hours (10 mins realtime)
	public float _generalManager_offDutyShiftTime = 1440f;//24 hours until next shift
	public float _generalManager_statusEnergyRecWhenSleeping = 17f;
	public float _generalManager_statusHealthRecWhenSleeping = 3f;
	public float _generalManager_statusHungryDecWithTime = -0.08f;//every second
	public float _generalManager_statusEnergyDecWithTime = -0.05f;
	public float _generalManager_statusStressDecWithTime = -0.04f;
	public float _generalManager_fuelCost = 0.3f;
	public float _generalManager_fixVehicleCost = 10.5f;
	public float _generalManager_fixVehicleTowCost = 900f;
	public float _generalManager_foodCost = 12;
	public float _generalManager_foodHungerRec = 40;
	public float _generalManager_hospitalHealCost = 600;
	public float _generalManager_hospitalHealRecover = 100;
	public float _generalManager_taxiBaseCost = -20;
	public float _generalManager_stressReplenishNap = 10f;
	public float _generalManager_stressReplenishTv = 15f;
	public float _generalManager_stressReplenishShower = 5f;
	public float _generalManager_ammoCost = 50;

	[Header("ILLEGAL ACTS (0-100 %)")]
	public float _illegalActs_npcs_chanceToHaveGun = 2;//chances add up: gun, mellee, drugs, stolen goods
	public float _illegalActs_npcs_chanceToHaveMellee = 5;
	public float _illegalActs_npcs_chanceToHaveDrugs = 10;
	public float _illegalActs_npcs_chanceToHaveStolenGoods = 14;
	public float _illegalActs_npcs_chanceToRunInsteadOfDrawGun = 50;
	public float _illegalActs_npcs_shootMinTimer = 1f;
	public float _illegalActs_npcs_shootMaxTimer = 3f;
	public float _illegalActs_vehicles_brokenLights = 5;
	public float _illegalActs_vehicles_noBreakLights = 5;
	public float _illegalActs_vehicles_hasLicenseExpired = 5;
	public float _illegalActs_vehicles_isInHighSpeed = 5;
	public float _illegalActs_vehicles_hasIllegalPlate = 3;
	public float _illegalActs_vehicles_chanceToRun = 30;
	public float _illegalActs_vehicles_chanceToSurrenderAfterStop = 70;
	public float _illegalActs_vehicles_driverDrunk = 5;
	public int _illegalActs_vehicles_minHitToMakeStop = 3;

	//save files: persistentDataPath/profile0..2.json, halloffame.json
	private static JsonSerializerOptions _jsonOptions = new JsonSerializerOptions {
		IncludeFields = true, WriteIndented = true, NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
		Converters = { new JsonStringEnumConverter() },
		TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { _OnlyDataFields } } };

	//##################################
	void Awake()
	{
		// A later copy destroys its own object and returns before touching instance or the files,
		// so the first manager and the slots it loaded stay in use.
		if (instance != null) {
			Destroy (this.gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (this.gameObject);
		_LoadProfiles();
		_HallOfFame_LoadUser();
	}

	//##################################
	//####### PROFILES #################
	public void _LoadProfiles()
	{
		// Slot i reads profile{i}.json, so the three slots map to profile0 through profile2, and
		// each missing or broken file becomes a default user.
		for (int i = 0; i < _profilesLoaded.Length; i++)
		{
			_profilesLoaded[i] = _ReadUser(_ProfilePath(i));
		}
	}

	public void _SaveProfile(UserData user, Action onSaved)
	{
		// When this returns, nothing is renamed, written or cached, and onSaved is not called.
		if (_playerRetired) { return; }//its slot was emptied
		// Naming comes before the write so that the file and the cached slot both carry the chosen
		// name; the target slot is _profileIdPosition, not anything stored in user.
		_NameNewCareer(user);
		_WriteUser(_ProfilePath(_profileIdPosition), user);
		_profilesLoaded[_profileIdPosition] = user;
		if (onSaved != null) { onSaved(); }
	}

	public void _DeleteProfile(int profileIdPosition)
	{
		// File.Delete does nothing if the file is absent, and the cached slot is reset to a
		// default user either way.
		File.Delete(_ProfilePath(profileIdPosition));
		_profilesLoaded[profileIdPosition] = _NewUser();
	}

	//##################################
	//####### HALL OF FAME #############
	public void _HallOfFame_SaveUser(UserData user)
	{
		_NameNewCareer(user);
		_WriteUser(_HallOfFamePath(), user);
		_hallOfFameUser = _ReadUser(_HallOfFamePath());//a copy, the career goes on changing
	}

	public void _HallOfFame_LoadUser()
	{
		_hallOfFameUser = _ReadUser(_HallOfFamePath());
	}

	//##################################
	public string _Email_GetMailName(_eEmailRegistry email)
	{
		// The enum's integer value indexes the sender table directly, so the enum's order must
		// match _emailsFrom.
		return TextsManager._emailsFrom[(int)email];
	}

	//##################################
	private string _ProfilePath(int i) { return Path.Combine(Application.persistentDataPath, "profile" + i + ".json"); }
	private string _HallOfFamePath() { return Path.Combine(Application.persistentDataPath, "halloffame.json"); }

	//a new career takes its player's name when first saved
	private void _NameNewCareer(UserData user)
	{
		// Only a user still named exactly the default slot name is renamed: a female gets a random
		// female name, and any other gender gets a male one.
		if (user._name == _profileDefaultName) { user._name = user._gender == _eGender.female ? TextsManager.Instance._getRandomFullName_female : TextsManager.Instance._getRandomFullName_male; }
	}

	private UserData _NewUser()
	{
		UserData user = new UserData();
		user._name = _profileDefaultName;
		return user;
	}

	private UserData _ReadUser(string path)
	{
		if (!File.Exists(path)) { return _NewUser(); }
		// A file holding JSON null deserializes to null and is also turned into a default user;
		// only JsonException is caught here.
		try { return JsonSerializer.Deserialize<UserData>(File.ReadAllText(path), _jsonOptions) ?? _NewUser(); }
		catch (JsonException) { return _NewUser(); }//a broken file is an empty slot
	}

	private void _WriteUser(string path, UserData user)
	{
		File.WriteAllText(path, JsonSerializer.Serialize(user, _jsonOptions));
	}

	//public fields only; engine objects (components, textures...) are not data
	private static void _OnlyDataFields(JsonTypeInfo info)
	{
		if (info.Kind != JsonTypeInfoKind.Object) { return; }
		// Walking from the end lets RemoveAt drop entries without shifting the ones still to be
		// checked.
		for (int i = info.Properties.Count - 1; i >= 0; i--)
		{
			Type t = info.Properties[i].PropertyType;
			// This finds the type to test: an array gives its element type, a generic type its
			// first argument (List<Texture2D> gives Texture2D), and anything else the type itself.
			Type e = t.IsArray ? t.GetElementType() : (t.IsGenericType ? t.GetGenericArguments()[0] : t);
			// An entry is removed when it isn't backed by a field, since a field's
			// AttributeProvider is its FieldInfo, or when the type found above derives from
			// UnityEngine.Object.
			if (!(info.Properties[i].AttributeProvider is FieldInfo) || typeof(UnityEngine.Object).IsAssignableFrom(e))
			{
				info.Properties.RemoveAt(i);
			}
		}
	}
}
