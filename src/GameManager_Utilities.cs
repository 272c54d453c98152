using UnityEngine;
using System.Collections.Generic;

public partial class GameManager : MonoBehaviour 
{
	//##################################
	//######### INTERFACE #############


	/// <summary>
	/// return true if has enough money for refuel
	/// </summary>
	public bool _canRefuelVehicle{
		get
		{
			// Affordability checks use <=, so an exact balance is enough.
			if(_getRefuelingCosts <= _userData._money){
				return true;
			}
			return false;
		}
	}
	public float _getRefuelingCosts{
		get{
			if(_vehicleRefuel == null){
				return 0;
			}
			// No vehicle selected means zero cost. With the default _fuelCost, fuel 40 costs (100
			// - 40) times 0.3, which is 18.
			return (100 - _vehicleRefuel._fuel) * _fuelCost;
		}
	}
	
	/// <summary>
	/// return true if has enough money for fixing vehicle
	/// </summary>
	public bool _canFixVehicle{
		get
		{
			if(_getFixVehicleCosts <= _userData._money){
				return true;
			}
			return false;
		}
	}
	public float _getFixVehicleCosts{
		get{
			if(_vehicleToFix == null){
				return 0;
			}
			// Cost scales with 100 - _damage, so with the default 10.5 a _damage of 80 costs 210.
			return (100 - _vehicleToFix._damage) * _fixVehicleCosts;
		}
	}
	
	
	/// <summary>
	/// return true if has enough money for food
	/// </summary>
	public bool _canBuyFastFood{
		get
		{
			if(_getFoodCosts <= _userData._money){
				return true;
			}
			return false;
		}
	}
	public float _getFoodCosts{
		get{			
			return _foodCost;
		}
	}
	
	/// <summary>
	/// return true if has enough money for hospital healing
	/// </summary>
	public bool _canHealAtHospital{
		get
		{
			if(_getHospitalHealCosts <= _userData._money){
				return true;
			}
			return false;
		}
	}
	public float _getHospitalHealCosts{
		get{			
			return _hospitalHealCost;
		}
	}
	
	/// <summary>
	/// return true if has enough money for taxi
	/// </summary>
	public bool _canPayForTaxi{
		get
		{
			if(_getTaxiCosts <= _userData._money){
				return true;
			}
			return false;
		}
	}
	public float _getTaxiCosts{
		get{			
			// Uses the absolute value, so the sign of _taxiBaseCost does not matter: -20 costs 20.
			return Mathf.Abs(_taxiBaseCost);
		}
	}
	
	//return TRUE if is player chatting with some NPC
	public bool _isPlayerChatting
	{
		get{
			if(_playerIsChattingWithNpc)
				return true;	
		
			return false;
		}
	}
	
	//return TRUE if is refueling
	public bool _isPlayerRefuelingVehicle
	{
		get{
			if(_playerIsRefuelingVehicle)
				return true;	
		
			return false;
		}
	}
	
	//return TRUE if is fixing
	public bool _isPlayerFixingVehicle
	{
		get{
			if(_playerIsFixingVehicle)
				return true;	
		
			return false;
		}
	}
	
	//return TRUE if is interact fining vehicle
	public bool _isPlayerFiningVehicle
	{
		get{
			if(_playerIsCheckingParkedVehicles)
				return true;	
		
			return false;
		}
	}
	
	//return TRUE if is buying food from cart
	public bool _isPlayerBuyingFoodFromCart
	{
		get{
			if(_playerIsCheckingFoodCart)
				return true;	
		
			return false;
		}
	}
	
	//return TRUE is player is healing in hospital
	public bool _isPlayerAtHospital
	{
		get{
			if(_playerIsAtHospital)
				return true;		
		
			return false;
		}
	}
	
	//return TRUE if is DEAD
	public bool _isPlayerDead
	{
		get{
			// Zero health counts as dead, as does any negative value.
			if(_userData._health <= 0)
				return true;
		
			return false;
		}
	}
	
	// return dayTime
	public _eDayTime _gameDayTime
	{
		get{
			return _userData._dayTime;
		}
	}
	
	
	// return TRUE if is dark outside (evening and night)
	public bool _isItDark
	{
		get{
			bool temp = false;
			// Dark spans evening through lateNight, which is hours 18 to 6.
			if(_gameDayTime == _eDayTime.evening || _gameDayTime == _eDayTime.night || _gameDayTime == _eDayTime.midNight || _gameDayTime == _eDayTime.lateNight){
				temp = true;
			}
			return temp;
		}
	}
	
	
	// return day in string
	public string _getCalendarFormated
	{
		get{
			string dia = _userData._calendar._currentDay.ToString();
			string mes = _userData._calendar._currentMonth.ToString();
			
			// Pads day and month to two digits, so day 5 of month 3 prints as 05/03 before the
			// year.
			if(_userData._calendar._currentDay < 10){
				dia = "0" + _userData._calendar._currentDay.ToString();
			}
			
			if(_userData._calendar._currentMonth < 10){
				mes = "0" + _userData._calendar._currentMonth.ToString();
			}
			
			return (dia + "/" + mes + "/" + _userData._calendar._currentYear.ToString());
		}
	}
	
