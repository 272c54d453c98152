/*
 * The on-foot player of a police game, kept as one instance across scene loads. Each frame Update
 * runs down the attack, input-lock and incapacitation timers, then walks, handles weapons and
 * reads the interact keys only while the game is playing and the player is free, focused and has
 * no HUD window open. Weapon state lives in GameManager's user data: drawing a weapon stores its
 * AttackData there, and aiming, reloading and attacking read it back. Hits are found by a raycast
 * from chest height along the facing direction after the attack's delay. Public methods let other
 * managers set duty clothes, playability, tutorial limits and health states.
 */
using UnityEngine;
using System.Collections;

public partial class PlayerController : MonoBehaviour
{
	private static PlayerController instance;
	public static PlayerController Instance{
		get{ return instance; }
	}
	
	//####### references (player prefab)
	public CharacterAnimation _charAnimation;
	public PlayerCharGraphics _charGraphics;
	public PlayerAimObj _aimObj;//optional aim IK
	/// <summary>
	/// The arrested npc walks to this point, behind the player.
	/// </summary>
	public Transform _arrestedFollowPosition;//arrested npc walks here, behind the player
	public Transform _arrestedHandCuffPosition;//npc stands here while being cuffed
	public GameObject[] _trafficItemsInHands;//by _eTrafficItem, shown while carrying
	public AudioObjConfig _audioVoice;
	public AudioClip[] _voices;//by _eVoiceType
	
	//####### tuning
	public float _walkSpeed = 1.6f;
	public float _runSpeed = 4.5f;
	public float _turnSpeed = 150f;
	public float _chestHeight = 1f;
	public float _interactDistance = 2.5f;
	public float _interactRadius = 2f;
	public float _itemPlaceDistance = 1.5f;
	/// <summary>
	/// Seconds before an incapacitated player gets up.
	/// </summary>
	public float _incapacitatedTime = 15f;
	/// <summary>
	/// Seconds between hunger checks, starting one interval after Start.
	/// </summary>
	public float _hungryCheckInterval = 30f;
	public float _hungryWarningLevel = 20f;
	
	//####### state
	public bool _isPlayable;
	public bool _isDriving;
	public bool _isUsingBed;
	public bool _isUsingComputer;
	public bool _isUsingWardrobe;
	public bool _isTransportingSomeone;//escorting the cuffed npc
	public bool _isCarryingSomething;//cone or radar
	public bool _isHandCuffingSomeone;
	public bool _isIncapacitated;
	public bool _isDead;
	public bool _aiming;
	public _eCharacterStance _charStance = _eCharacterStance.stand;
	/// <summary>
	/// All three are set back to true by _CancelTutorialMode.
	/// </summary>
	public bool _canDrive = true;
	public bool _canUseGun = true;
	public bool _canUseMelee = true;
	public NpcController _npcArrested;
	public int _npcsInsideVehicles;
	public VehicleCarController _vehicleDriving;
	
	_eTrafficItem _itemCarried;
	bool _trafficMode;
	float _attackTimer;
	/// <summary>
	/// Counts down each frame; while above zero the player cannot act.
	/// </summary>
	float _inputsLockTimer;
	float _incapacitatedTimer;
	
