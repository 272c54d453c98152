// ------USING IK-----
using RootMotion.FinalIK;
// -------------------
using UnityEngine;


/// <summary>
/// Each frame, moves this object onto one of the camera manager's aim anchors and points the AimIK
/// solver at the pin.
/// </summary>
public class PlayerAimObj : MonoBehaviour
{
    public PlayerController _playerController;
    public bool _enable;

    public AimIK aimIK;
    public Transform pin;

    private Transform _followTarget_standNoAim;
    private Transform _followTarget_standAiming_gun;
    private Transform _followTarget_standAiming_submachine;
    private Transform _followTarget_crouchNoAim;
    private Transform _followTarget_crouchAiming;
    private Transform _currentFollow;

    void OnEnable()
    {
        // Re-reads the anchors after every scene change, as well as once in Start.
        GameManager._OnSceneChanged += _GetAimData;
    }

    void OnDestroy()
    {
        GameManager._OnSceneChanged -= _GetAimData;
    }

    /// <summary>
    /// Roda no inicio
    /// </summary>
    void Start()
    {
        _GetAimData();
    }

    /// <summary>
    /// Roda depois de todos os Update da Scene
    /// </summary>
    void LateUpdate()
    {
        if (!_enable) return;
        
        // get current follow
        if (_playerController._aiming)
        {
            // Standing with a gun uses the gun anchor, and standing with a submachine gun or
            // shotgun uses the submachine anchor. Any other aiming case uses the crouch aiming
            // anchor, including standing with some other weapon.
            if (_playerController._charStance == _eCharacterStance.stand &&
                GameManager.Instance._getUserData_attackSelected == _eCharacterAction.gun)
            {
                _currentFollow = _followTarget_standAiming_gun;
            }
            else if ( _playerController._charStance == _eCharacterStance.stand && 
                (GameManager.Instance._getUserData_attackSelected == _eCharacterAction.subMachineGun ||
                 GameManager.Instance._getUserData_attackSelected == _eCharacterAction.shotgun) )
            {
                _currentFollow = _followTarget_standAiming_submachine;
            }
            else
            {
                _currentFollow = _followTarget_crouchAiming;
            }
        }
        else
        {
            if (_playerController._charStance == _eCharacterStance.stand)
            {
                _currentFollow = _followTarget_standNoAim;
            }
            else
            {
                _currentFollow = _followTarget_crouchNoAim;
            }
        }

        // move
        transform.position = _currentFollow.position;
        transform.rotation = _currentFollow.rotation;

        // The follow step above runs even when the IK component is off. Only the solver adjustment
        // depends on the component being on.
        if (!aimIK.enabled) return;

        // ajust target
        aimIK.solver.transform.LookAt(pin.position);
        // The solver target is this object's new position, so the aim tracks the chosen anchor.
        aimIK.solver.IKPosition = transform.position;
    }

    /// <summary>
    /// Para pegar as referencias do camera manager
    /// </summary>
    void _GetAimData()
    {
        // With no camera manager, the previously read anchors are kept as they were.
        if (CameraManager.Instance == null) return;

        _followTarget_standNoAim = CameraManager.Instance._aimIk_standNoAim ;
        _followTarget_standAiming_gun = CameraManager.Instance._aimIk_standAiming_gun;
        _followTarget_standAiming_submachine = CameraManager.Instance._aimIk_standAiming_submachine;
        _followTarget_crouchNoAim = CameraManager.Instance._aimIk_crouchNoAim;
        _followTarget_crouchAiming = CameraManager.Instance._aimIk_crouchAiming;
    }

    /// <summary>
    /// Clearing both flags makes LateUpdate stop at its first check and also stops the IK
    /// component.
    /// </summary>
    public void _DisableAimIK()
    {
        _enable = false;
        aimIK.enabled = false;
    }

    public void _EnableAimIK()
    {
        _enable = true;
        aimIK.enabled = true;
    }

}
