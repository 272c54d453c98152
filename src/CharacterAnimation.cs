/*
 * Drives a character's Animator from gameplay code by setting named bool, integer and float
 * parameters. It also moves up to four weapon objects between holster and hand mount transforms
 * and turns their renderers on or off. Most one-shot actions raise a flag and schedule a matching
 * cancel method through Invoke by name, so the flag stays up for a fixed delay of 0.1 to 2
 * seconds. Awake runs _FirstReset to set speed and layer weights and to cache weapon renderers and
 * GunAnimation scripts, while _ResetAnimations returns every state to idle. A rain bonus set by
 * the umbrella method is added to every later forward speed.
 */
using UnityEngine;

public class CharacterAnimation : MonoBehaviour
{
	/// <summary>
	/// Must be assigned in the inspector before Awake, since _FirstReset writes its speed and
	/// nearly every method below uses it without a null check.
	/// </summary>
	public Animator _anim;
	
	public float _animSpeed = 1f;
	/// <summary>
	/// When true, holstered weapons are hidden; when false they stay visible except in story mode.
	/// </summary>
	public bool _hideRenderWhenHolster = true;
	
	public Transform _gunHolsterPosition;
	public Transform _gunDrawPosition;
	public Transform _shotGunHolsterPosition;
	public Transform _shotGunDrawPosition;
	public Transform _submachineGunDrawPosition;
	public Transform _taserHolsterPosition;
	public Transform _taserDrawPosition;

	public Transform _gunObj;
	public Transform _shotgunGun;
	public Transform _submachineGun;
	public Transform _taserGun;
	/// <summary>
	/// Renderer caches filled by _FirstReset or, on first use, by the matching RenderOn and
	/// RenderOff methods. Once filled they are not refreshed, so renderers added under a weapon
	/// later are not toggled. The taser cache is filled only on first use.
	/// </summary>
	Renderer[] _gunRenderers;
	Renderer[] _shotGunRenders;
	Renderer[] _subMachineGunRenders;
	Renderer[] _taserRenders;

	/// <summary>
	/// Used by _Action_Attack to play the weapon's own shot; the taser has no such script here.
	/// </summary>
	GunAnimation _gunScript;
	GunAnimation _shotGunScript;
	GunAnimation _submachineGunScript;
	
	public AudioFootSteps _audioFootSteps;
	/// <summary>
	/// Passed to AudioFootSteps._Play on each footstep sound.
	/// </summary>
	public _eHitType _footStepType;
	
	
	
	
	void Awake()
	{
		_FirstReset();	
	}

	
	/// <summary>
	/// Added to the forward speed parameter while the character is in rain without an umbrella.
	/// </summary>
	public float _extraSpeedInRain = 1.2f;
	/// <summary>
	/// Either 0 or _extraSpeedInRain, and only _RandomAction_UseUmbrella changes it.
	/// </summary>
	float _extraMoveCauseOfRain;

	/// <summary>
	/// Public so it can run again after Awake; on a second call the null checks keep the renderer
	/// arrays already cached, but the GunAnimation scripts are fetched again.
	/// </summary>
	public void _FirstReset()
	{
		_anim.speed = _animSpeed;
		_SetLayers();
		
		if( _gunObj != null && _gunRenderers == null )
		{ _gunRenderers = _gunObj.GetComponentsInChildren<Renderer>(); }
		
		if( _shotgunGun != null && _shotGunRenders == null )
		{ _shotGunRenders = _shotgunGun.GetComponentsInChildren<Renderer>(); }
		
		if( _submachineGun != null && _subMachineGunRenders == null )
		{ _subMachineGunRenders = _submachineGun.GetComponentsInChildren<Renderer>(); }


		if( _gunObj != null )
		{ _gunScript = _gunObj.GetComponent<GunAnimation>(); }

		if( _shotgunGun != null )
		{ _shotGunScript = _shotgunGun.GetComponent<GunAnimation>(); }

		if( _submachineGun != null )
		{ _submachineGunScript = _submachineGun.GetComponent<GunAnimation>(); }
	}