	//free to walk, use weapons and interact
	public bool _CheckMoveAvailability{
		get{
			// Any one of these states blocks walking, weapons and interaction.
			return _isPlayable && !_isDriving && !_isDead && !_isIncapacitated && !_isHandCuffingSomeone && !_isUsingBed && !_isUsingComputer && !_isUsingWardrobe;
		}
	}
	
	
	//##################################
	void Awake()
	{
		// A copy brought in by a later scene is destroyed so the first player and its state
		// survive.
		if(instance != null){
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	void Start()
	{
		// Every new player starts with no weapon drawn.
		GameManager.Instance._getUserData_Attack_SetToNone();
		
		//new game: carrying the bag, no weapons and no driving until the tutorial ends
		if(GameManager.Instance._isInTutorial){
			_charGraphics._Items_ShowItem(_eItems.handBag);
		}
		
		// The first check runs after one interval, not at once.
		InvokeRepeating("_Status_CheckHunger", _hungryCheckInterval, _hungryCheckInterval);
	}
	
	void Update()
	{
		if(_inputsLockTimer > 0){ _inputsLockTimer -= Time.deltaTime; }
		if(_attackTimer > 0){ _attackTimer -= Time.deltaTime; }
		
		//gets up after a while
		if(_incapacitatedTimer > 0){
			_incapacitatedTimer -= Time.deltaTime;
			// A player who died while down stays down; only the living get up when the timer runs
			// out.
			if(_incapacitatedTimer <= 0 && !_isDead){
				_isIncapacitated = false;
				_charAnimation._SetINCAPACITATED(false);
			}
		}
		
		GameManager gm = GameManager.Instance;
		// All conditions must hold; e.g. an open HUD window alone stops movement, weapons and
		// interaction.
		bool canAct = gm._gameState == _eGameState.playing && _CheckMoveAvailability && !gm._playerIsNotTheFocus && !PlayerHUD.Instance._inGameHudOpen && _inputsLockTimer <= 0;
		
		// The HUD interaction hint is cleared whenever the player cannot act.
		PlayerHUD.Instance._aimingToInteractObj = canAct && _Interact_GetTarget() != null;
		
		if(!canAct){
			// Walking animation stops on foot, and aim is dropped, so nothing keeps moving while
			// input is ignored.
			if(!_isDriving){ _charAnimation._Move_SetFrontSpeed(0); }
			if(_aiming){ _Aim_Set(false); }
			return;
		}
		
		_Handle_Move();
		_Handle_Weapons();
		
		// E is the interact key; X only cancels carried traffic items.
		if(Input.GetKeyDown(KeyCode.E)){
			_Interact();
		}
		if(Input.GetKeyDown(KeyCode.X) && _isCarryingSomething){
			gm._Player_TrafficItems_Cancel();
		}
	}
	
	/// <summary>
	/// Runs after Update so the player follows the seat after the vehicle has moved that frame.
	/// </summary>
	void LateUpdate()
	{
		//sits at the wheel
		if(_isDriving){
			transform.position = _vehicleDriving._drivingPosition.position;
			transform.rotation = _vehicleDriving._drivingPosition.rotation;
		}
	}
	
	//on foot: walking into a map-change trigger or the mission marker
	void OnTriggerEnter(Collider other)
	{
		GameManager gm = GameManager.Instance;
		// Triggers are ignored while driving and outside normal play.
		if(_isDriving || gm._gameState != _eGameState.playing){
			return;
		}
		
		InteractionType interType = other.GetComponent<InteractionType>();
		// The mission marker is recognised by tag, a map change by its interaction type; both go
		// to the same GameManager handler.
		if(other.tag == gm._tagMarker || (interType != null && interType._interactionType == _eInteractionType.mapChange)){
			gm._Interact_TouchMapChange(other.gameObject);
		}
	}
	
	
	//##################################
	//####### MOVEMENT #################
	void _Handle_Move()
	{
		float front = 0;
		if(Input.GetKey(KeyCode.W)){ front += 1; }
		// W and S held together cancel to zero, as do D and A.
		if(Input.GetKey(KeyCode.S)){ front -= 1; }
		float turn = 0;
		if(Input.GetKey(KeyCode.D)){ turn += 1; }
		if(Input.GetKey(KeyCode.A)){ turn -= 1; }
		
		// Running needs Shift, forward movement, no aim and a standing stance.
		bool run = Input.GetKey(KeyCode.LeftShift) && front > 0 && !_aiming && _charStance == _eCharacterStance.stand;
		float speed = run ? _runSpeed : _walkSpeed;
		// Since running needs standing, a crouched player always moves at half the walk speed: 1.6
		// / 2 = 0.8 with the defaults.
		if(_charStance == _eCharacterStance.crouch){ speed = speed / 2; }
		
		//no root motion here: the walk moves the transform
		transform.position = transform.position + transform.forward * (front * speed * Time.deltaTime);
		transform.Rotate(new Vector3(0, turn * _turnSpeed * Time.deltaTime, 0), Space.World);
		// The animation gets 2 when running forward, 1 walking, -1 walking back.
		_charAnimation._Move_SetFrontSpeed(run ? front * 2 : front);
		
		if(Input.GetKeyDown(KeyCode.C)){
			_charStance = _charStance == _eCharacterStance.stand ? _eCharacterStance.crouch : _eCharacterStance.stand;
			_charAnimation._Move_SetCrouch(_charStance == _eCharacterStance.crouch);
		}
		if(Input.GetKeyDown(KeyCode.Space)){
			_charAnimation._Move_SetJump();
		}
	}
	
	
	//##################################
	//####### WEAPONS ##################
	void _Handle_Weapons()
	{
		// Carrying a cone or radar blocks every weapon key and aiming.
		if(_isCarryingSomething){
			return;
		}
		
		GameManager gm = GameManager.Instance;
		if(Input.GetKeyDown(KeyCode.Alpha1) && _canUseMelee){ _Weapon_Toggle(_eCharacterAction.melee); }
		if(Input.GetKeyDown(KeyCode.Alpha2) && _canUseGun){ _Weapon_Toggle(_eCharacterAction.gun); }
		
		//police only: traffic mode, submachine gun, taser (3 = phone/radio, InputsManager._dispatchMode)
		if(gm._dutyMode == _eDutyMode.onDuty)
		{
			if(Input.GetKeyDown(KeyCode.Alpha4)){ _TrafficMode_Toggle(); }
			if(Input.GetKeyDown(KeyCode.Alpha5) && _canUseGun){ _Weapon_Toggle(_eCharacterAction.subMachineGun); }
			if(Input.GetKeyDown(KeyCode.Alpha6) && _canUseGun){ _Weapon_Toggle(_eCharacterAction.taser); }
		}
		
		_eCharacterAction selected = gm._getUserData_attackSelected;
		// Right mouse aims only with a ranged weapon selected; aim changes only when the wanted
		// state differs.
		bool aim = Input.GetKey(KeyCode.Mouse1) && (selected == _eCharacterAction.gun || selected == _eCharacterAction.subMachineGun || selected == _eCharacterAction.taser);
		if(aim != _aiming){
			_Aim_Set(aim);
		}
		
		// During an attack or reload, or with nothing drawn, neither reload nor attack is read.
		if(_attackTimer > 0 || selected == _eCharacterAction.noAction){
			return;
		}
		
		// Reload wins over attack if both are pressed on the same frame; melee has no reload.
		if(Input.GetKeyDown(KeyCode.R) && selected != _eCharacterAction.melee){
			_Weapon_Reload(selected);
		}
		else if(Input.GetKeyDown(KeyCode.Mouse0) || Input.GetKeyDown(KeyCode.F)){
			_Attack(selected);
		}
	}
	
	void _Weapon_Toggle(_eCharacterAction weapon)
	{
		// Pressing the key of the drawn weapon holsters it.
		if(GameManager.Instance._getUserData_attackSelected == weapon){
			_Weapon_Holster();
		}else{
			_Weapon_Draw(weapon);
		}
	}
	
	void _Weapon_Draw(_eCharacterAction weapon)
	{
		GameManager gm = GameManager.Instance;
		// Drawing any weapon leaves traffic mode.
		_trafficMode = false;
		_charAnimation._Action_TrafficSet(0, true);
		
		if(weapon == _eCharacterAction.melee){
			gm._getUserData_Attack_SetToMelee(gm._weaponDataMelee);
			_charAnimation._Action_DrawMelee();
		}
		else if(weapon == _eCharacterAction.gun){
			gm._getUserData_Attack_SetToGun(_Weapon_Loadout(gm._getUserData_Attack_GetGun, gm._weaponDataGun, weapon));
			_charAnimation._Action_DrawGun();
		}
		else if(weapon == _eCharacterAction.subMachineGun){
			gm._getUserData_Attack_SetToSubmachineGun(_Weapon_Loadout(gm._getUserData_Attack_GetSubmachinegun, gm._weaponDataSubmachine, weapon));
			_charAnimation._Action_DrawSubmachineGun();
		}
		else if(weapon == _eCharacterAction.taser){
			gm._getUserData_Attack_SetToTaser(_Weapon_Loadout(gm._getUserData_Attack_GetTaser, gm._weaponDataTaser, weapon));
			_charAnimation._Action_DrawTaser();
		}
	}
	
	//the issued weapon the first time, afterwards the player's own (keeps the ammo)
	AttackData _Weapon_Loadout(AttackData own, AttackData issued, _eCharacterAction weapon)
	{
		// The player's stored data is reused only when its action type matches the weapon, e.g. a
		// stored gun keeps its magazine; anything else falls back to the issued data.
		if(own._actionType == weapon){
			return own;
		}
		return issued;
	}
	
	void _Weapon_Holster()
	{
		GameManager.Instance._getUserData_Attack_SetToNone();
		_charAnimation._Action_CancelModes();
		_trafficMode = false;
		if(_aiming){
			_Aim_Set(false);
		}
	}
	
	void _TrafficMode_Toggle()
	{
		// Read before holstering, because _Weapon_Holster clears _trafficMode; without this the
		// mode could never be switched off.
		bool on = !_trafficMode;
		_Weapon_Holster();
		if(on){
			_trafficMode = true;
			_charAnimation._Action_TrafficSet(1, true);
		}
	}
	
	AttackData _Weapon_GetData(_eCharacterAction weapon)
	{
		GameManager gm = GameManager.Instance;
		if(weapon == _eCharacterAction.melee){ return gm._getUserData_Attack_GetMelee; }
		if(weapon == _eCharacterAction.gun){ return gm._getUserData_Attack_GetGun; }
		if(weapon == _eCharacterAction.subMachineGun){ return gm._getUserData_Attack_GetSubmachinegun; }
		// Any other value, noAction included, gets the taser data.
		return gm._getUserData_Attack_GetTaser;
	}
	
	GunAnimation _Weapon_GetGunScript(_eCharacterAction weapon)
	{
		if(weapon == _eCharacterAction.gun && _charAnimation._gunObj != null){ return _charAnimation._gunObj.GetComponent<GunAnimation>(); }
		if(weapon == _eCharacterAction.subMachineGun && _charAnimation._submachineGun != null){ return _charAnimation._submachineGun.GetComponent<GunAnimation>(); }
		// Melee, taser or a missing gun object give null, and callers then skip the gun animation.
		return null;
	}
	
	void _Aim_Set(bool aim)
	{
		_aiming = aim;
		_charAnimation._Weapon_All_AimMode(aim);
		if(_aimObj != null){
			if(aim){ _aimObj._EnableAimIK(); } else { _aimObj._DisableAimIK(); }
		}
		
		//pointing a gun at an innocent
		_eCharacterAction selected = GameManager.Instance._getUserData_attackSelected;
		// Lowering a weapon or aiming the taser never draws the penalty.
		if(!aim || selected == _eCharacterAction.taser){
			return;
		}
		RaycastHit hit;
		// Checked once when aiming starts, not while aim is held, up to the weapon's hit distance.
		if(Physics.Raycast(transform.position + Vector3.up * _chestHeight, transform.forward, out hit, _Weapon_GetData(selected)._hitDistance)){
			NpcController npc = hit.transform.GetComponent<NpcController>();
			if(npc != null && _Npc_IsInnocent(npc)){
				MissionManager.Instance._Mission_Penaulty_GunAimToInocent();
			}
		}
	}
	
	void _Weapon_Reload(_eCharacterAction weapon)
	{
		GameManager gm = GameManager.Instance;
		bool reloaded;
		float time;
		if(weapon == _eCharacterAction.gun){ reloaded = gm._getUserData_Attack_ReloadGun; time = gm._getUserData_Attack_TimeToReloadGun; }
		else if(weapon == _eCharacterAction.subMachineGun){ reloaded = gm._getUserData_Attack_ReloadSubmachineGun; time = gm._getUserData_Attack_TimeToReloadSubmachineGun; }
		else { reloaded = gm._getUserData_Attack_ReloadTaser; time = gm._getUserData_Attack_TimeToReloadTaser; }
		
		// When GameManager reports no reload, nothing plays and no timer is set.
		if(!reloaded){
			return;
		}
		_charAnimation._Weapon_All_Reload();
		GunAnimation gunScript = _Weapon_GetGunScript(weapon);
		if(gunScript != null){ gunScript._Reload(); }
		// Blocks further attacks and reloads for the reload time.
		_attackTimer = time;
	}
	
	void _Attack(_eCharacterAction weapon)
	{
		AttackData attackData = _Weapon_GetData(weapon);
		
		if(weapon != _eCharacterAction.melee)
		{
			// An empty magazine plays the empty sound and ends the attack without setting the
			// attack timer.
			if(attackData._gunBulletsInMagazine <= 0){
				GunAnimation gunScript = _Weapon_GetGunScript(weapon);
				if(gunScript != null){ gunScript._Empty(); }
				return;
			}
			attackData._gunBulletsInMagazine--;
			// Counts one shot per trigger pull, taser included.
			GameManager.Instance._Stats_SetShotsFired(1);
		}
		
		_charAnimation._Action_Attack(weapon);
		// Blocks further attacks until this attack's time to complete has passed.
		_attackTimer = attackData._timeToComplete;
		StartCoroutine(_Attack_CheckHit(attackData, weapon));
	}
	
	IEnumerator _Attack_CheckHit(AttackData attackData, _eCharacterAction weapon)
	{
		// The hit is judged after the attack's delay, from where the player stands and faces then.
		yield return new WaitForSeconds(attackData._timeToCheckHit);
		
		RaycastHit hit;
		if(!Physics.Raycast(transform.position + Vector3.up * _chestHeight, transform.forward, out hit, attackData._hitDistance)){
			yield break;
		}
		
		NpcController npc = hit.transform.GetComponent<NpcController>();
		if(npc != null)
		{
			if(weapon != _eCharacterAction.melee){
				GameManager.Instance._Effects_CreateHit(hit.point, _eHitType.flesh);
			}
			// Guns draw the wrong-shot penalty, melee and taser the abuse penalty; hitting a dead
			// innocent draws none.
			if(_Npc_IsInnocent(npc) && !npc._isDead){
				if(weapon == _eCharacterAction.gun || weapon == _eCharacterAction.subMachineGun){
					MissionManager.Instance._Mission_Penaulty_WrongShot();
				}else{
					MissionManager.Instance._Mission_Penaulty_PoliceAbuse();
				}
			}
			// Damage applies to every npc hit, with a flag set only for the taser.
			npc._Damage_Change(attackData._damage, weapon == _eCharacterAction.taser);
		}
		else if(weapon != _eCharacterAction.melee)
		{
			// Surfaces without HitType show no effect; melee never shows one.
			HitType hitType = hit.transform.GetComponent<HitType>();
			if(hitType != null){
				GameManager.Instance._Effects_CreateHit(hit.point, hitType._hitType);
			}
		}
	}
	
	bool _Npc_IsInnocent(NpcController npc)
	{
		// An npc is innocent only if none of these marks it as a criminal or hostile.
		return !npc._missionCriminal && !npc._isCaughtWithIllegalThings && !npc._criminal_triedToRunAway && npc._npcAction != _eNpcAction.willShoot && npc._npcAction != _eNpcAction.willNotCooperate;
	}
	
	
	//##################################
	//####### CONDITION ################
	public void _Condition_SetIsPlayable(bool playable, bool resetCamToFps)
	{
		_isPlayable = playable;
		
		// Turning play off stops walking and drops aim at once.
		if(!playable){
			_charAnimation._Move_SetFrontSpeed(0);
			if(_aiming){ _Aim_Set(false); }
			return;
		}
		
		//back to the player after sleeping, changing duty, a new scene...
		if(resetCamToFps){
			if(_isUsingBed){ _Interact_StopUsingBed(); }
			_isUsingWardrobe = false;
			_isUsingComputer = false;
		}
	}
	
	public void _DutyMode_SetPolice()
	{
		_Weapon_Holster();
		_charGraphics._Graphics_BodySetOfficer();
	}
	
	public void _DutyMode_SetCivilian()
	{
		// Going off duty also drops any carried traffic item.
		_Weapon_Holster();
		_Interact_TrafficItems_CancelItems();
		_charGraphics._Graphics_BodySetCivilian();
	}
	
	public void _DutyMode_UpdateClothesOnly(_eDutyMode mode)
	{
		if(mode == _eDutyMode.onDuty){
			_charGraphics._Graphics_BodySetOfficer();
		}else{
			_charGraphics._Graphics_BodySetCivilian();
		}
	}
	
	public void _CancelTutorialMode()
	{
		// Hides the tutorial items and lifts the limits on guns, melee and driving.
		_charGraphics._Items_HideAll();
		_canUseGun = true;
		_canUseMelee = true;
		_canDrive = true;
	}
	
	public void _DamageReceived_TookHit()
	{
		_charAnimation._Action_TookHit();
	}
	
	public void _SetINCAPACITATED()
	{
		_isIncapacitated = true;
		// Update counts this down and lets the player get up at zero unless dead.
		_incapacitatedTimer = _incapacitatedTime;
		_Weapon_Holster();
		_charAnimation._SetINCAPACITATED(true);
	}
	
	public void _SetDEAD()
	{
		_isDead = true;
		_Weapon_Holster();
		_Interact_TrafficItems_CancelItems();
		// Random.Range with ints excludes the upper bound, so the last argument is 0 to 5.
		_charAnimation._SetDEAD(true, _isIncapacitated, Random.Range(0, 6));
	}
	
	public void _SetREVIVED()
	{
		// Clears both states and the timer, so Update will not change them again.
		_isDead = false;
		_isIncapacitated = false;
		_incapacitatedTimer = 0;
		_charAnimation._ResetAnimations();
	}
	
	void _Status_CheckHunger()
	{
		// Hunger damage only applies during normal play and below the warning level.
		if(GameManager.Instance._gameState == _eGameState.playing && GameManager.Instance._getUserData_hungry < _hungryWarningLevel){
			GameManager.Instance._Player_HealthDamage_Hunger();
		}
	}
	
	public void _Audio_Voice(_eVoiceType voice)
	{
		// The voice value indexes _voices directly, so the array must follow the order of
		// _eVoiceType.
		_audioVoice._audioClip = _voices[(int)voice];
		_audioVoice._Play();
	}
}
