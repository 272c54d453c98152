/*
 * Reads the keyboard once per frame into public fields other scripts poll: held axes and buttons
 * for the vehicle, and keys pressed this frame for vehicle and game actions. One instance lives
 * across scene loads, and the cursor helpers switch the mouse between locked and shown.
 */
using UnityEngine;

public class InputsManager : MonoBehaviour
{
	private static InputsManager instance;
	public static InputsManager Instance
	{
		get
		{
			return instance;
		}
	}

	// vehicle (axes -1..1, held)
	[HideInInspector] public float _vehicleVertical;
	[HideInInspector] public float _vehicleHorizontal;
	[HideInInspector] public float _debugInputVerticalWS;
	[HideInInspector] public float _debugInputHorizontalAD;
	[HideInInspector] public bool _vehicleHandBreak;
	[HideInInspector] public bool _vehicleSirenSoundHARD;
	// vehicle (pressed this frame)
	[HideInInspector] public bool _vehicleInteract;
	[HideInInspector] public bool _vehicleEngineTrigger;
	[HideInInspector] public bool _vehicleLightsNormalTrigger;
	[HideInInspector] public bool _vehicleLightsHighTrigger;
	[HideInInspector] public bool _vehicleDirectionLightsLeft;
	[HideInInspector] public bool _vehicleDirectionLightsRight;
	[HideInInspector] public bool _vehicleWarningLightsTrigger;
	[HideInInspector] public bool _vehicleSirenLightTrigger;
	[HideInInspector] public bool _vehicleSirenSoundTrigger;
	[HideInInspector] public bool _vehicleSirenBeep;
	[HideInInspector] public bool _vehicleCruiseControl;
	[HideInInspector] public bool _vehicleOpenComputer;
	// game (pressed this frame)
	[HideInInspector] public bool _dispatchMode;
	[HideInInspector] public bool _pauseMode;
	[HideInInspector] public bool _windowStats;
	[HideInInspector] public bool _windowMissions;
	[HideInInspector] public bool _windowPromotion;
	[HideInInspector] public bool _mapMain;
	[HideInInspector] public bool _mapZoom;
	[HideInInspector] public bool _missionChange;

	//##################################
	void Awake()
	{
		// A copy brought in by a later scene is destroyed so the first instance keeps reading
		// input.
		if (instance != null) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	//##################################
	void Update()
	{
		// The debug fields are WASD only; D is the positive side for horizontal.
		_debugInputVerticalWS = _Axis(KeyCode.W, KeyCode.S);
		_debugInputHorizontalAD = _Axis(KeyCode.D, KeyCode.A);
		// Sums WASD, arrows and Unity's Vertical axis, then clamps: W with Up gives 2, clamped to
		// 1; W with S gives 0.
		_vehicleVertical = Mathf.Clamp(_debugInputVerticalWS + _Axis(KeyCode.UpArrow, KeyCode.DownArrow) + Input.GetAxis("Vertical"), -1f, 1f);
		_vehicleHorizontal = Mathf.Clamp(_debugInputHorizontalAD + _Axis(KeyCode.RightArrow, KeyCode.LeftArrow) + Input.GetAxis("Horizontal"), -1f, 1f);
		_vehicleHandBreak = Input.GetKey(KeyCode.Space);
		_vehicleSirenSoundHARD = Input.GetKey(KeyCode.G);

		// These hold only on the frame a key goes down; scripts that run before this Update in the
		// same frame still see last frame's value.
		_vehicleInteract = Input.GetKeyDown(KeyCode.E);
		_vehicleEngineTrigger = Input.GetKeyDown(KeyCode.R);
		_vehicleLightsNormalTrigger = Input.GetKeyDown(KeyCode.L);
		_vehicleLightsHighTrigger = Input.GetKeyDown(KeyCode.H);
		_vehicleDirectionLightsLeft = Input.GetKeyDown(KeyCode.Z);
		_vehicleDirectionLightsRight = Input.GetKeyDown(KeyCode.X);
		_vehicleWarningLightsTrigger = Input.GetKeyDown(KeyCode.V);
		_vehicleSirenLightTrigger = Input.GetKeyDown(KeyCode.Q);
		_vehicleSirenSoundTrigger = Input.GetKeyDown(KeyCode.F);
		_vehicleSirenBeep = Input.GetKeyDown(KeyCode.T);
		_vehicleCruiseControl = Input.GetKeyDown(KeyCode.C);
		_vehicleOpenComputer = Input.GetKeyDown(KeyCode.P);

		_dispatchMode = Input.GetKeyDown(KeyCode.Tab);
		// Escape is also read directly by CutScene to skip it.
		_pauseMode = Input.GetKeyDown(KeyCode.Escape);
		_windowStats = Input.GetKeyDown(KeyCode.F1);
		_windowMissions = Input.GetKeyDown(KeyCode.F2);
		_windowPromotion = Input.GetKeyDown(KeyCode.F3);
		_mapMain = Input.GetKeyDown(KeyCode.M);
		_mapZoom = Input.GetKeyDown(KeyCode.KeypadPlus);
		_missionChange = Input.GetKeyDown(KeyCode.K);
	}

	/// <summary>
	/// Gives 1, -1, or 0 when both or neither key is held.
	/// </summary>
	float _Axis(KeyCode positive, KeyCode negative)
	{
		return (Input.GetKey(positive) ? 1f : 0f) - (Input.GetKey(negative) ? 1f : 0f);
	}

	//##################################
	// mouse cursor
	public void _ShowMouse()
	{
		// Frees and shows the cursor, as needed while a menu or window takes clicks.
		Screen.lockCursor = false;
		Screen.showCursor = true;
	}

	public void _LockMouse()
	{
		Screen.lockCursor = true;
		Screen.showCursor = false;
	}

	/// <summary>
	/// Chooses by the current lock state, so it works whoever set the mode last.
	/// </summary>
	public void _ToogleMouseMode()
	{
		if (Screen.lockCursor) {
			_ShowMouse();
		} else {
			_LockMouse();
		}
	}
}