	/// <summary>
	/// Called again by the surrender, phone, vehicle, death and random-action methods so the
	/// weights are restored before those parameters change.
	/// </summary>
	public void _SetLayers()
	{
		_anim.SetLayerWeight( 0, 0 );
		_anim.SetLayerWeight( 1, 1 );
		_anim.SetLayerWeight( 2, 2 );
		_anim.SetLayerWeight( 3, 3 );
		_anim.SetLayerWeight( 4, 4 );
		_anim.SetLayerWeight( 5, 5 );
		_anim.SetLayerWeight( 6, 6 );
		_anim.SetLayerWeight( 7, 7 );
		_anim.SetLayerWeight( 8, 8 );
		_anim.SetLayerWeight( 9, 9 );
	}

	/// <summary>
	/// Returns the character to idle through the same setters and cancel methods the timed actions
	/// use. _SetDEAD must run before _SetINCAPACITATED, because it clears _isIncapacitated, which
	/// the later call then sets to resetIncapacitatedTo. Invokes already pending are not cancelled,
	/// and _Action_CancelModes schedules the weapon holsters half a second later.
	/// </summary>
	public void _ResetAnimations( bool resetIncapacitatedTo = false  )
	{
		_anim.SetFloat( "_frontSpeed", 0 );
		_anim.SetFloat( "_strafeSpeed", 0 );
		_anim.SetBool( "_crouch", false );
		_anim.SetBool( "_jump", false );
		
		_Move_IsDrunkSet( false );

		_Action_CancelModes();
		_Action_Attack_CANCEL();
		_Action_TicketVehicle_CANCEL();
		_Action_BeenRobbed( false );
		_Action_HasFear( false );
		_Action_IsRobbing( false );
		_Action_SurrenderStart( false );
		_Action_SurrenderTotal( false );
		_Action_WillNotCooperate( false );
		_Action_EatingWithHands_CANCEL();
		_Action_Talking_CANCEL();
		_Action_Frisking_CANCEL();
		_Action_HandCuffSomeone_CANCEL();
		_Action_SetArrested( false );
		_Action_useMobilePhone_Cancel();
		_Action_MOREACTIONS_CANCEL();
		_Vehicle_SetDriver( false );
		_Weapon_Cancel_Reload();
		
		_ItemRightHand_CancelAll();
		_SetDEAD( false, false, 0 );
		_SetINCAPACITATED( resetIncapacitatedTo );
		
		_RandomAction_MobileSMS( false );
		_RandomAction_Smoking( false );
		_RandomAction_UseMobilePhone( false );
		_RandomAction_UseUmbrella( false, false );
		
		_Action_LetDoorOpen( false );
	}
	
	public void _ApplyRootMotion()
	{
		_anim.applyRootMotion = true;
	}
	
	public void _DisableRootMotion()
	{
		_anim.applyRootMotion = false;
	}

	/// <summary>
	/// Skipped when the GameObject itself is inactive. The rain bonus is added here: with speed 1
	/// and no umbrella in rain, the parameter becomes 1 + 1.2 = 2.2 with the default bonus.
	/// </summary>
	public void _Move_SetFrontSpeed( float speed )
	{
		if( this.gameObject.activeSelf )
		{ _anim.SetFloat( "_frontSpeed", speed + _extraMoveCauseOfRain ); }
	}

	public void _Move_SetStrafeSpeed( float speed )
	{
		if( this.gameObject.activeSelf )
		{ _anim.SetFloat( "_strafeSpeed", speed ); }
	}

	public void _Move_SetCrouch( bool value )
	{
		if( this.gameObject.activeSelf )
		{ _anim.SetBool( "_crouch", value ); }
	}

	/// <summary>
	/// Raises _jump for 0.6 seconds. A second call while one is pending schedules another cancel,
	/// and the first still clears the flag at its own time.
	/// </summary>
	public void _Move_SetJump()
	{
		if( this.gameObject.activeSelf )
		{
			_anim.SetBool( "_jump", true );
			Invoke( "_Move_SetJump_CANCEL", 0.6f );
		}
	}
	void _Move_SetJump_CANCEL()
	{
		_anim.SetBool( "_jump", false );
	}

	public void _Move_IsDrunkSet( bool value )
	{
		if( this.gameObject.activeSelf )
		{ _anim.SetBool( "_isDrunk", value ); }
	}

