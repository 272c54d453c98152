/*
 * Handles the player's interact key and the states it leads to. A press first places a carried
 * cone or radar. Otherwise the press looks for a target: a chest-height ray forward, then a sphere
 * around the player. `_Interact_With` runs in check mode to pick the target and in execute mode to
 * start the action. Arrest fields (`_npcArrested`, `_isTransportingSomeone`,
 * `_isHandCuffingSomeone`, `_npcsInsideVehicles`) are shared by the arrest, release and
 * vehicle-seat methods. Bed, wardrobe and computer each set a flag and show the mouse; their Stop
 * methods clear the flag and lock the mouse.
 */
using UnityEngine;

public partial class PlayerController : MonoBehaviour
{
	//##################################
	//####### INTERACT KEY #############
	void _Interact()
	{
		//carrying a cone/radar: put it down in front
		if(_isCarryingSomething){
			// The item is placed `_itemPlaceDistance` ahead of the player with the player's
			// rotation, then the hands are cleared; the return means carrying blocks every other
			// interaction.
			GameManager.Instance._Player_TrafficItems_CreateItemOnGround(transform.position + transform.forward * _itemPlaceDistance, transform.rotation.eulerAngles, _itemCarried);
			_Interact_TrafficItems_CancelItems();
			return;
		}
		
		// The target was already accepted in check mode, so running it again with execute true
		// starts the same case.
		GameObject target = _Interact_GetTarget();
		if(target != null){
			_Interact_With(target, true);
		}
	}
	
	//what the player faces, else what he stands in
	GameObject _Interact_GetTarget()
	{
		RaycastHit hit;
		// A ray hit counts only if the object is usable; hitting a wall or a closed case falls
		// through to the sphere search.
		if(Physics.Raycast(transform.position + Vector3.up * _chestHeight, transform.forward, out hit, _interactDistance) && _Interact_With(hit.transform.gameObject, false)){
			return hit.transform.gameObject;
		}
		
		Collider[] near = Physics.OverlapSphere(transform.position, _interactRadius);
		for(int i = 0; i < near.Length; i++){
			// Colliders under any `PlayerController` are skipped because the sphere is centred on
			// the player. The first usable collider in array order wins, with no sorting by
			// distance.
			if(near[i].GetComponentInParent<PlayerController>() == null && _Interact_With(near[i].gameObject, false)){
				return near[i].gameObject;
			}
		}
		return null;
	}
	
