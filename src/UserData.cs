/*
 * Holds one player profile's saved state: rank, money, score, status bars, statistics, calendar,
 * missions, emails, attack setups, clothes, vehicles and house slots, with constructor defaults
 * for a new profile. The change methods add a signed delta and clamp the result to a fixed range,
 * so callers pass amounts instead of setting values. Missions live in _missionsList, and
 * _missionCurrent is the index of the active one or -1 for none. Removing, cycling and the
 * current-mission getters all rely on that index staying consistent with the list. Salary is
 * derived from rank and _salaryBase and paid through the same clamped money path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UserData
{
	public _eGender _gender;
    public string _name;

    public _eGameMode _gameMode;

    public _ePlayerRanks _level;
    public float _score;
    public float _money;

    /// <summary>
    /// Indexed by casting an _ePlayerStats value; the constructor allocates 12 slots, so every stat
    /// value must be below 12.
    /// </summary>
    public float[] _statistics;

    public float _health;
    public float _hungry;
    public float _energy;
    public float _stressControl;

    public _eDayTime _dayTime;

    public _CalendarInGame _calendar;

    public List<EmailData> _emailsList;
    public List<MissionBookData> _missionAwardBook;


    /// <summary>
    /// Tells which of the five setups below is in use; each _Attack_SetTo method sets both this and
    /// its setup.
    /// </summary>
    public _eCharacterAction _attackSelected;

    public AttackData _attackMelee;
    public AttackData _attackGun;
    public AttackData _attackShotgun;
    public AttackData _attackSubmachineGun;
    public AttackData _attackTaser;

    public _eSpawnPlayerPlace _currentSpawnPlayerPlace;
    public _eSpawnPlayerPlace _lastSpawnPlayerPlace;

    public List<MissionBehavior> _missionsList;
    /// <summary>
    /// Index into _missionsList of the active mission; -1 means none.
    /// </summary>
    public int _missionCurrent;

    public int _salaryBase;
	
	public int _clothesOnDutyEquipped;
	public int _clothesOffDutyEquipped;
    /// <summary>
    /// Their lengths are the number of outfits the cycling code wraps around.
    /// </summary>
    public bool[] _clothesOnDutyLocked;
    public bool[] _clothesOffDutyLocked;

    public _eVehicleCivilianType _vehicleCivilianSelected;
    public float _vehicleCivilianFuel = 100;
    public float _vehicleCivilianDamage = 100;
    public _eColors _vehicleCivilianColor;

    public _eVehiclePoliceType _vehiclePoliceSelected;
	public int _vehiclePoliceWheels;
    public float _vehiclePoliceFuel = 100;
    public float _vehiclePoliceDamage = 100;
    public int _vehiclePoliceLightbarsType;
    public int _vehiclePoliceLightbarsColor1;
    public int _vehiclePoliceLightbarsColor2;
    public int _vehiclePoliceColor;

    public int[] _houseObjsSaved;

	#region Constructor
	public UserData()
	{
        _gender = _eGender.male;

        _name = "PROFILE";

        _gameMode = _eGameMode.normal;

        _level = _ePlayerRanks.PoliceOfficer;
		_score = 0;
        _money = 3000;

		_statistics = new float[12];
		for(int i = 0; i < _statistics.Length; i++) { _statistics[i] = 0; }

        _health = 100;
        _hungry = 100;
        _energy = 100;
        _stressControl = 100;

        _attackSelected = _eCharacterAction.noAction;
        // Every setup starts as a fresh AttackData so the field-copying setters below have an
        // object to write into.
        _attackMelee = new AttackData();
        _attackGun = new AttackData();
        _attackShotgun = new AttackData();
        _attackSubmachineGun = new AttackData();
        _attackTaser = new AttackData();

        _dayTime = _eDayTime.dawn;

		_calendar = new _CalendarInGame ();
		_calendar._currentDay = 1;
		_calendar._currentMonth = 3;
		_calendar._currentYear = 2004;
		_calendar._currentHour = 7;

        _emailsList = new List<EmailData>();

        _missionAwardBook = new List<MissionBookData>();

        _currentSpawnPlayerPlace = _eSpawnPlayerPlace.playerIntroScene;
        _lastSpawnPlayerPlace = _eSpawnPlayerPlace.playerIntroScene;

        _missionsList = new List<MissionBehavior>();
        // Starts with no active mission until _Mission_SetNextCurrent picks one.
        _missionCurrent = -1;

        _salaryBase = 100;
		
		_clothesOnDutyEquipped = 0;
        _clothesOffDutyEquipped = 0;
        _clothesOnDutyLocked = new bool[2];
        _clothesOffDutyLocked = new bool[5];

        
        // On-duty outfits start unlocked (false) and off-duty outfits start locked (true).
        for (int i = 0; i < _clothesOnDutyLocked.Length; i++) { _clothesOnDutyLocked[i] = false; }
        for (int i = 0; i < _clothesOffDutyLocked.Length; i++) { _clothesOffDutyLocked[i] = true; }

        _vehiclePoliceSelected = _eVehiclePoliceType.police0_crowBased;

        _vehicleCivilianSelected = _eVehicleCivilianType.none;
        _vehicleCivilianColor = _eColors.black;

        _vehiclePoliceFuel = 100;
        _vehiclePoliceDamage = 100;

        _vehicleCivilianFuel = 100;
        _vehiclePoliceDamage = 100;

        _houseObjsSaved = new int[13];
        // The thirteen house slots start at -1, except indices 0, 2, 4, 5, 6, 10 and 11, which
        // start at 0.
        for (int i = 0; i < _houseObjsSaved.Length; i++)
        {
            _houseObjsSaved[i] = -1;

            if ((i == 0) || (i == 2) || (i == 4) || (i == 5) || (i == 6) || (i == 10) || (i == 11))
                _houseObjsSaved[i] = 0;
        }
	}
	#endregion


    #region Attack
    public void _Attack_SetToNone()
    {
        _attackSelected = _eCharacterAction.noAction;
    }

    public void _Attack_SetToMelee(AttackData parameters)
    {
        _attackSelected = _eCharacterAction.melee;
        // Melee takes the argument as a whole, while the other setters copy each field into their
        // existing AttackData.
        _attackMelee = parameters;
    }

    public void _Attack_SetToGun(AttackData parameters)
    {
        _attackSelected = _eCharacterAction.gun;
        // Copies the listed fields one by one into the stored gun setup and forces _taserShock
        // off, whatever the argument holds.
        _attackGun._actionType = parameters._actionType;
        _attackGun._damage = parameters._damage;
        _attackGun._fatigueHit = parameters._fatigueHit;
        _attackGun._gunMagazinesLeft = parameters._gunMagazinesLeft;
        _attackGun._gunMaxBulletsInMagazine = parameters._gunMaxBulletsInMagazine;
        _attackGun._gunBulletsInMagazine = parameters._gunBulletsInMagazine;
        _attackGun._gunMaxMagazines = parameters._gunMaxMagazines;
        _attackGun._gunTimeToReload = parameters._gunTimeToReload;
        _attackGun._hitDistance = parameters._hitDistance;
        _attackGun._timeToCheckHit = parameters._timeToCheckHit;
        _attackGun._timeToComplete = parameters._timeToComplete;
        _attackGun._taserShock = false;
    }

    public void _Attack_SetToSubmachineGun(AttackData parameters)
    {
        _attackSelected = _eCharacterAction.subMachineGun;
        _attackSubmachineGun._actionType = parameters._actionType;
        _attackSubmachineGun._damage = parameters._damage;
        _attackSubmachineGun._fatigueHit = parameters._fatigueHit;
        _attackSubmachineGun._gunMagazinesLeft = parameters._gunMagazinesLeft;
        _attackSubmachineGun._gunMaxBulletsInMagazine = parameters._gunMaxBulletsInMagazine;
        _attackSubmachineGun._gunBulletsInMagazine = parameters._gunBulletsInMagazine;
        _attackSubmachineGun._gunMaxMagazines = parameters._gunMaxMagazines;
        _attackSubmachineGun._gunTimeToReload = parameters._gunTimeToReload;
        _attackSubmachineGun._hitDistance = parameters._hitDistance;
        _attackSubmachineGun._timeToCheckHit = parameters._timeToCheckHit;
        _attackSubmachineGun._timeToComplete = parameters._timeToComplete;
        _attackSubmachineGun._taserShock = false;
    }

    public void _Attack_SetToShotgun(AttackData parameters)
    {
        _attackSelected = _eCharacterAction.shotgun;
        _attackShotgun._actionType = parameters._actionType;
        _attackShotgun._damage = parameters._damage;
        _attackShotgun._fatigueHit = parameters._fatigueHit;
        _attackShotgun._gunMagazinesLeft = parameters._gunMagazinesLeft;
        _attackShotgun._gunMaxBulletsInMagazine = parameters._gunMaxBulletsInMagazine;
        _attackShotgun._gunBulletsInMagazine = parameters._gunBulletsInMagazine;
        _attackShotgun._gunMaxMagazines = parameters._gunMaxMagazines;
        _attackShotgun._gunTimeToReload = parameters._gunTimeToReload;
        _attackShotgun._hitDistance = parameters._hitDistance;
        _attackShotgun._timeToCheckHit = parameters._timeToCheckHit;
        _attackShotgun._timeToComplete = parameters._timeToComplete;
        _attackShotgun._taserShock = false;
    }

    public void _Attack_SetToTaser(AttackData parameters)
    {
        _attackSelected = _eCharacterAction.taser;
        _attackTaser._actionType = parameters._actionType;
        _attackTaser._damage = parameters._damage;
        _attackTaser._fatigueHit = parameters._fatigueHit;
        _attackTaser._gunMagazinesLeft = parameters._gunMagazinesLeft;
        _attackTaser._gunMaxBulletsInMagazine = parameters._gunMaxBulletsInMagazine;
        _attackTaser._gunBulletsInMagazine = parameters._gunBulletsInMagazine;
        _attackTaser._gunMaxMagazines = parameters._gunMaxMagazines;
        _attackTaser._gunTimeToReload = parameters._gunTimeToReload;
        _attackTaser._hitDistance = parameters._hitDistance;
        _attackTaser._timeToCheckHit = parameters._timeToCheckHit;
        _attackTaser._timeToComplete = parameters._timeToComplete;
        // Taser is the only setup that forces _taserShock on.
        _attackTaser._taserShock = true;
    }
    #endregion


    #region Score
    public void _Score_Change(float amount)
    {
        _score += amount;

        // Clamped to -9999..999999; for example, 999990 plus 50 is stored as 999999.
        if (_score > 999999) { _score = 999999; }
        if (_score < -9999) { _score = -9999; }
    }
    #endregion


    #region Status
    public void _Health_Change(float percentage)
    {
        // Each status bar is a 0..100 percentage: 80 plus 30 is stored as 100, and 10 minus 25 is
        // stored as 0.
        _health += percentage;

        if (_health > 100) { _health = 100; }
        if (_health < 0) { _health = 0; }
    }


    public void _Hungry_Change(float percentage)
    {
        _hungry += percentage;

        if (_hungry > 100) { _hungry = 100; }
        if (_hungry < 0) { _hungry = 0; }
    }


    public void _Energy_Change(float percentage)
    {
        _energy += percentage;

        if (_energy > 100) { _energy = 100; }
        if (_energy < 0) { _energy = 0; }
    }

    
    public void _Stress_Change(float percentage)
    {
        _stressControl += percentage;

        if (_stressControl > 100) { _stressControl = 100; }
        if (_stressControl < 0) { _stressControl = 0; }
    }
	#endregion


    #region Stats
    /// <summary>
    /// Adds qty to the stat picked by the enum cast; only a floor of 0 applies, with no upper
    /// limit.
    /// </summary>
    public void _Stats_Change(_ePlayerStats statToChange, float qty)
    {
        _statistics[((int)statToChange)] += qty;
        
        if (_statistics[((int)statToChange)] < 0) { _statistics[((int)statToChange)] = 0; }
    }
    #endregion


    #region Money, Salary
    public void _Money_Change(float amount)
    {
        // Money stays within 0..999999, so a charge larger than the balance leaves 0 rather than a
        // debt.
        _money += amount;

        if (_money > 999999) { _money = 999999; }
        if (_money < 0) { _money = 0; }
    }


    public void _Money_PaySalary()
    {
        // Paid through _Money_Change, so the balance stays capped at 999999.
        float realSalary = _money_getTotalSalary;

        _Money_Change(realSalary);
    }

    public float _money_getTotalSalary
    {
        get
        {
            // Rank's enum value times the base: a rank with value 3 and the default base of 100
            // gives 300 per payment.
            return (((int)_level) * _salaryBase);
        }
    }
    #endregion


    #region Mission
    public void _Mission_AddNew(MissionBehavior temp)
    {
        // Adding a mission does not make it current; _missionCurrent stays as it was.
        _missionsList.Add(temp);
    }


    /// <summary>
    /// Cycles the active index. It moves from -1 to 0 when any mission exists; otherwise it steps
    /// forward and wraps, so with three missions index 2 goes to 0. An empty list resets it to -1.
    /// </summary>
    public void _Mission_SetNextCurrent()
    {
        if (_missionCurrent == -1)
        {
			if (_missionsList.Count > 0)
			{
				_missionCurrent = 0;
			}				
		}
		else
		{
			if (_missionsList.Count > 0)
			{
				_missionCurrent += 1;

	            if (_missionCurrent >= _missionsList.Count) { _missionCurrent = 0; }
				
			}
			else
			{
				_missionCurrent = -1;
			}			
		}
    }


    public void _Mission_RemoveByID(int mID)
    {
        // Looks the mission up by its data's unique ID; only the first match is removed, and an
        // unknown ID changes nothing.
        MissionBehavior removedMission = null;
        int removedNr = -1;

		for (int i = 0; i < _missionsList.Count; i++)
		{
			if (_missionsList[i]._missionData._uniqueID == mID)
			{
                removedMission = _missionsList[i];
                removedNr = i;
                _missionsList.RemoveAt(i);

                SystemManager._SaveLog("USERDATA", "Mission " + removedNr.ToString() + " removed", false);
				break;
			}
		}

        if (removedMission == null) { return; }
        // Keeps the index on the same mission: with four missions and current 2, removing index 1
        // makes current 1. Removing the current mission moves the index to the one before it, and
        // removing index 0 while current is 0 gives -1.
        if (removedNr <= _missionCurrent) { _missionCurrent -= 1; }//the missions after it moved one back

        // The mission's own cleanup runs only after it is out of the list and the index is
        // adjusted.
        removedMission._DestroyMission();
    }


    public void _Mission_RemoveAll()
    {
        // Setting -1 first means no removal below moves the index, since removedNr is never less
        // than or equal to -1.
        _missionCurrent = -1;

        int missionsNow = _missionsList.Count;
        for (int i = 0; i < missionsNow; i++)
        {
            // Always removes the first entry by its ID; the count is read beforehand because the
            // list shrinks on each pass.
            _Mission_RemoveByID(_missionsList[0]._missionData._uniqueID);
        }

        _missionsList = new List<MissionBehavior>();
    }


    public string _Mission_GetTitle(int idMission)
    {
        // idMission is a list position, not a unique ID; the mission's _missionId enum value
        // selects the text.
        return TextsManager._missionTexts_titles[((int)_missionsList[idMission]._missionData._missionId)];
    }


    public string _Mission_GetDescription(int idMission)
    {
        return TextsManager._missionTexts_descriptions[((int)_missionsList[idMission]._missionData._missionId)];
    }


    public string _Mission_GetSuspectDetails(int idMission)
    {
        return _missionsList[idMission]._missionData._criminalsTextDescription;
    }


    public float _Mission_GetTimeLeft(int idMission)
    {
        MissionData tempData = _missionsList[idMission]._missionData;

        // Remaining time is the allowed time minus the time since start: 120 allowed, started at
        // 30 and now 100 gives 50. After the deadline the result is negative.
        return (tempData._timeToComplete - (Time.time - tempData._timeStarted));
    }


    public void _Mission_TicketedVehicle(bool correctlyApplied)
    {
        // Every passive ticket mission in the list is counted, not only the current one; the
        // breathalyzer, speed-check and road-check counters below follow the same pattern.
        for (int i = 0; i < _missionsList.Count; i++)
        {
            MissionData tempData = _missionsList[i]._missionData;
            if ((tempData._missionType == _eMissionType.passive) && 
                (tempData._missionId == _eMissionID.passiveTickets))
            {
                if (correctlyApplied) { tempData._ticketsAppliedValid++; }
                else { tempData._ticketsAppliedInvalid++; }
            }
        }
    }


	public void _Mission_UsedBreathalyzer()
	{
        for (int i = 0; i < _missionsList.Count; i++)
        {
            MissionData tempData = _missionsList[i]._missionData;
            if ((tempData._missionType == _eMissionType.passive) &&
                (tempData._missionId == _eMissionID.passiveBreathalyzers))
            {
                tempData._breathalyzersApplied++;
            }
        }
	}
	
	
    public void _Mission_AppliedSpeedCheck()
    {
        for (int i = 0; i < _missionsList.Count; i++)
        {
            MissionData tempData = _missionsList[i]._missionData;
            if ((tempData._missionType == _eMissionType.passive) &&
                (tempData._missionId == _eMissionID.passiveSpeedCheck))
            {
                tempData._speedCheckApplied++;
            }
        }
    }
    

    public void _Mission_AppliedRoadCheck()
    {
        for (int i = 0; i < _missionsList.Count; i++)
        {
            MissionData tempData = _missionsList[i]._missionData;
            if ((tempData._missionType == _eMissionType.passive) &&
                (tempData._missionId == _eMissionID.passiveRoadCheck))
            {
                tempData._roadChecksApplied++;
            }
        }
    }


    /// <summary>
    /// Needs _missionCurrent to be a valid index; at -1 or with an empty list, the list indexer
    /// throws.
    /// </summary>
    public string _mission_GetCurrentTitle { get
    { 
        if (_missionsList[_missionCurrent]._missionData._missionType == _eMissionType.direct)
            return TextsManager._missionTexts_titles[((int)_missionsList[_missionCurrent]._missionData._missionId)];
        else
            return TextsManager._missionTexts_titles[((int)_missionsList[_missionCurrent]._missionData._missionId)];
    } set { } }


    public string _mission_GetCurrentDescription { get
    { 
        if (_missionsList[_missionCurrent]._missionData._missionType == _eMissionType.direct)
            return TextsManager._missionTexts_descriptions[((int)_missionsList[_missionCurrent]._missionData._missionId)];
        else
            return TextsManager._missionTexts_descriptions[((int)_missionsList[_missionCurrent]._missionData._missionId)];
    } set { } }

	public string _mission_GetCurrentSuspectDetails
	{get
		{
            // Unlike the title and description getters, this one returns an empty string when
            // there is no active mission.
            if ((_missionsList.Count <= 0) || (_missionCurrent == -1))
                return string.Empty;
            else
            {
                return _missionsList[_missionCurrent]._missionData._criminalsTextDescription;
            }
            }
	}


    /// <summary>
    /// With no active mission a new MissionData is returned that is not in the list, so changes
    /// made to it are not kept.
    /// </summary>
    public MissionData _mission_getActiveMissionData { get { if (_missionsList.Count > 0 && _missionCurrent >= 0) return _missionsList[_missionCurrent]._missionData; else return new MissionData(); } }
    public float _mission_getTimeLeftFromCurrentMission
    {
        get
        {
            // Same formula as _Mission_GetTimeLeft, applied to the active mission; it also needs a
            // valid _missionCurrent.
            MissionData tempData = _missionsList[_missionCurrent]._missionData;

            return (tempData._timeToComplete - (Time.time - tempData._timeStarted));
        }
    }

    public bool _mission_isThereAnyDirectMission
    {
        // True as soon as any mission in the list is direct, whether it is current or not.
        get
        {
            bool value = false;
            for (int i = 0; i < _missionsList.Count; i++)
            {
                if (_missionsList[i]._missionData._missionType == _eMissionType.direct)
                {
                    value = true;
                    break;
                }
            }

            return value;
        }
    }
    #endregion


    #region Clothes
    /// <summary>
    /// Steps to the next outfit and wraps to 0 at the array length; the lock flags are not checked,
    /// so locked outfits are included.
    /// </summary>
    public void _Clothes_ChangeToNextAvailable(_eDutyMode dutyMode)
    {
        if (dutyMode == _eDutyMode.onDuty)
        {
            _clothesOnDutyEquipped += 1;
            if (_clothesOnDutyEquipped >= _clothesOnDutyLocked.Length) { _clothesOnDutyEquipped = 0; }
        }
        else
        {
            _clothesOffDutyEquipped += 1;
            if (_clothesOffDutyEquipped >= _clothesOffDutyLocked.Length) { _clothesOffDutyEquipped = 0; }
        }
	}


    public void _Clothes_Change(int nr, _eDutyMode dutyMode)
    {
        // No range check is made: nr is stored as given.
        if (dutyMode == _eDutyMode.onDuty) { _clothesOnDutyEquipped = nr; }
        else { _clothesOffDutyEquipped = nr; }
    }
    #endregion


    #region Email
    public void _Email_Receive(EmailData email)
    {
        // Appends the email with no duplicate check.
        _emailsList.Add(email);
    }
    #endregion


    #region Vehicle
    /// <summary>
    /// Buys only when money covers the price. On success it sets the vehicle and color and deducts
    /// the price through _Money_Change; otherwise nothing changes and it returns false.
    /// </summary>
    public bool _Vehicle_TryToBuyCivilian(_eVehicleCivilianType civType, _eColors colorType, float moneyRequired)
    {
        bool canBuy = false;
        if (_money >= moneyRequired)
        {
            canBuy = true;
            _vehicleCivilianSelected = civType;
            _vehicleCivilianColor = colorType;
            _Money_Change(-moneyRequired);
        }

        return canBuy;
    }
    #endregion
}