	/// <summary>
	/// Clears every weapon mode and the traffic gesture at once, but the holster moves run 0.5
	/// seconds later through Invoke. A draw method called in that window cancels the pending
	/// holster only for the weapon it draws, so that weapon stays in the hand.
	/// </summary>
	public void _Action_CancelModes()
	{
		_anim.SetBool( "_meleeMode", false );
		_anim.SetBool( "_gunMode", false );
		_anim.SetBool( "_shotgunMode", false );
		_anim.SetBool( "_taserMode", false );
		
		_Action_TraffiCancel();
		
		
		
		Invoke( "_Weapon_Gun_Holster", 0.5f );
		Invoke( "_Weapon_Submachine_Holster", 0.5f );
		Invoke( "_Weapon_Shotgun_Holster", 0.5f );
		Invoke( "_Weapon_Taser_Holster", 0.5f );
	}
	
	/// <summary>
	/// Melee holsters every firearm immediately, with no delay.
	/// </summary>
	public void _Action_DrawMelee()
	{
		_anim.SetBool( "_meleeMode", true );
		_anim.SetBool( "_gunMode", false );
		_anim.SetBool( "_shotgunMode", false );
		_anim.SetBool( "_taserMode", false );
		
		_Weapon_Gun_Holster();
		_Weapon_Submachine_Holster();
		_Weapon_Shotgun_Holster();
		_Weapon_Taser_Holster();
	}
	/// <summary>
	/// Each draw method sets one mode flag, cancels a pending delayed holster of the weapon it
	/// draws, draws that weapon and holsters the other three at once.
	/// </summary>
	public void _Action_DrawGun()
	{
		_anim.SetBool( "_meleeMode", false );
		_anim.SetBool( "_gunMode", true );
		_anim.SetBool( "_shotgunMode", false );
		_anim.SetBool( "_taserMode", false );
		
		CancelInvoke( "_Weapon_Gun_Holster" );
		_Weapon_Gun_Draw();
		_Weapon_Submachine_Holster();
		_Weapon_Shotgun_Holster();
		_Weapon_Taser_Holster();
	}
	
	/// <summary>
	/// Sets the _shotgunMode flag, so the Animator gets the same mode parameter as for the shotgun.
	/// </summary>
	public void _Action_DrawSubmachineGun()
	{
		_anim.SetBool( "_meleeMode", false );
		_anim.SetBool( "_gunMode", false );
		_anim.SetBool( "_shotgunMode", true );
		_anim.SetBool( "_taserMode", false );
		
		CancelInvoke( "_Weapon_Submachine_Holster" );
		_Weapon_Gun_Holster();
		_Weapon_SubmachineGun_Draw();
		_Weapon_Shotgun_Holster();
		_Weapon_Taser_Holster();
	}
	
	public void _Action_DrawShotgun()
	{
		_anim.SetBool( "_meleeMode", false );
		_anim.SetBool( "_gunMode", false );
		_anim.SetBool( "_shotgunMode", true );
		_anim.SetBool( "_taserMode", false );
		
		CancelInvoke( "_Weapon_Shotgun_Holster" );
		_Weapon_Gun_Holster();
		_Weapon_Submachine_Holster();
		_Weapon_Shotgun_Draw();
		_Weapon_Taser_Holster();
	}
	
	public void _Action_DrawTaser()
	{
		_anim.SetBool( "_meleeMode", false );
		_anim.SetBool( "_gunMode", false );
		_anim.SetBool( "_shotgunMode", false );
		_anim.SetBool( "_taserMode", true );
		
		CancelInvoke( "_Weapon_Taser_Holster" );
		_Weapon_Gun_Holster();
		_Weapon_Submachine_Holster();
		_Weapon_Shotgun_Holster();
		_Weapon_Taser_Draw();
	}
	