	//true if obj can be used; execute: start its interaction
	bool _Interact_With(GameObject obj, bool execute)
	{
		GameManager gm = GameManager.Instance;
		bool onDuty = gm._dutyMode == _eDutyMode.onDuty;
		
		// The checks run in priority order, and the first match decides. An object with both an
		// `InteractionType` and an `InteractionItem` is only ever treated as its
		// `InteractionType`.
		InteractionType interType = obj.GetComponent<InteractionType>();
		if(interType != null){
			return _Interact_WithType(interType, execute);
		}
		
		InteractionHouse houseObj = obj.GetComponent<InteractionHouse>();
		if(houseObj != null){
			if(execute){ gm._Player_HouseInteraction_Start(houseObj); }
			return true;
		}
		
		//pick the cone/radar back up
		InteractionItem item = obj.GetComponent<InteractionItem>();
		if(item != null){
			if(execute){ gm._Player_TrafficItems_Destroy(item); }
			return true;
		}
		
		VehicleSellInteraction vehicleToSell = obj.GetComponent<VehicleSellInteraction>();
		if(vehicleToSell != null){
			if(execute){ gm._Player_VehicleStore_Start(vehicleToSell); }
			return true;
		}
		
		if(obj.tag == gm._tagEvidence){
			if(execute){
				MissionManager.Instance._Mission_GoodScore_CollectedEvidence();
				// The object is destroyed right after scoring, so the same evidence cannot be
				// counted twice.
				Destroy(obj);
			}
			return true;
		}
		
		if(obj.tag == gm._tagMarker){
			if(execute){ gm._Interact_TouchMapChange(obj); }
			return true;
		}
		
		//pedestrian
		NpcController npc = obj.GetComponent<NpcController>();
		// An npc that is driving, or that is arrested inside a vehicle, falls through to the
		// vehicle checks below. A dead pedestrian returns false at once.
		if(npc != null && !npc._isDriving && !npc._isArrestedInsideVehicle){
			if(npc._isDead){
				return false;
			}
			if(execute){ gm._Player_ChatNpcStart(npc); }
			return true;
		}
		
		//parked car to fine
		VehicleParkedController parked = obj.transform.GetComponentInParent<VehicleParkedController>();
		if(parked != null){
			// Off duty, a parked car is not usable at all; it is not passed on to the checks for
			// other cars.
			if(!onDuty){
				return false;
			}
			if(execute){ gm._Player_TicketVehicleStartChat(parked); }
			return true;
		}
		
		VehicleCarController car = obj.transform.GetComponentInParent<VehicleCarController>();
		if(car == null){
			return false;
		}
		
		//own car: police menu on duty, else get in
		if(car == gm._vehicleInUse){
			if(onDuty && car._vehiclePoliceType != _eVehiclePoliceType.none){
				if(execute){ gm._Player_PoliceVehicleSetForGui(car); }
				return true;
			}
			// Getting into your own car is refused while escorting an arrested npc or carrying an
			// item. On duty, a police car takes the menu branch above first.
			if(_isTransportingSomeone || _isCarryingSomething){
				return false;
			}
			if(execute){ _Vehicle_Enter(car); }
			return true;
		}
		
		//traffic stop: the driver of a car
		if(onDuty && car._aiNpcDriving != null){
			if(execute){ gm._Player_ChatInVehicle_StartChatToNpc(car); }
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Map change, police station, food cart, hospital, bed, wardrobe and computer are always
	/// usable. A door is usable only while closed. Gas station and mechanic need a vehicle in use.
	/// Customizing needs a police vehicle in use. Unknown types return false.
	/// </summary>
	bool _Interact_WithType(InteractionType interType, bool execute)
	{
		GameManager gm = GameManager.Instance;
		_eInteractionType type = interType._interactionType;
		
		if(type == _eInteractionType.mapChange){
			if(execute){ gm._Interact_TouchMapChange(interType.gameObject); }
		}
		else if(type == _eInteractionType.door){
			if(interType._doorOpen){
				return false;
			}
			if(execute){ gm._Player_InteractWithDoor_Start(interType); }
		}
		else if(type == _eInteractionType.policeStation){
			if(execute){ gm._Player_PoliceStationInteract(); }
		}
		else if(type == _eInteractionType.gasStation){
			if(gm._vehicleInUse == null){
				return false;
			}
			if(execute){ gm._Player_RefuelVehicleStartChat(gm._vehicleInUse); }
		}
		else if(type == _eInteractionType.mechanic){
			if(gm._vehicleInUse == null){
				return false;
			}
			if(execute){ gm._Player_FixVehicleStartChat(gm._vehicleInUse); }
		}
		else if(type == _eInteractionType.foodCart){
			if(execute){ gm._Player_FoodCartStartChat(); }
		}
		else if(type == _eInteractionType.hospital){
			if(execute){ gm._Player_HospitalHealStartChat(); }
		}
		else if(type == _eInteractionType.customizeVehicle){
			if(gm._vehicleInUse == null || gm._vehicleInUse._vehiclePoliceType == _eVehiclePoliceType.none){
				return false;
			}
			if(execute){
				// The rank test runs only on execute, so the station is still picked as the
				// target, and a low rank shows a message instead.
				if(gm._getUserData_level >= gm._customizeRequiredRank){
					gm._Player_CustomizeVehicleStart(gm._vehicleInUse);
				}else{
					gm._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.cannotDoThisRightNow);
				}
			}
		}
		else if(type == _eInteractionType.bed){
			if(execute){
				_isUsingBed = true;
				InputsManager.Instance._ShowMouse();
			}
		}
		else if(type == _eInteractionType.wardrobe){
			if(execute){
				_isUsingWardrobe = true;
				InputsManager.Instance._ShowMouse();
			}
		}
		else if(type == _eInteractionType.computer){
			if(execute){ _Interact_UseComputer(); }
		}
		else{
			return false;
		}
		return true;
	}
	
	
	//##################################
	//####### HOME FURNITURE ###########
	public void _Interact_UseComputer()
	{
		_isUsingComputer = true;
		InputsManager.Instance._ShowMouse();
	}
	public void _Interact_StopUsingComputer()
	{
		_isUsingComputer = false;
		InputsManager.Instance._LockMouse();
	}
	//woke up or got up: saved
	public void _Interact_StopUsingBed()
	{
		_isUsingBed = false;
		InputsManager.Instance._LockMouse();
		// Leaving the bed also saves the game.
		GameManager.Instance._Game_SAVE();
	}
	public void _Interact_StopUsingWardrobe()
	{
		_isUsingWardrobe = false;
		InputsManager.Instance._LockMouse();
	}
	
	//sofa nap, tv, shower
	public void _Interact_HouseInteraction_AnimateStart()
	{
		// Reads the house object set on `GameManager`, which must be set before this call. The
		// player is snapped to its position and facing.
		InteractionHouse houseObj = GameManager.Instance._houseInteractingObj;
		transform.position = houseObj.transform.position;
		transform.rotation = houseObj.transform.rotation;
		
		if(houseObj._houseObjType == _eHouseObjs.sofas){
			_charAnimation._Action_MoreActions_TakeANap(true);
		}
		else if(houseObj._houseObjType == _eHouseObjs.tv){
			_charAnimation._Action_MoreActions_WatchTV(true);
		}
		else{
			// House objects other than sofa and tv hide the character;
			// `_Interact_HouseInteraction_AnimateEnd` cancels the action and shows the character
			// again.
			_charGraphics._HideCharacter();
		}
	}
	public void _Interact_HouseInteraction_AnimateEnd()
	{
		_charAnimation._Action_MOREACTIONS_CANCEL();
		_charGraphics._ShowCharacter();
	}
	
	
	//##################################
	//####### CHAT / POLICE ACTIONS ####
	public void _Interact_Chat_TalkSomething()
	{
		_charAnimation._Action_Talking();
	}
	public void _Interact_Chat_FriskNpc()
	{
		_charAnimation._Action_Frisking();
	}
	public void _Interact_Chat_UseBreathalyzer()
	{
		_charAnimation._Action_MoreActions_UsingBreathalyzer();
	}
	public void _Interact_Chat_TalkOnRadio()
	{
		_charAnimation._Action_TalkOnRadio();
	}
	public void _Interact_TicketingVehicle()
	{
		_charAnimation._Action_TicketVehicle();
	}
	public void _Interact_EatHotDog()
	{
		_charAnimation._Action_EatingWithHands();
	}
	public void _Interact_Door_TocToc()
	{
		_charAnimation._Action_MoreActions_TocToc();
	}
	public void _Interact_Door_KickToBreak()
	{
		_charAnimation._Action_KickDoor();
	}
	
	//stop! hands up
	public void _Action_Compliance(NpcController npc)
	{
		_charAnimation._Action_Talking();
		npc._PoliceAction_DecideIfCooperateOrNot(50);
	}
	
	public void _Interact_Arrest(NpcController npc)
	{
		_Weapon_Holster();
		_isHandCuffingSomeone = true;
		_charAnimation._Action_HandCuffSomeone();
		npc._PoliceAction_Arrest();
		
		_npcArrested = npc;
		_isTransportingSomeone = true;
		// After 3 seconds only the handcuffing flag is cleared; the npc stays attached as
		// `_npcArrested` while being transported.
		Invoke("_Interact_Arrest_End", 3);
	}
	void _Interact_Arrest_End()
	{
		_isHandCuffingSomeone = false;
	}
	
	public void _Interact_ReleaseArrested(NpcController npc)
	{
		npc._PoliceAction_ReleaseArrested();
		_Interact_LoseAllLinksToArrested(npc);
	}
	
	//npc is gone (released, jailed, dead, disabled)
	public void _Interact_LoseAllLinksToArrested(NpcController npc)
	{
		// The arrest flags are cleared only if this npc is the one being escorted, so releasing
		// someone else leaves the current escort alone.
		if(_npcArrested == npc){
			_npcArrested = null;
			_isTransportingSomeone = false;
			_isHandCuffingSomeone = false;
		}
		
		// `_vehicleDriving` is the last car entered; `_Vehicle_StopDriving` does not clear it, so
		// the back seats of that car are checked even on foot.
		if(_vehicleDriving == null){
			return;
		}
		if(_vehicleDriving._npcAtBackLeftInVehicle == npc){
			_vehicleDriving._npcAtBackLeftInVehicle = null;
			// Each matching seat lowers the count by one.
			_npcsInsideVehicles--;
		}
		if(_vehicleDriving._npcAtBackRightInVehicle == npc){
			_vehicleDriving._npcAtBackRightInVehicle = null;
			_npcsInsideVehicles--;
		}
	}
	
	
	//##################################
	//####### PHONE ####################
	public void _Interact_MobilePhone_SMSStart()
	{
		_charAnimation._Action_useMobilePhone_SMSStart();
	}
	public void _Interact_MobilePhone_CallStart()
	{
		_charAnimation._Action_useMobilePhone_CallStart();
	}
	public void _Interact_MobilePhone_Cancel()
	{
		_charAnimation._Action_useMobilePhone_Cancel();
	}
	
	
	//##################################
	//####### TRAFFIC ITEMS ############
	public void _Interact_TrafficItems_GetCone()
	{
		_Interact_TrafficItems_Carry(_eTrafficItem.trafficCone);
	}
	public void _Interact_TrafficItems_GetRadar()
	{
		_Interact_TrafficItems_Carry(_eTrafficItem.trafficRadar);
	}
	void _Interact_TrafficItems_Carry(_eTrafficItem item)
	{
		_Weapon_Holster();
		_itemCarried = item;
		_isCarryingSomething = true;
		for(int i = 0; i < _trafficItemsInHands.Length; i++){
			// Only the hand model whose index equals the enum value is enabled, so
			// `_trafficItemsInHands` must be ordered like `_eTrafficItem`.
			_trafficItemsInHands[i].SetActive(i == (int)item);
		}
	}
	public void _Interact_TrafficItems_CancelItems()
	{
		_isCarryingSomething = false;
		for(int i = 0; i < _trafficItemsInHands.Length; i++){
			_trafficItemsInHands[i].SetActive(false);
		}
	}
	
	
	//##################################
	//####### VEHICLE ##################
	public void _Vehicle_Enter(VehicleCarController car)
	{
		if(!_canDrive){
			// When driving is not allowed, a message is shown and no state changes.
			GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.cannotDoThisRightNow);
			return;
		}
		
		_Weapon_Holster();
		_vehicleDriving = car;
		_isDriving = true;
		car._Interact_PlayerDrive();
		// Speed is zeroed before the driver pose so the walk animation does not carry on in the
		// seat.
		_charAnimation._Move_SetFrontSpeed(0);
		_charAnimation._Vehicle_SetDriver(true);
		CameraManager.Instance._SetCam_CarMode();
	}
	
