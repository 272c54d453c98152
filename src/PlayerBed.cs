/*
 * A single bed menu is kept per scene: later copies destroy themselves in Awake. OnGUI draws a
 * centred window only while the game is playing and PlayerController reports the player is using
 * the bed. Off duty, the window shows a 1 to 10 sleep slider, a sleep button that hands the slider
 * value to GameManager, and an exit button. On duty, it shows only a label and the exit button.
 * Exiting goes through PlayerController.
 */
using UnityEngine;

public class PlayerBed : MonoBehaviour {

    /// <summary>
    /// The first instance to run Awake claims this static field, and Instance exposes it.
    /// </summary>
    private static PlayerBed instance;

    public GUISkin _gui1;

    private float _sleepTimer = 1;

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void Awake()
    {
        // A later duplicate destroys its own GameObject and returns, so the first bed stays
        // registered.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
    }

    void Start()
    {
        _Reset();
    }

	void Update () 
    {
	}

    /// <summary>
    /// OnGUI can run several times per frame, once per GUI event. The menu is rebuilt and its
    /// buttons are polled on every call.
    /// </summary>
    void OnGUI()
    {
        GUI.depth = 1;
        GUI.skin = _gui1;

        _Gui_BedOptions();
    }

    public static PlayerBed Instance
    {
        get { return instance; }
    }

    public void _Reset()
    {

    }

    void _Gui_BedOptions()
    {
        // Each guard returns before any GUI call, so no window is drawn outside the bed.
        if (PlayerController.Instance == null) return;
        if (GameManager.Instance._gameState != _eGameState.playing) return;
        if (!PlayerController.Instance._isUsingBed) return;

        float w = 400;
        float h = 400;

		// The window is centred on screen. For example, on a 1920x1080 screen, x = 960 - 200 = 760
		// and y = 540 - 200 = 340.
		float x = Screen.width/2-w/2;
		float y = Screen.height/2-h/2;

        float texture_h = 10;

        float btnDistanceFromLeft = 110;

        float btnWidth = w - (texture_h*2);
        float btnHeight = 30;
        // Each row sits at y = 110 + row * 33 inside the group, so row 0 is at 110 and row 2 is at
        // 176.
        float nextTextBtnCount = 0; // numero de botao na sequencia
        float btnDistanceTop = btnHeight + 3;

        GUI.BeginGroup(new Rect(x,y,w,h));
        GUI.Box(new Rect(0, 0, w, h), string.Empty);

        // se for pra dormir
        if (GameManager.Instance._dutyMode == _eDutyMode.offDuty)
        {
            // Time window
            GUI.Box(new Rect(texture_h, btnDistanceFromLeft + nextTextBtnCount * btnDistanceTop, btnWidth, btnHeight), TextsManager._textsList[107] + "(s): " + _sleepTimer.ToString("f0"));
            nextTextBtnCount++;

            //Buttons
            _sleepTimer = GUI.HorizontalSlider(new Rect(texture_h, btnDistanceFromLeft + nextTextBtnCount * btnDistanceTop, btnWidth, btnHeight), _sleepTimer, 1, 10);
            nextTextBtnCount++;

            if (GUI.Button(new Rect(texture_h, btnDistanceFromLeft + nextTextBtnCount * btnDistanceTop, btnWidth, btnHeight), TextsManager._textsList[35]))
            {
                _SleepOn();
            }
            nextTextBtnCount++;
        }
        // se so quiser levantar
        else
        {
            GUI.Label(new Rect(0, btnDistanceFromLeft + nextTextBtnCount * btnDistanceTop, w, btnHeight), TextsManager._textsList[37], "npcCenter");
            nextTextBtnCount++;
        }
        // This extra increment leaves a blank row before the exit button in both branches.
        nextTextBtnCount++;

        // sair da cama
        if (GUI.Button(new Rect(texture_h, btnDistanceFromLeft + nextTextBtnCount * btnDistanceTop, btnWidth, btnHeight), TextsManager._textsList[12]))
        {
            _ExitBed();
        }
        nextTextBtnCount++;

        GUI.EndGroup();
    }

    void _SleepOn()
    {
        // The current slider value is passed as the sleep amount.
        GameManager.Instance._Interact_SetSleepOn(_sleepTimer);
    }

    void _ExitBed()
    {
        PlayerController.Instance._Interact_StopUsingBed();
    }
}