	// return hour in string
	public string _getGameHourFormated
	{
		get{
			//dirty hour parser :D
			string tempHour = string.Empty;
			
			// Invariant culture keeps '.' as the separator in every locale. Only the first two
			// decimals count, as hundredths of an hour: 13.5 gives "50", which becomes 30 minutes
			// and shows 13:30; 13.25 shows 13:15; a whole 13 shows 13:00.
			string[] parserForHour = _userData._calendar._currentHour.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.');
			
			if(parserForHour.Length > 1)
			{
				tempHour = parserForHour[0] + ":";
				
				string parsed1 = "00";
				
				if(parserForHour[1].Length >= 2){
					parsed1 = parserForHour[1].Substring(0, 2);
				}else{
					parsed1 = parserForHour[1] + "0";
				}				
				
				// Hundredths times 0.6 gives minutes, so 99 gives 59.4, shown as 59.
				float tempMin = float.Parse(parsed1) * .6f;
				tempHour += tempMin.ToString("00");
			}
			else
			{
				tempHour = parserForHour[0] + ":00";
			}
			
			
			
			
			
			return tempHour;
		}
	}
	public float _getGameHourAsFloat
	{
		get{
			return _userData._calendar._currentHour;
		}
	}
	
	
	// return weather as integer
	public int _getGameWeather
	{
		get{
			// Integer value of _eDayWeather, so its meaning follows the enum's declaration order.
			return ((int)_weatherCurrent);
		}
	}	
	