	//called by the car when the player gets out
	public void _Vehicle_StopDriving(bool drawGun)
	{
		_isDriving = false;
		// Depends on `_vehicleDriving` set by `_Vehicle_Enter`; the player reappears at the
		// front-left door ref with the car's rotation.
		transform.position = _vehicleDriving._refPosAtFrontLeftDoor.position;
		transform.rotation = _vehicleDriving.transform.rotation;
		_charAnimation._Vehicle_SetDriver(false);
		CameraManager.Instance._SetCam_PlayerMode();
		
		//same key that got him out must not interact again
		_inputsLockTimer = 0.5f;
		
		// The gun is drawn only if asked for and allowed.
		if(drawGun && _canUseGun){
			_Weapon_Draw(_eCharacterAction.gun);
		}
	}
	
	public void _Vehicle_PutArrestedInVehicle(VehicleCarController car)
	{
		if(_npcArrested == null){
			return;
		}
		
		// Uses seat 0 if back-left is empty, else seat 1 without checking it; the car's call
		// decides, and on failure a message is shown and nothing changes.
		int side = car._npcAtBackLeftInVehicle == null ? 0 : 1;
		if(!car._Interact_PlayerPutArrestedInside(_npcArrested, side)){
			GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.cannotDoThisRightNow);
			return;
		}
		
		// The counter rises only after the car accepted the npc, and the escort is then dropped.
		_npcsInsideVehicles++;
		_npcArrested = null;
		_isTransportingSomeone = false;
	}
	
	//seat: 0 back-left, 1 back-right
	public void _Vehicle_GetArrestedPersonOutOfVehicle(VehicleCarController car, int seat)
	{
		NpcController npc = car._Interact_PlayerGetArrestedFromInside(seat);
		// A null result means the seat was empty, and no state changes.
		if(npc == null){
			return;
		}
		
		_npcsInsideVehicles--;
		_npcArrested = npc;
		_isTransportingSomeone = true;
	}
}