	/// <summary>
	/// For melee, Random.Range(0, 3) yields 0, 1 or 2, so rand &lt; 1 picks the first punch one
	/// time in three and the second punch otherwise. The firearms also call their
	/// GunAnimation._Shoot, while the taser only sets the animator flag.
	/// </summary>
	public void _Action_Attack( _eCharacterAction actionType )
	{
		if( actionType == _eCharacterAction.melee )
		{
			int rand = Random.Range( 0, 3 );
			if( rand < 1 )
			{ _anim.SetBool( "_attackPunch1", true ); }
			else
			{ _anim.SetBool( "_attackPunch2", true ); }
		}
		else if( actionType == _eCharacterAction.gun )
		{ _anim.SetBool( "_gunShoot", true ); _gunScript._Shoot(); }
		else if( actionType == _eCharacterAction.shotgun )
		{ _anim.SetBool( "_gunShoot", true ); _shotGunScript._Shoot(); }
		else if( actionType == _eCharacterAction.subMachineGun )
		{ _anim.SetBool( "_gunShoot", true );  _submachineGunScript._Shoot(); }
		else if( actionType == _eCharacterAction.taser )
		{ _anim.SetBool( "_gunShoot", true ); }

		// Every attack flag, the kick included, is cleared 0.1 seconds later, whatever the action
		// type.
		Invoke( "_Action_Attack_CANCEL", 0.1f );
	}
	void _Action_Attack_CANCEL()
	{
		_anim.SetBool( "_attackPunch1", false );
		_anim.SetBool( "_attackPunch2", false );
		_anim.SetBool( "_attackKick", false );
		_anim.SetBool( "_gunShoot", false );
	}
	

	/// <summary>
	/// Same pattern as eating, talking, frisking and handcuffing below: raise the flag, then clear
	/// it 0.5 seconds later.
	/// </summary>
	public void _Action_TicketVehicle()
	{
		_anim.SetBool( "_multando", true );
		Invoke( "_Action_TicketVehicle_CANCEL", 0.5f );
	}
	void _Action_TicketVehicle_CANCEL()
	{
		_anim.SetBool( "_multando", false );
	}

	public void _Action_BeenRobbed( bool value )
	{
		_anim.SetBool( "_beenRobbed", value );
	}

	public void _Action_HasFear( bool value )
	{
		_anim.SetBool( "_hasFear", value );
	}

	public void _Action_IsRobbing( bool value )
	{
		_anim.SetBool( "_isRobbing", value );
	}

	/// <summary>
	/// Reapplies the layer weights before changing the flag, like the other full-body states below.
	/// </summary>
	public void _Action_SurrenderStart( bool value )
	{
		_SetLayers();
		_anim.SetBool( "_surrenderStart", value );
	}

	public void _Action_SurrenderTotal( bool value )
	{
		_anim.SetBool( "_surrenderTotal", value );
	}

	public void _Action_WillNotCooperate( bool value )
	{
		_SetLayers();
		_anim.SetBool( "_willNotCooperate", value );
	}
	
	public void _Action_EatingWithHands()
	{
		_anim.SetBool( "_eatingWithHands", true );
		Invoke( "_Action_EatingWithHands_CANCEL", 0.5f );
	}
	void _Action_EatingWithHands_CANCEL()
	{
		_anim.SetBool( "_eatingWithHands", false );
	}
	
	public void _Action_Talking()
	{
		_anim.SetBool( "_talking", true );
		Invoke( "_Action_Talking_CANCEL", 0.5f );
	}
	void _Action_Talking_CANCEL()
	{
		_anim.SetBool( "_talking", false );
	}
	
	public void _Action_Frisking()
	{
		_anim.SetBool( "_frisking", true );
		Invoke( "_Action_Frisking_CANCEL", 0.5f );
	}
	void _Action_Frisking_CANCEL()
	{
		_anim.SetBool( "_frisking", false );
	}

	public void _Action_HandCuffSomeone()
	{
		_anim.SetBool( "_handCuffing", true );
		Invoke( "_Action_HandCuffSomeone_CANCEL", 0.5f );
	}
	void _Action_HandCuffSomeone_CANCEL()
	{
		_anim.SetBool( "_handCuffing", false );
	}
	
	public void _Action_SetArrested( bool value )
	{
		_anim.SetBool( "_arrested", value );
	}

	public void _Action_TookHit()
	{
		_anim.SetBool( "_tookHit", true );
		Invoke( "_Action_TookHit_CANCEL", 0.5f );
	}
	void _Action_TookHit_CANCEL()
	{
		_anim.SetBool( "_tookHit", false );
	}
	
	public void _Action_LetDoorOpen( bool value )
	{
		_anim.SetBool( "_willLetDoorOpen", value );
	}

