/*
 * Draws the player's computer through immediate-mode GUI: a desktop menu, an email reader and an
 * online store entry screen. Each screen checks its own flags on every OnGUI call. _emailOpen
 * separates the desktop from the email screen, and GameManager's online store flag hides both in
 * favour of the store, so at most one screen draws per event. The desktop offers email, the store,
 * retirement, a warrant request while driving, and exit. Reading an email reports it to
 * GameManager, and the store, retirement and exit actions are delegated to GameManager or
 * PlayerController.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerComputer : MonoBehaviour
{

    /// <summary>
    /// Singleton slot: the first instance keeps it, and later copies destroy themselves in Awake.
    /// </summary>
    private static PlayerComputer instance;

    public GUISkin gui1;
    public GUISkin gui1_email;

    /// <summary>
    /// While true, the desktop replaces its menu with the retirement confirmation. Both
    /// confirmation buttons are drawn only in that mode.
    /// </summary>
    public bool _playerWantsToRetire;

    // background screen
    public Texture2D _backgroundSO;
    public Texture2D _buttonShutdown;
    public Texture2D _buttonEmail;


    // email system
    public bool _emailOpen;
    public Texture2D _emailBackground;
    public EmailData _emailSelected;
    public float _screenWidth = 1024;
    public float _screenHeight = 576;
    /// <summary>
    /// The email list and body offsets are relative to the email window group, not to the screen.
    /// </summary>
    public float _emailColumX = 10;
    public float _emailColumY = 40;
    public float _emailBodyX = 100;
    public float _emailBodyY = 40;
    public float _emailButtonWidth = 140;
    public float _emailButtonHeigth = 40;
    public float _emailBodyWidth = 500;
    public float _emailBodyHeight = 550;


    // online store
    public float _store_width = 800;
    public float _store_height = 600;

    public float _store_btnStartX = 10;
    public float _store_btnStartY = 110;
    public float _store_btnWidth = 120;
    public float _store_btnHeight = 30;

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    void Awake()
    {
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

    /// <summary>
    /// All three are called every GUI event, and their guards decide which one actually draws.
    /// </summary>
    void OnGUI()
    {
        GUI.depth = 1;

        _Gui_Screen_Desktop();
        _Gui_Screen_Email();
        _Gui_Screen_OnlineStore();

    }

    public static PlayerComputer Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// The empty EmailData has ID none, so no email body is shown until one is picked.
    /// </summary>
    public void _Reset()
    {
        _emailOpen = false;
        _emailSelected = new EmailData();
    }

    void _Gui_Screen_Desktop()
    {
        // The desktop stays hidden while email or the store is open, or while the game is not
        // playing.
        if (_emailOpen) return;
        if (GameManager.Instance._playerIsAccessingOnlineStore) return;
        if (PlayerController.Instance == null) return;
        if (GameManager.Instance._gameState != _eGameState.playing) return;

        GUI.skin = gui1;

        // The desktop uses the same 400x400 centred layout as the bed menu, with rows at y = 110 +
        // row * 33.
        if (PlayerController.Instance._isUsingComputer)
        {
            // set window
            float w = 400;
            float h = 400;
            float x = Screen.width / 2 - w / 2;
            float y = Screen.height / 2 - h / 2;

            float texture_h = 10;

            float btnDistanceFromLeft = 110;

            float btnWidth = w - (texture_h * 2);
            float btnHeight = 30;
            float nextTextBtnCount = 0; // numero de botao na sequencia
            float btnDistanceTop = btnHeight + 3;

            // open window box
            GUI.BeginGroup(new Rect(x, y, w, h));
            GUI.Box(new Rect(0, 0, w, h), string.Empty);

            // draw buttons and options in Desktop
            if (!_playerWantsToRetire)
            {
                // email
                if (!PlayerController.Instance._isDriving)
                {
                    if (GUI.Button(new Rect(texture_h, btnDistanceFromLeft + nextTextBtnCount * btnDistanceTop, btnWidth, btnHeight), TextsManager._textsList[128]))
                    {
                        _Email_Open();
                    }
                    nextTextBtnCount++;
                }


                // online store
                if (!PlayerController.Instance._isDriving && Application.loadedLevelName == "PlayerHouse")
                {
                    if (GUI.Button(new Rect(texture_h, btnDistanceFromLeft + nextTextBtnCount * btnDistanceTop, btnWidth, btnHeight), TextsManager._textsList[99]))
                    {
                        _OnlineStore_Open();
                    }
                    nextTextBtnCount++;
                }

                // retire
                if (!PlayerController.Instance._isDriving)
                {
                    if (GUI.Button(new Rect(texture_h, btnDistanceFromLeft + nextTextBtnCount * btnDistanceTop, btnWidth, btnHeight), TextsManager._textsList[229]))
                    {
                        // Only the flag changes here. The confirmation appears on the next GUI
                        // pass.
                        _playerWantsToRetire = true;
                    }
                    nextTextBtnCount++;
                }

                // request warrant
                if (PlayerController.Instance._isDriving)
                {
                    if (GUI.Button(new Rect(texture_h, btnDistanceFromLeft + nextTextBtnCount * btnDistanceTop, btnWidth, btnHeight), TextsManager._textsList[185]))
                    {
                        // The computer is left before the warrant request is made.
                        _ExitComputer();
                        GameManager.Instance._Player_Warrant_Request();
                    }
                    nextTextBtnCount++;
                }
                //space
                nextTextBtnCount++;

                // exit computer
                if (GUI.Button(new Rect(texture_h, btnDistanceFromLeft + nextTextBtnCount * btnDistanceTop, btnWidth, btnHeight), TextsManager._textsList[43]))
                {
                    _ExitComputer();
                }
                nextTextBtnCount++;
            }
            else
            {
                // Confirmation layout: label on row 0, cancel on row 2 and the retire button on
                // row 4, with blank rows between them.
                GUI.Label(new Rect(texture_h, btnDistanceFromLeft + nextTextBtnCount * btnDistanceTop, btnWidth, btnHeight), TextsManager._textsList[5], "npcCenter");
                nextTextBtnCount++;

                // space
                nextTextBtnCount++;

                // cancel retire
                if (GUI.Button(new Rect(texture_h, btnDistanceFromLeft + nextTextBtnCount * btnDistanceTop, btnWidth, btnHeight), TextsManager._textsList[11]))
                {
                    _playerWantsToRetire = false;
                }
                nextTextBtnCount++;

                // space
                nextTextBtnCount++;

                // exit playing
                if (GUI.Button(new Rect(texture_h, btnDistanceFromLeft + nextTextBtnCount * btnDistanceTop, btnWidth, btnHeight), TextsManager._textsList[10]))
                {
                    // Leaving the game is handed to GameManager. Nothing here clears
                    // _playerWantsToRetire.
                    GameManager.Instance._Player_RETIRE();
                }
                nextTextBtnCount++;
            }

            // close window box
            GUI.EndGroup();
        }
    }

    void _Gui_Screen_Email()
    {
        if (!_emailOpen) return;
        if (GameManager.Instance._playerIsAccessingOnlineStore) return;
        if (PlayerController.Instance == null) return;
        if (GameManager.Instance._gameState != _eGameState.playing) return;

        GUI.skin = gui1_email;

        if (PlayerController.Instance._isUsingComputer)
        {
            // set window
            float w = _emailBackground.width;
            float h = _emailBackground.height;
            float x = Screen.width / 2 - w / 2;
            float y = Screen.height / 2 - h / 2;

            float btnWidth = _emailButtonWidth;
            float btnHeight = _emailButtonHeigth;
            float nextTextBtnCount = 0; // numero de botao na sequencia

            // open window box
            GUI.BeginGroup(new Rect(x, y, w, h));
            GUI.DrawTexture(new Rect(0, 0, w, h), _emailBackground);

            // Emails
            List<EmailData> emails = GameManager.Instance._getUserData_emailsList;
            // The list is walked backwards, so the last entry appears at the top. Rows are stacked
            // by button height with no gap.
            for (int i = emails.Count - 1; i >= 0; i--)
            {
                string msg_read = string.Empty;
                // Unread emails get a bracketed text prefix before the sender.
                if (!emails[i]._readed)
                {
                    msg_read = "[" + TextsManager._textsList[344] + "] ";
                }

                if (GUI.Button(new Rect(_emailColumX, _emailColumY + nextTextBtnCount * btnHeight, btnWidth, btnHeight), msg_read + emails[i]._from))
                {
                    // Clicking stores the list's own entry as the selection and reports it to
                    // GameManager as read.
                    _Email_ReadEmail(emails[i]);
                }
                nextTextBtnCount++;
            }

            // Email Message
            if (_emailSelected != null && _emailSelected._emailID != _eEmailRegistry.none)
            {
                GUI.Label(new Rect(_emailBodyX, _emailBodyY, _emailBodyWidth, _emailBodyHeight), TextsManager._emailsList[(int)_emailSelected._emailID], "npcBlackText");
            }

            // exit email
            if (GUI.Button(new Rect(w - 42, 2, 40, 20), "X"))
            {
                _Email_Close();
            }

            GUI.EndGroup();
        }
    }

    // LOJA
    void _Gui_Screen_OnlineStore()
    {
        // validações
        if (GameManager.Instance._gameState != _eGameState.playing) return;
        if (!GameManager.Instance._playerIsAccessingOnlineStore) return;
        if (PlayerController.Instance == null) return;
        if (PlayerController.Instance._isDriving) return;
        // The store entry screen hides itself while the house-items view is active.
        if (GameManager.Instance._playerIsAccessingOnlineStore_houseItems) return;

        GUI.skin = gui1;

        if (PlayerController.Instance._isUsingComputer)
        {
            float x = Screen.width / 2 - _store_width / 2;
            float y = Screen.height / 2 - _store_height / 2;

            float btnStartX = _store_btnStartX;
            float btnStartY = _store_btnStartY;
            float btnWidth = _store_btnWidth;
            float btnHeight = _store_btnHeight;
            float nextTextBtnCount = 0; // numero de botao na sequencia
            // The row pitch is the button height plus 3, so the close button sits two rows (66 px)
            // below the house-items button.
            float nextBtnCount = btnHeight + 3;

            // open window box
            GUI.BeginGroup(new Rect(x, y, _store_width, _store_height));
            GUI.Box(new Rect(0, 0, _store_width, _store_height), string.Empty);

            // buttons
            // house itens
            if (GUI.Button(new Rect(btnStartX, btnStartY + nextTextBtnCount * nextBtnCount, btnWidth, btnHeight), TextsManager._textsList[266]))
            {
                GameManager.Instance._Player_OnlineStore_CheckingHouseItems();
            }
            nextTextBtnCount++;

            // spacing
            nextTextBtnCount++;

            // close
            if (GUI.Button(new Rect(btnStartX, btnStartY + nextTextBtnCount * nextBtnCount, btnWidth, btnHeight), TextsManager._textsList[43]))
            {
                _OnlineStore_Close();
            }
            nextTextBtnCount++;

            // close window box
            GUI.EndGroup();
        }
    }

    // Email system
    void _Email_Open()
    {
        _emailOpen = true;
    }

    void _Email_Close()
    {
        _emailOpen = false;
    }

    void _Email_ReadEmail(EmailData emailToRead)
    {
        _emailSelected = emailToRead;
        // The same object reference drawn in the list is passed on.
        GameManager.Instance._Player_EmailSetAsReaded(_emailSelected);
    }

    void _ExitComputer()
    {
        PlayerController.Instance._Interact_StopUsingComputer();
    }

    void _OnlineStore_Open()
    {
        // Opening and closing go through GameManager. This class only reads
        // _playerIsAccessingOnlineStore to decide which screen draws.
        GameManager.Instance._Player_OnlineStore_Open();
    }

    void _OnlineStore_Close()
    {
        GameManager.Instance._Player_OnlineStore_Close();
    }    
}
