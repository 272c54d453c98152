/*
 * Manages the player's house furniture and the computer store screen used to buy variants of it.
 * Each HouseObjData entry, indexed by its _eHouseObjs value, owns a set of variation objects.
 * _houseObjsPreview holds the variant chosen while browsing, and _houseObjsSaved holds the variant
 * kept in GameManager's user data. Start loads the saved layout after one second. In OnGUI, the
 * store grid opens an item; its arrows cycle the preview, buying copies the previews into the
 * saved data, and closing reloads the saved layout and unlocks the camera.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerHouseManager : MonoBehaviour {

	
	
	// references
	private static PlayerHouseManager instance;
	public GUISkin gui1;
	
	// store
	public float _store_width = 800f;
	public float _store_height = 600f;
	public float _store_btnStartX = 10f;
	public float _store_btnStartY = 110f;
	public float _store_btnWidth = 120f;
	public float _store_btnHeight = 30f;
	
	public float _store_pictureSize = 64f;
	public float _store_pictureSpaceX = 64f;
	public float _store_pictureSpaceY = 64f;
	/// <summary>
	/// Stored as a float because it is compared against the float column counter in the store grid.
	/// </summary>
	public float _store_itemsPerLine = 5f;
	
	public List<HouseObjData> _houseObjsList;
	
	/// <summary>
	/// Number of variants the arrows cycle through, indices 0 to 2 with the default. Each object's
	/// _objsVariations and _objsCosts must have at least this many entries.
	/// </summary>
	public int _houseMaxQtyPerObj = 3;
	public int _houseMaxObjTypes = 14;
	
	/// <summary>
	/// Both lists are indexed by (int)_eHouseObjs. An entry of -1 means every variant of that type
	/// is hidden.
	/// </summary>
	public List<int> _houseObjsPreview; // which prefab was choosen
	public List<int> _houseObjsSaved; // which prefab is displayed
	
	// camera interactions
	public Transform[] _cameraPreviewPos;
	/// <summary>
	/// This array and _cameraPreviewPos are indexed by the store button index passed to
	/// _Interact_Start, so they must line up with _houseObjsList.
	/// </summary>
	public Transform[] _cameraPreviewTarget;
	
	public bool _interacting;
	public HouseObjData _objSelectedToInteract;
	/// <summary>
	/// Variant index used both for the price shown and for the purchase in _Interact_Buy.
	/// </summary>
	public int _itemSelectedToBuy;
	
	public float _interact_width = 400f;
	public float _interact_height = 200f;
	public float _interact_arrowX1 = 10f;
	public float _interact_arrowY = 30f;
	public float _interact_arrowX2 = 10f;
	public float _interact_arrowWidth = 80f;
	public float _interact_arrowHeight = 80f;
	public float _interact_textY = 80f;
	
	
	
	
	
	
	
	
    /*======================
	// GETS / SETS
	=======================*/   
	public static PlayerHouseManager Instance {
        get { return instance; }
    }
	
	
	
	/*======================
	// LOADERS
	=======================*/
    void Awake () {
        // A second manager destroys itself, so Instance always refers to the first one that woke.
        if(instance != null) {
            Destroy(gameObject);
            return;
        }
        instance = this;
    }
	 
    // Use this for initialization
	void Start () {
		Invoke("_ShowObj_LoadAll", 1f);
	}
	
	
	
	
	
	
	
	
	/*=================================
	 * 
	 * 
	GUI
	 * 
	 * 
	=================================*/
	void OnGUI () {
		GUI.depth = 1;
		
		_Gui_Screen_OnlineStore();
		_Gui_Screen_Interacting();
	}
	
	
	
	/*=================
	// GUI STORE
	=================*/
	void _Gui_Screen_OnlineStore () {
		// The store grid draws only while playing, browsing the house-items section of the store,
		// on foot, and with no item open. The last check makes the grid and the interaction panel
		// mutually exclusive.
		if (GameManager.Instance._gameState != _eGameState.playing) {
			return;
		}
		
		if (!GameManager.Instance._playerIsAccessingOnlineStore) {
			return;
		}
		
		if (PlayerController.Instance == null) {
			return;
		}
		
		if (PlayerController.Instance._isDriving) {
			return;
		}
		
		if (!GameManager.Instance._playerIsAccessingOnlineStore_houseItems) {
			return;
		}
		
		if (_interacting) {
			return;
		}
		
		
		GUI.skin = gui1;
		if (PlayerController.Instance._isUsingComputer) {
			// Centers the panel: on a 1920x1080 screen an 800x600 store sits at (560, 240).
			float _width = Screen.width / 2 - _store_width / 2;
			float _height = Screen.height / 2 - _store_height / 2;
			
			float _y = 0f;
			float _x = 0f;
			
			// Cell pitch is the spacing plus 3 pixels, which is 67 with the defaults.
			float _nextPictureY = _store_pictureSpaceY + 3;
			float _nextPictureX = _store_pictureSpaceX + 3;
			
			GUI.BeginGroup (new Rect (_width, _height, _store_width, _store_height));
			GUI.Box (new Rect (0, 0, _store_width, _store_height), TextsManager._textsList[99]);
			
			for (int i=0; i < _houseObjsList.Count; i++) {
				// Wraps after _store_itemsPerLine buttons. With 5 per line, item 5 lands at column
				// 0, row 1, at (10, 177).
				if (_x >= _store_itemsPerLine) {
					_x = 0;
					_y++;
				}
				// Each object's first picture is its icon, and the button index i is also passed
				// on as the camera slot.
				if (GUI.Button (new Rect(_store_btnStartX + _x * _nextPictureX, _store_btnStartY + _y * _nextPictureY, _store_pictureSize, _store_pictureSize), _houseObjsList[i]._objsPictures[0])) {
					_Interact_Start(i, _houseObjsList[i]);
				}
				_x ++;
			}
			
			// close
			if (GUI.Button (new Rect((_store_width / 2) - (_store_btnWidth / 2), _store_height - 5  - _store_btnHeight, _store_btnWidth, _store_btnHeight), TextsManager._textsList[43])) {
				GameManager.Instance._Player_OnlineStore_StopCheckHouseItems();
			}
			_y++;
			
			GUI.EndGroup();
		}
	}
	
	
	
	
	
	
	
	
	
	
	
	/*=========================
	// GUI - INTERACTING WITH PRODUCT
	=========================*/
	void _Gui_Screen_Interacting () {
		
		if (!GameManager.Instance._playerIsAccessingOnlineStore_houseItems) {
			return;
		}
		
		if (!_interacting) {
			return;
		}
		
		
		
		GUI.skin = gui1;
		// The interaction panel also needs the player to be at the computer; the guards above do
		// not check game state or driving.
		if (PlayerController.Instance._isUsingComputer) {
			float _width = Screen.width / 2 - _interact_width / 2;
			float _height = Screen.height / 2 - _interact_height / 2;
			
			GUI.BeginGroup (new Rect (_width, _height, _interact_width, _interact_height));
			GUI.Box (new Rect (0, 0, _interact_width, _interact_height), TextsManager._textsList[99]);
			
			// left
			if (GUI.Button (new Rect (_interact_arrowX1, _interact_arrowY, _interact_arrowWidth, _interact_arrowHeight), "<")) {
				// The arrows change the previewed variant in the scene, and _itemSelectedToBuy
				// follows it, which updates the price below.
				_ShowObj_Decrement(_objSelectedToInteract._myType);
			}
			// right
			if (GUI.Button (new Rect (_interact_arrowX2, _interact_arrowY, _interact_arrowWidth, _interact_arrowHeight), ">")) {
				_ShowObj_Increment(_objSelectedToInteract._myType);
			}
		
			// text
			float _money = _objSelectedToInteract._objsCosts[_itemSelectedToBuy];
			// The label turns green when the price is within the player's money. This <= matches
			// the >= test in _Interact_Buy.
			if (_money <= GameManager.Instance._getUserData_money) {
				GUI.Label(new Rect(0, _interact_textY, _interact_width, 80), TextsManager._textsList[101] + " $" + _money.ToString(), "npcCenterGreen");				
			}
			else {
				GUI.Label(new Rect(0, _interact_textY, _interact_width, 80), TextsManager._textsList[101] + " $" + _money.ToString(), "npcCenterRed");				
			}
			GUI.Label(new Rect(0, _interact_textY + 35, _interact_width, 80), TextsManager._textsList[364] + " $" + GameManager.Instance._getUserData_money.ToString("f2") + string.Empty, "npcCenter");
			
			
			
			
			// submit
			if (GUI.Button (new Rect ((_interact_width / 2) - (_store_btnWidth / 2), _interact_height - 10 - (_store_btnHeight*2), _store_btnWidth, _store_btnHeight), TextsManager._textsList[188])) {
				_Interact_Buy();
			}
			
			// exit
			if (GUI.Button (new Rect ((_interact_width / 2) - (_store_btnWidth / 2), _interact_height - 5 - _store_btnHeight, _store_btnWidth, _store_btnHeight), TextsManager._textsList[43])) {
				_Interact_Close();
			}
			GUI.EndGroup();
		}
	}
	
	
	
	
	
	
	
	
	
	/*=====================
	//INCREMENTAR/DECREMENTAR obj
	=====================*/
	public void _ShowObj_Increment (_eHouseObjs objType) {
		// Starts from the variant currently previewed for this type, not from _itemSelectedToBuy.
		// With max 3, the index goes 2 to 0, and -1 goes to 0.
		_itemSelectedToBuy = _houseObjsPreview[(int)objType];
		_itemSelectedToBuy ++;
		if (_itemSelectedToBuy >= _houseMaxQtyPerObj) { // show initial item
			_itemSelectedToBuy = 0;
		}
		_ShowObj_Direct( objType, _itemSelectedToBuy );
	}	
	
	public void _ShowObj_Decrement (_eHouseObjs objType) {
		// Wraps backwards: 0 goes to 2, and -1 becomes -2, which also goes to 2.
		_itemSelectedToBuy = _houseObjsPreview[(int)objType];
		_itemSelectedToBuy --;
		if (_itemSelectedToBuy < 0) { // show first item
			_itemSelectedToBuy = _houseMaxQtyPerObj -1;
		}
		_ShowObj_Direct( objType, _itemSelectedToBuy );
	}
	
	
	
 
	
	
	/*=====================
	// SHOW DIRECT IT - no store
	=====================*/
	public void _ShowObj_Direct (_eHouseObjs objType, int nr) {
		// Records the preview first, then hides every variant of the type. _currentItemBought is
		// overwritten by every shown variant, including ones only browsed.
		_houseObjsPreview[(int)objType] = nr;
		
		// hide all
		for (int i=0; i<_houseObjsList[(int)objType]._objsVariations.Length;i++) {
			_houseObjsList[(int)objType]._objsVariations[i].SetActive(false);
		}		
		if (nr != -1) { // in some cases -1 is sent to hide 
			// show one
			_houseObjsList[(int)objType]._objsVariations[nr].SetActive(true);
			_houseObjsList[(int)objType]._currentItemBought = nr;
		}
	}
	
	
	/*=======================
	// SAVE
	=======================*/
	public void _ShowObj_SaveAll () {
		// Hides all variants of every type, then saves and shows each preview. The loop runs over
		// _houseObjsPreview, so _houseObjsSaved must be at least as long, and list order must
		// match _eHouseObjs.
		for (int i=0 ; i < _houseObjsList.Count ; i++) { // hide all previous ones
			for (int a=0; a<_houseObjsList[i]._objsVariations.Length;a++) {
				_houseObjsList[i]._objsVariations[a].SetActive(false);
			}
		}
		
		// Save all - creates a copy from preview to the saved list
		for (int i=0 ; i < _houseObjsPreview.Count ; i++) {
			_houseObjsSaved[i] = _houseObjsPreview[i];
			GameManager.Instance._setUserData_houseObjSaved(i, _houseObjsSaved[i]); // save last preview
			
			_ShowObj_Direct((_eHouseObjs)i, _houseObjsSaved[i]); // load initial prefabs from house saved
		}
		SystemManager._SaveLog(name, "All objs in house saved!");
	}
	
	
	
	
	
	
	
	
	/*=======================
	// LOAD BUILD SAVES
	=======================*/	
	public void _ShowObj_LoadAll () {
		for (int i=0 ; i < _houseObjsList.Count ; i++) { // hide all previous ones
			for (int a=0; a<_houseObjsList[i]._objsVariations.Length;a++) {
				_houseObjsList[i]._objsVariations[a].SetActive(false);
			}
		}
		
		// Replaces each saved entry with GameManager's stored value and shows it. Through
		// _ShowObj_Direct this also resets the preview list to the saved values.
		for (int i=0 ; i < _houseObjsSaved.Count ; i++) {
			_houseObjsSaved[i] = GameManager.Instance._getUserData_houseObjSaved(i);
			_ShowObj_Direct((_eHouseObjs)i, _houseObjsSaved[i]); // load initial prefabs from house saved
		}
		SystemManager._SaveLog(name, "All objs in house loaded!");
	}
	
	
	
	
	
	
	
	
	/*===========================
	// HOUSE INTERACTIONS
	===========================*/
	// starts *\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//
	public void _Interact_Start (int nr, HouseObjData objChoosen) {
		// Opens one item. The increment/decrement pair below leaves the preview at a valid index:
		// a preview of 1 goes to 2 and back to 1, while -1 becomes 0 and then 2.
		_objSelectedToInteract = objChoosen;
		_interacting = true;
		
		_itemSelectedToBuy = _objSelectedToInteract._currentItemBought;
		
		// when open it up, a item will be changed but item array index will be slightly changed, causing an out of index on sold items
			_ShowObj_Increment(_objSelectedToInteract._myType);
			_ShowObj_Decrement(_objSelectedToInteract._myType);
		
		
		
		
		// show variations of items from the player's house
		CameraManager.Instance._SetCam_LockedToPosition(_cameraPreviewPos[nr].position, _cameraPreviewPos[nr].rotation, _cameraPreviewTarget[nr].transform);
	}
	
	
	
	// submit unique house object purchase *\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//
	public void _Interact_Buy () {
		// On purchase, the chosen variant is recorded and _ShowObj_SaveAll persists the preview of
		// every type, not only this one.
		if (GameManager.Instance._getUserData_money >= _objSelectedToInteract._objsCosts[_itemSelectedToBuy]) {
			GameManager.Instance._Player_OnlineStore_BuyItem(_objSelectedToInteract, _itemSelectedToBuy);
			
			// set what is preview set
			_objSelectedToInteract._currentItemBought = _itemSelectedToBuy;
			
			_ShowObj_SaveAll();
			
			// close
			_Interact_Close();
		}
		else {
			// When the player cannot afford it, a help message appears and the panel stays open.
			GameManager.Instance._Game_ShowGenericMsgOnScreen(_eHudHelpMsgs.youDontHaveEnoughMoney, string.Empty);
		}
	}
	
	
	
	
	
	
	
	
	
	
	
	
	// close *\\//*\\//*\\//*\\//*\\//*\\//*\\//*\\//
	public void _Interact_Close () {
		_interacting = false;
		// Replaces the selection with a fresh HouseObjData instead of null.
		_objSelectedToInteract = new HouseObjData();
		
		// Reloading from saved data discards any preview that was browsed but not bought.
		_ShowObj_LoadAll(); // reset to original again
		
		CameraManager.Instance._SetCam_UnLockFromPosition();
	}
	
	
	
	
}