	/// <summary>
	/// nrAction is written straight to _trafficAction, and 0 means no gesture. With loop false the
	/// value returns to 0 after 2 seconds. With loop true it stays until _Action_CancelModes or
	/// another call.
	/// </summary>
	public void _Action_TrafficSet( int nrAction, bool loop )
	{
		_anim.SetInteger( "_trafficAction", nrAction );
		if( !loop )
		{ Invoke( "_Action_TraffiCancel", 2 ); }
	}
	void _Action_TraffiCancel()
	{
		_anim.SetInteger( "_trafficAction", 0 );
	}
	
	/// <summary>
	/// _talkOnRadio is shared: 1 means radio for one second, 2 means SMS until
	/// _Action_useMobilePhone_Cancel, and 0 means none.
	/// </summary>
	public void _Action_TalkOnRadio()
	{
		_anim.SetInteger( "_talkOnRadio", 1 );
		Invoke( "_Action_TalkOnRadio_CANCEL", 1 );
	}
	void _Action_TalkOnRadio_CANCEL()
	{
		_anim.SetInteger( "_talkOnRadio", 0 );
	}

	public void _Action_useMobilePhone_SMSStart()
	{
		_anim.SetInteger( "_talkOnRadio", 2 );
	}

	/// <summary>
	/// Uses the same _rndAction_mobilePhone bool as _RandomAction_UseMobilePhone, so either
	/// method's false call ends both.
	/// </summary>
	public void _Action_useMobilePhone_CallStart()
	{
		_SetLayers();
		_anim.SetBool( "_rndAction_mobilePhone", true );
	}

	public void _Action_useMobilePhone_Cancel()
	{
		_SetLayers();
		_anim.SetBool( "_rndAction_mobilePhone", false );
		_anim.SetInteger( "_talkOnRadio", 0 );
	}

	public void _Action_KickDoor()
	{
		_anim.SetBool( "_attackKick", true );
		Invoke( "_Action_KickDoor_CANCEL", 0.2f );
	}
	void _Action_KickDoor_CANCEL()
	{
		_anim.SetBool( "_attackKick", false );
	}
	
	/// <summary>
	/// _moreActions holds one value at a time: 1 breathalyzer, 2 TocToc, 3 taser shock, 4 injured,
	/// 5 nap, 6 TV, 0 none. The timed ones clear after 0.5 seconds. The toggles write 0 on false
	/// whichever action was active, and _SetDEAD and _SetINCAPACITATED also clear it.
	/// </summary>
	public void _Action_MoreActions_UsingBreathalyzer()
	{
		_anim.SetInteger( "_moreActions", 1 );
		Invoke( "_Action_MOREACTIONS_CANCEL", 0.5f );
	}

	public void _Action_MoreActions_TocToc()
	{
		_anim.SetInteger( "_moreActions", 2 );
		Invoke( "_Action_MOREACTIONS_CANCEL", 0.5f );
	}
	
	public void _Action_MoreActions_TaserSHock( bool taserOn )
	{
		if( taserOn )
		{ _anim.SetInteger( "_moreActions", 3 );
		} else { _anim.SetInteger( "_moreActions", 0 ); }
	}
	
	public void _Action_MoreActions_Injured( bool change )
	{
		if( change )
		{ _anim.SetInteger( "_moreActions", 4 );
		} else { _anim.SetInteger( "_moreActions", 0 ); }
	}
	
	public void _Action_MoreActions_TakeANap( bool change )
	{
		if( change )
		{ _anim.SetInteger( "_moreActions", 5 );
		} else { _anim.SetInteger( "_moreActions", 0 ); }
	}
	
	public void _Action_MoreActions_WatchTV( bool change )
	{
		if( change )
		{ _anim.SetInteger( "_moreActions", 6 );
		} else { _anim.SetInteger( "_moreActions", 0 ); }
	}
	
	public void _Action_MOREACTIONS_CANCEL()
	{
		_anim.SetInteger( "_moreActions", 0 );
	}

	
	/// <summary>
	/// Always clears _drivingDirect, so _Vehicle_SetDriver(true) after _Vehicle_SetDirect(true)
	/// leaves only the plain driving flag.
	/// </summary>
	public void _Vehicle_SetDriver( bool value )
	{
		_SetLayers();
		_anim.SetBool( "_driving", value );
		_anim.SetBool( "_drivingDirect", false );
	}
	