	/// <summary>
	/// SAFE INTERFACES FOR GET USER DATA
	/// </summary>
	/// <returns>The user data_name.</returns>
	public string _getUserData_name {
		get{
			return _userData._name;
		}
		// Setters on these wrappers only log and drop the value; writes must go to the profile
		// itself.
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}	
	public float _getUserData_money {
		get{
			return _userData._money;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public float _getUserData_score {
		get{
			return _userData._score;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public _eGender _getUserData_gender {
		get{
			return _userData._gender;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public float _getUserData_energy {
		get{
			return _userData._energy;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public float _getUserData_health {
		get{
			return _userData._health;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public float _getUserData_hungry {
		get{
			return _userData._hungry;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public float _getUserData_stressControl {
		get{
			return _userData._stressControl;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public float _getUserData_stats(int id){
		// id must be a valid index into _statistics.
		return _userData._statistics[id];
	}
	
	public _CalendarInGame _getUserData_calendar {
		get{
			return _userData._calendar;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public _eCharacterAction _getUserData_attackSelected {
		get{
			return _userData._attackSelected;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public int _getUserData_clothesOnDutyEquipped {
		get{
			return _userData._clothesOnDutyEquipped;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public int _getUserData_clothesOffDutyEquipped {
		get{
			return _userData._clothesOffDutyEquipped;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public bool[] _getUserData_clothesOffDutyLocked {
		get{
			// Returns the stored array itself, so element writes reach the profile even though the
			// setter refuses assignment.
			return _userData._clothesOffDutyLocked;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public bool[] _getUserData_clothesOnDutyLocked {
		get{
			return _userData._clothesOnDutyLocked;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	
	public List<EmailData> _getUserData_emailsList{
		get{
			// Returns the stored list, so adds and removes change the profile despite the setter.
			return _userData._emailsList;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	
	public _ePlayerRanks _getUserData_level{
		get{
			return _userData._level;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public _eSpawnPlayerPlace _getUserData_currentSpawnPlayerPlace{
		get{
			return _userData._currentSpawnPlayerPlace;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	//##################################
	//--- user furnitures
	public int _getUserData_houseObjSaved (int nr) {
		// nr must be a valid index into _houseObjsSaved; the setter below writes the same slot.
		return _userData._houseObjsSaved [nr];
	}
	public void _setUserData_houseObjSaved (int nr, int typeChoosen) {
		 _userData._houseObjsSaved[nr] = typeChoosen;
	}
	
	
	//##################################
	//--- attack
	public void _getUserData_Attack_SetToNone(){
		_userData._Attack_SetToNone();
	}
	public void _getUserData_Attack_SetToMelee(AttackData parameters){
		_userData._Attack_SetToMelee(parameters);
	}
	public void _getUserData_Attack_SetToGun(AttackData parameters){
		_userData._Attack_SetToGun(parameters);
	}
	public void _getUserData_Attack_SetToSubmachineGun(AttackData parameters){
		_userData._Attack_SetToSubmachineGun(parameters);
	}
	public void _getUserData_Attack_SetToShotgun(AttackData parameters){
		_userData._Attack_SetToShotgun(parameters);
	}
	public void _getUserData_Attack_SetToTaser(AttackData parameters){
		_userData._Attack_SetToTaser(parameters);
	}
	
	
	
	public bool _getUserData_Attack_ReloadGun {
		get{
			// Every read calls _ReloadGun again; no value is cached.
			return _userData._attackGun._ReloadGun();
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public bool _getUserData_Attack_ReloadSubmachineGun {
		get{
			return _userData._attackSubmachineGun._ReloadGun();
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public bool _getUserData_Attack_ReloadTaser {
		get{
			return _userData._attackTaser._ReloadGun();
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public float _getUserData_Attack_TimeToReloadGun {
		get{
			return _userData._attackGun._gunTimeToReload;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public float _getUserData_Attack_TimeToReloadSubmachineGun {
		get{
			return _userData._attackSubmachineGun._gunTimeToReload;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public float _getUserData_Attack_TimeToReloadTaser {
		get{
			return _userData._attackTaser._gunTimeToReload;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	
	public AttackData _getUserData_Attack_GetMelee {
		get{
			return _userData._attackMelee;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public AttackData _getUserData_Attack_GetGun {
		get{
			return _userData._attackGun;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public AttackData _getUserData_Attack_GetSubmachinegun {
		get{
			return _userData._attackSubmachineGun;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public AttackData _getUserData_Attack_GetShotgun {
		get{
			return _userData._attackShotgun;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public AttackData _getUserData_Attack_GetTaser {
		get{
			return _userData._attackTaser;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	//##################################
	//---- vehicle customize    
	public _eColors _getUserData_Vehicle_CivilianColor {
		get{
			return _userData._vehicleCivilianColor;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public int _getUserData_Vehicle_policeWheelId {
		get{
			return _userData._vehiclePoliceWheels;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public int _getUserData_Vehicle_policeLightbarsType {
		get{
			return _userData._vehiclePoliceLightbarsType;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public int _getUserData_Vehicle_policeTextureColor {
		get{
			return _userData._vehiclePoliceColor;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public int _getUserData_Vehicle_policeMainLightsColor {
		get{
			return _userData._vehiclePoliceLightbarsColor1;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public int _getUserData_Vehicle_policeSecondaryLightsColor {
		get{
			return _userData._vehiclePoliceLightbarsColor2;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	//##################################
	//---- missions
	public List<MissionBehavior> _Mission_GetList{
		get{			
			// Returns the profile's own list, not a copy.
			return _userData._missionsList;		
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public int _Mission_GetCurrent{
		get{
			
			return _userData._missionCurrent;			
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public float _Mission_GetTimeLeft(int idMission){
		return _userData._Mission_GetTimeLeft(idMission);
		
	}
	public float _Mission_GetTimeLeftFromCurrentMission{
		get{
			return _userData._mission_getTimeLeftFromCurrentMission;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public void _Mission_SetNextCurrent(){
		_userData._Mission_SetNextCurrent();
	}
	
	public string _Mission_GetSuspectDetails{
		get{
			return _userData._mission_GetCurrentSuspectDetails;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public void _Mission_RemoveByID(int id){
		_userData._Mission_RemoveByID(id);
	}
	
	public bool _Mission_IsThereDirectMission{
		get{
			return _userData._mission_isThereAnyDirectMission;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public MissionData _Mission_GetActive{
		get{
			return _userData._mission_getActiveMissionData;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public void _Mission_RemoveAll(){
		_userData._Mission_RemoveAll();
	}
	
	public void _Mission_AddNew(MissionBehavior temp){
		_userData._Mission_AddNew(temp);
	}
	
	public void _Mission_TicketedVehicle(bool correctlyApplied){
		_userData._Mission_TicketedVehicle(correctlyApplied);	
	}
	
	public void _Mission_UsedBreathalyzer(){
		_userData._Mission_UsedBreathalyzer();
	}
	
	public void _Mission_AppliedSpeedCheck(){
		_userData._Mission_AppliedSpeedCheck();
	}
	
	public void _Mission_AppliedRoadCheck(){
		_userData._Mission_AppliedRoadCheck();
	}
	
	public string _Mission_GetCurrentTitle{
		get{
			return _userData._mission_GetCurrentTitle;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	public string _Mission_GetCurrentDescription{
		get{
			return _userData._mission_GetCurrentDescription;
		}
		set{
			// do not allow to set userData from here
			Debug.Log("SETANDO VALOR INDEVIDO");
		}
	}
	
	public string _Mission_GetTitle(int idMission){
		return _userData._Mission_GetTitle(idMission);
	}
	public string _Mission_GetDescription(int idMission){
		return _userData._Mission_GetDescription(idMission);
	}
}
