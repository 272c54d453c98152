/*
 * Moves the camera each LateUpdate by mode: behind the player or his vehicle, free flight by keys,
 * or untouched while locked or in a cut scene. The mode setters only record the mode and raise a
 * snap flag; LateUpdate does the moving, so the first frame after a change jumps to the target and
 * later ones glide. A lock overrides every mode until unlocked.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
	private static CameraManager instance;
	public static CameraManager Instance
	{
		get
		{
			return instance;
		}
	}

	// aim IK follow targets (children of the camera), read by PlayerAimObj
	public Transform _aimIk_standNoAim;
	public Transform _aimIk_standAiming_gun;
	public Transform _aimIk_standAiming_submachine;
	public Transform _aimIk_crouchNoAim;
	public Transform _aimIk_crouchAiming;

	public Vector3 _playerOffset = new Vector3(0f, 2f, -4f);
	public Vector3 _carOffset = new Vector3(0f, 3f, -7f);
	public float _lookAtHeight = 1.5f;
	public float _followSpeed = 6f;
	public float _freeModeMoveSpeed = 10f;
	[HideInInspector] public bool _cameraLocked;

	private _eCameraType _cameraMode = _eCameraType.undefined;
	private _eCameraType _cameraModeBeforeFree = _eCameraType.undefined;
	private Transform _lockedTarget;
	private bool _snapToTarget;

	public _eCameraType _getCameraMode
	{
		get { return _cameraMode; }
	}

	//##################################
	void Awake()
	{
		instance = this;
	}

	//##################################
	// modes
	public void _SetCam_PlayerMode()
	{
		_cameraMode = _eCameraType.playerMode;
		_snapToTarget = true;
	}

	public void _SetCam_CarMode()
	{
		_cameraMode = _eCameraType.carMode;
		_snapToTarget = true;
	}

	// the cut scene moves the camera itself
	public void _SetCam_CutScene()
	{
		_cameraMode = _eCameraType.cutScene;
	}

	public void _SetCam_ToogleFreeMode()
	{
		if (_cameraMode == _eCameraType.freeCam) {
			_cameraMode = _cameraModeBeforeFree;
			_snapToTarget = true;
		} else {
			// Remembers the mode to return to on the next toggle.
			_cameraModeBeforeFree = _cameraMode;
			_cameraMode = _eCameraType.freeCam;
		}
	}

	public void _SetCam_LockedToPosition(Vector3 pos, Quaternion rot, Transform target)
	{
		_cameraLocked = true;
		_lockedTarget = target;
		transform.position = pos;
		transform.rotation = rot;
	}

	public void _SetCam_UnLockFromPosition()
	{
		_cameraLocked = false;
		_lockedTarget = null;
		_snapToTarget = true;
	}

	//##################################
	void LateUpdate()
	{
		// While locked the position stays put and the camera only turns to face the target, if one
		// was given.
		if (_cameraLocked) {
			if (_lockedTarget != null) {
				transform.LookAt(_lockedTarget.position);
			}
			return;
		}
		if (_cameraMode == _eCameraType.freeCam) {
			_Handle_FreeMode();
			return;
		}
		// In cutScene or undefined mode the transform is left to whatever else moves it.
		if (_cameraMode != _eCameraType.playerMode && _cameraMode != _eCameraType.carMode) {
			return;
		}
		if (PlayerController.Instance == null) {
			return;
		}
		Transform target = PlayerController.Instance.transform;
		Vector3 offset = _playerOffset;
		if (_cameraMode == _eCameraType.carMode && PlayerController.Instance._vehicleDriving != null) {
			target = PlayerController.Instance._vehicleDriving.transform;
			offset = _carOffset;
		}
		// The offset turns with the target, so it stays behind it: facing +x, (0,2,-4) puts the
		// camera 4 units toward -x and 2 up.
		Vector3 desired = target.position + target.rotation * offset;
		if (_snapToTarget) {
			transform.position = desired;
			_snapToTarget = false;
		} else {
			// The factor deltaTime·followSpeed is clamped to 1; at 30 fps and speed 6 the camera
			// closes 20% of the gap each frame.
			transform.position = Vector3.Lerp(transform.position, desired, Mathf.Clamp01(Time.deltaTime * _followSpeed));
		}
		transform.LookAt(target.position + Vector3.up * _lookAtHeight);
	}

	// arrows move, PageUp/PageDown climb (W/S/A/D stay with the vehicle)
	void _Handle_FreeMode()
	{
		Vector3 move = Vector3.zero;
		if (Input.GetKey(KeyCode.UpArrow)) move += transform.forward;
		if (Input.GetKey(KeyCode.DownArrow)) move -= transform.forward;
		if (Input.GetKey(KeyCode.RightArrow)) move += transform.right;
		if (Input.GetKey(KeyCode.LeftArrow)) move -= transform.right;
		if (Input.GetKey(KeyCode.PageUp)) move += Vector3.up;
		if (Input.GetKey(KeyCode.PageDown)) move -= Vector3.up;
		transform.position += move * _freeModeMoveSpeed * Time.deltaTime;
	}
}