	/// <summary>
	/// Logs through SystemManager when no Animator is assigned; both driving flags then take the
	/// same value.
	/// </summary>
	public void _Vehicle_SetDirect( bool value )
	{
		if( _anim == null )
		{ SystemManager._SaveLog( name, "NO ANIMATION", true ); }
		
		_SetLayers();
		_anim.SetBool( "_driving", value );
		_anim.SetBool( "_drivingDirect", value );
	}
	
	public void _VehiclePassenger_Arrested( bool value )
	{
		_SetLayers();
		_anim.SetBool( "_vehicleSitArrested", value );
	}
	
	public void _VehiclePassenger_NotArrested( bool value )
	{
		_SetLayers();
		_anim.SetBool( "_vehicleSit", value );
	}



//	----------------------- WEAPONS -----------------------

	public void _Weapon_Gun_Holster()
	{
		// Makes the gun a child of the holster mount with zero local position and rotation, so it
		// snaps to and follows that mount. Without a holster mount it stays where it is and only
		// its visibility changes.
		if( _gunObj == null )
		{ return; }
		
		if( _gunHolsterPosition != null )
		{
			_gunObj.parent = _gunHolsterPosition;
			_gunObj.localPosition = Vector3.zero;
			_gunObj.localRotation = Quaternion.identity;
		}

		if( _hideRenderWhenHolster || GameManager.Instance._dutyMode == _eDutyMode.storyMode )
		{ _Weapon_Gun_RenderOff(); }
		else
		{ _Weapon_Gun_RenderOn(); }
	}
	
	
	/// <summary>
	/// The renderers are turned on even when no draw mount is set.
	/// </summary>
	public void _Weapon_Gun_Draw()
	{
		if( _gunObj == null )
		{ return; }
		
		if( _gunDrawPosition != null )
		{
			_gunObj.parent = _gunDrawPosition;
			_gunObj.localPosition = Vector3.zero;
			_gunObj.localRotation = Quaternion.identity;
		}
		
		_Weapon_Gun_RenderOn();
	}
	
	/// <summary>
	/// Fetches the renderers on first use if _FirstReset has not, which requires _gunObj to be set
	/// at that point.
	/// </summary>
	public void _Weapon_Gun_RenderOff()
	{
		if( _gunRenderers == null )
		{ _gunRenderers = _gunObj.GetComponentsInChildren<Renderer>(); }
		for( int i = 0; i < _gunRenderers.Length; i++ )
		{ _gunRenderers[ i ].enabled = false; }
	}
	
	public void _Weapon_Gun_RenderOn()
	{
		if( _gunRenderers == null )
		{ _gunRenderers = _gunObj.GetComponentsInChildren<Renderer>(); }
		for( int i = 0; i < _gunRenderers.Length; i++ )
		{ _gunRenderers[ i ].enabled = true; }
	}




	
	
	/// <summary>
	/// Parks the submachine gun at the shotgun holster mount; with no such mount it keeps its
	/// position.
	/// </summary>
	public void _Weapon_Submachine_Holster()
	{
		if( _submachineGun == null )
		{ return; }
		
		if( _shotGunHolsterPosition != null )
		{
			_submachineGun.parent = _shotGunHolsterPosition;
			_submachineGun.localPosition = Vector3.zero;
			_submachineGun.localRotation = Quaternion.identity;
		}

		if( _hideRenderWhenHolster || GameManager.Instance._dutyMode == _eDutyMode.storyMode )
		{ _Weapon_SubmachineGun_RenderOff(); }
		else
		{ _Weapon_SubmachineGun_RenderOn(); }
	}
	
	
	public void _Weapon_SubmachineGun_Draw()
	{
		if( _submachineGun == null )
		{ return; }
		
		if( _submachineGunDrawPosition != null )
		{
			_submachineGun.parent = _submachineGunDrawPosition;
			_submachineGun.localPosition = Vector3.zero;
			_submachineGun.localRotation = Quaternion.identity;
		}
		
		_Weapon_SubmachineGun_RenderOn();
	}
	
	public void _Weapon_SubmachineGun_RenderOff()
	{
		if( _subMachineGunRenders == null )
		{ _subMachineGunRenders = _submachineGun.GetComponentsInChildren<Renderer>(); }
		for( int i = 0; i < _subMachineGunRenders.Length; i++ )
		{ _subMachineGunRenders[ i ].enabled = false; }
	}
	
	public void _Weapon_SubmachineGun_RenderOn()
	{
		if( _subMachineGunRenders == null )
		{ _subMachineGunRenders = _submachineGun.GetComponentsInChildren<Renderer>(); }
		for( int i = 0; i < _subMachineGunRenders.Length; i++ )
		{ _subMachineGunRenders[ i ].enabled = true; }
	}


	public void _Weapon_Shotgun_Holster()
	{
		if( _shotgunGun == null )
		{ return; }
		
		if( _shotGunHolsterPosition != null )
		{
			_shotgunGun.parent = _shotGunHolsterPosition;
			_shotgunGun.localPosition = Vector3.zero;
			_shotgunGun.localRotation = Quaternion.identity;
		}

		if( _hideRenderWhenHolster || GameManager.Instance._dutyMode == _eDutyMode.storyMode )
		{ _Weapon_Shotgun_RenderOff(); }
		else
		{ _Weapon_Shotgun_RenderOn(); }
	}
	
	/// <summary>
	/// Same as the gun's draw, using the shotgun's own draw mount and renderer cache.
	/// </summary>
	public void _Weapon_Shotgun_Draw()
	{
		if( _shotgunGun == null )
		{ return; }
		
		if( _shotGunDrawPosition != null )
		{
			_shotgunGun.parent = _shotGunDrawPosition;
			_shotgunGun.localPosition = Vector3.zero;
			_shotgunGun.localRotation = Quaternion.identity;
		}
		
		_Weapon_Shotgun_RenderOn();
	}
	
	public void _Weapon_Shotgun_RenderOff()
	{
		if( _shotGunRenders == null )
		{ _shotGunRenders = _shotgunGun.GetComponentsInChildren<Renderer>(); }
		for( int i = 0; i < _shotGunRenders.Length; i++ )
		{ _shotGunRenders[ i ].enabled = false; }
	}
	
	public void _Weapon_Shotgun_RenderOn()
	{
		if( _shotGunRenders == null )
		{ _shotGunRenders = _shotgunGun.GetComponentsInChildren<Renderer>(); }
		for( int i = 0; i < _shotGunRenders.Length; i++ )
		{ _shotGunRenders[ i ].enabled = true; }
	}


	
	
	/// <summary>
	/// With no taser object assigned this returns at once, so the taser renderer cache stays empty.
	/// </summary>
	public void _Weapon_Taser_Holster()
	{
		if( _taserGun == null )
		{ return; }
		
		if( _taserHolsterPosition != null )
		{
			_taserGun.parent = _taserHolsterPosition;
			_taserGun.localPosition = Vector3.zero;
			_taserGun.localRotation = Quaternion.identity;
		}

		if( _hideRenderWhenHolster || GameManager.Instance._dutyMode == _eDutyMode.storyMode )
		{ _Weapon_Taser_RenderOff(); }
		else
		{ _Weapon_Taser_RenderOn(); }
	}

	public void _Weapon_Taser_Draw()
	{
		if( _taserGun == null )
		{ return; }
		
		if( _taserDrawPosition != null )
		{
			_taserGun.parent = _taserDrawPosition;
			_taserGun.localPosition = Vector3.zero;
			_taserGun.localRotation = Quaternion.identity;
		}
		
		_Weapon_Taser_RenderOn();
	}
	
	public void _Weapon_Taser_RenderOff()
	{
		if( _taserRenders == null )
		{ _taserRenders = _taserGun.GetComponentsInChildren<Renderer>(); }
		
		for( int i = 0; i < _taserRenders.Length; i++ )
		{ _taserRenders[ i ].enabled = false; }
	}
	
	public void _Weapon_Taser_RenderOn()
	{
		if( _taserRenders == null )
		{ _taserRenders = _taserGun.GetComponentsInChildren<Renderer>(); }
		
		for( int i = 0; i < _taserRenders.Length; i++ )
		{ _taserRenders[ i ].enabled = true; }
	}


	/// <summary>
	/// Aiming is not timed: it stays on until called again with false.
	/// </summary>
	public void _Weapon_All_AimMode( bool aimMode )
	{
		_anim.SetBool( "_gunAiming", aimMode );
	}

	/// <summary>
	/// The reload flag lasts 0.2 seconds, and _ResetAnimations clears it at once.
	/// </summary>
	public void _Weapon_All_Reload()
	{
		_anim.SetBool( "_gunReload", true );
		Invoke( "_Weapon_Cancel_Reload", 0.2f );
	}
	void _Weapon_Cancel_Reload()
	{
		_anim.SetBool( "_gunReload", false );
	}







	/// <summary>
	/// Does nothing when no AudioFootSteps is assigned; the surface comes from _footStepType.
	/// </summary>
	public void _FootSoundPlay()
	{
		if( _audioFootSteps != null )
		{
			_audioFootSteps._Play( _footStepType );
		}
	}

	
	/// <summary>
	/// The bag pose stays until _ItemRightHand_CancelAll.
	/// </summary>
	public void _ItemRightHand_HandBag()
	{
		_anim.SetBool( "_carryBag", true );
	}
	
	public void _ItemRightHand_CancelAll()
	{
		_anim.SetBool( "_carryBag", false );
	}

	
	/// <summary>
	/// randSide picks the fall side: values above 3 give _deadSide 1 and anything up to 3 gives 0,
	/// so 4 gives 1 and 3 gives 0. Passing wasIncapacitated true keeps that flag on alongside
	/// death.
	/// </summary>
	public void _SetDEAD( bool dead, bool wasIncapacitated, int randSide )
	{
		_SetLayers();
		_Action_MOREACTIONS_CANCEL();
		
		_anim.SetBool( "_isDead", dead );
		_anim.SetBool( "_isIncapacitated", wasIncapacitated );
		if( randSide > 3 )
		{ _anim.SetInteger( "_deadSide", 1 );
		} else { _anim.SetInteger( "_deadSide", 0 ); }
	}
	
	/// <summary>
	/// Clears _moreActions first, as _SetDEAD does.
	/// </summary>
	public void _SetINCAPACITATED( bool inc )
	{
		_Action_MOREACTIONS_CANCEL();
		_anim.SetBool( "_isIncapacitated", inc );
	}

#region RANDOM

	/// <summary>
	/// The random actions do nothing while the GameObject is inactive, unlike the _Action methods,
	/// which set parameters regardless.
	/// </summary>
	public void _RandomAction_Smoking( bool value )
	{
		if( !gameObject.activeSelf )
		{ return; }
		
		_SetLayers();
		_anim.SetBool( "_rndAction_smoking", value );
	}

	public void _RandomAction_MobileSMS( bool value )
	{
		if( !gameObject.activeSelf )
		{ return; }
		
		_SetLayers();
		_anim.SetBool( "_rndAction_mobileSms", value );
	}

	public void _RandomAction_UseMobilePhone( bool value )
	{
		if( !gameObject.activeSelf )
		{ return; }
		
		_SetLayers();
		_anim.SetBool( "_rndAction_mobilePhone", value );
	}

	/// <summary>
	/// With value false, both umbrella poses end and the rain bonus is removed. With value true and
	/// no umbrella, the no-umbrella pose plays and the bonus becomes _extraSpeedInRain, which
	/// _Move_SetFrontSpeed then adds. With an umbrella, the bonus is 0.
	/// </summary>
	public void _RandomAction_UseUmbrella( bool value, bool hasUmbrella )
	{
		if( !gameObject.activeSelf )
		{ return; }
		
		_SetLayers();
		if( value )
		{
			if( hasUmbrella )
			{
				_anim.SetBool( "_rndAction_umbrella", true );
				_anim.SetBool( "_rndAction_noUmbrella", false );
				_extraMoveCauseOfRain = 0;
			} else {
				_anim.SetBool( "_rndAction_umbrella", false );
				_anim.SetBool( "_rndAction_noUmbrella", true );
				_extraMoveCauseOfRain = _extraSpeedInRain;
			}
		} else {
			_anim.SetBool( "_rndAction_umbrella", false );
			_anim.SetBool( "_rndAction_noUmbrella", false );
			_extraMoveCauseOfRain = 0;
		}
	}
#endregion
}
