/*
 * Draws the wardrobe screen while the player controller reports wardrobe use, and forwards each
 * chosen clothing index to GameManager. _Reset, run two seconds after Start, picks the male or
 * female texture arrays by the stored gender; the drawing code reads only these selected arrays.
 * Off duty, it shows a grid of clothes with a button to go on duty. On duty, it shows a caption
 * and a grid of uniforms, and both modes share the exit button.
 */
using UnityEngine;

public class PlayerWardrobe : MonoBehaviour {

	
	
	
	
	
	
	
	
	
	
	
    
	/*======================
	// GETS / SETS
	=======================*/   
	private static PlayerWardrobe instance;
	public static PlayerWardrobe Instance {
        get { return instance; }
    }
	
	
	
	/*======================
	// LOADERS
	=======================*/
	void OnEnable () {
	}
	void OnDisable () {
	}
	
	
	
    void Awake () {
        // A second instance destroys itself, so Instance stays with the first.
        if(instance != null) {
            Destroy(gameObject);
            return;
        }
        instance = this;
    }
	 
    // Use this for initialization
	void Start () {
		Invoke("_Reset", 2f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	
	
	
	
	
	
	
	
	
	/*=================================
	 * 
	 * 
	GUI
	 * 
	 * 
	=================================*/
	public GUISkin _gui1;
	public Texture2D[] _uniformsAvailable_male;
	public Texture2D[] _clothesAvailable_male;
	
	public Texture2D[] _uniformsAvailable_female;
	public Texture2D[] _clothesAvailable_female;
	
	/// <summary>
	/// These are filled by _Reset from the gender-specific arrays above.
	/// </summary>
	private Texture2D[] _uniformsAvailable;
	private Texture2D[] _clothesAvailable;
	
	
	public float _clothes_width = 800f;
	public float _clothes_height = 600f;
	public float _clothes_pictureSize = 64f;
	
	public float _clothes_btnStartX = 10f;
	public float _clothes_btnStartY = 110f;
	public float _clothes_btnWidth = 120f;
	public float _clothes_btnHeight = 30f;
	
	public float _clothes_pictureSpaceX = 64f;
	public float _clothes_pictureSpaceY = 64f;
	/// <summary>
	/// Stored as a float because it is compared against the float column counter.
	/// </summary>
	public float _clothes_itemsPerLine = 5f;
	
	
	public float _uniforms_btnStartX = 10f;
	/// <summary>
	/// The uniform grid has its own origin, separate from the clothes grid.
	/// </summary>
	public float _uniforms_btnStartY = 110f;
	
	
	
	
	
	
	
	public void _Reset () {
		// Any gender other than male uses the female arrays.
		if (GameManager.Instance._getUserData_gender == _eGender.male) {
			_uniformsAvailable = _uniformsAvailable_male;
			_clothesAvailable = _clothesAvailable_male;
		}
		else {
			_uniformsAvailable = _uniformsAvailable_female;
			_clothesAvailable = _clothesAvailable_female;
		}
	}
	
	
	void OnGUI () {
		GUI.depth = 1;
		GUI.skin = _gui1;
		
		_Gui_ClothsOptions();
	}
	
	
	
	
	
	
	
	
	
	
	void _Gui_ClothsOptions () {
		
		// The wardrobe draws only while a player exists and the game is in the playing state.
		if (PlayerController.Instance == null) {
			return;
		}
		
		if (GameManager.Instance._gameState != _eGameState.playing) {
			return;
		}

		
		
		
		
		if (PlayerController.Instance._isUsingWardrobe) {
			// Centers the panel on screen, the same way as the house store.
			float _width = Screen.width / 2 - _clothes_width / 2;
			float _height = Screen.height / 2 - _clothes_height / 2;
			
			float _y = 0f;
			float _x = 0f;
			
			// Cell pitch is spacing plus 3, which is 67 pixels with the defaults.
			float _nextPictureY = _clothes_pictureSpaceY + 3;
			float _nextPictureX = _clothes_pictureSpaceX + 3;
			
			GUI.BeginGroup (new Rect (_width, _height, _clothes_width, _clothes_height));
			GUI.Box (new Rect (0, 0, _clothes_width, _clothes_height), TextsManager._textsList[257]);

			// offDuty????
			if (GameManager.Instance._dutyMode == _eDutyMode.offDuty) {
				
				// The number of buttons comes from GameManager's off-duty locked array, so
				// _clothesAvailable needs at least that many textures.
				for (int i=0; i < GameManager.Instance._getUserData_clothesOffDutyLocked.Length; i++) {
					if (_x >= _clothes_itemsPerLine) {
						_x = 0;
						_y++;
					}
					if (GUI.Button (new Rect(_clothes_btnStartX + _x * _nextPictureX, _clothes_btnStartY + _y * _nextPictureY, _clothes_pictureSize, _clothes_pictureSize), _clothesAvailable[i])) {
						_ChangeClothes(i);
					}
					_x ++;
				}
			
				// change to onduty
				if (GUI.Button (new Rect((_clothes_width / 2) - (_clothes_btnWidth / 2), _clothes_height - 15 - (_clothes_btnHeight * 2), _clothes_btnWidth, _clothes_btnHeight), TextsManager._textsList[33])) {
					_DutyMode_GoOnDuty();
				}
				_y++;
				
			}
			else {
				// The caption takes row 0; the two increments below push the uniforms to row 2, at
				// y = 110 + 2 * 67 = 244.
				GUI.Label(new Rect(0, _clothes_btnStartY + (_y * _nextPictureY), _clothes_width, 40), TextsManager._textsList[36], "npcCenter");
				
				_y++;
				_y++;
				
				// The count comes from the on-duty locked array, so _uniformsAvailable must be at
				// least that long.
				for (int i=0; i < GameManager.Instance._getUserData_clothesOnDutyLocked.Length; i++) {
					if (_x >= _clothes_itemsPerLine) {
						_x = 0;
						_y++;
					}
					if (GUI.Button (new Rect(_uniforms_btnStartX + _x * _nextPictureX, _uniforms_btnStartY + _y * _nextPictureY, _clothes_pictureSize, _clothes_pictureSize), _uniformsAvailable[i])) {
						// Both grids pass the same kind of bare index to _ChangeClothes; the duty
						// mode is not passed along.
						_ChangeClothes(i);
					}
					_x ++;
				}
			}
			
			
			
			// exit
			if (GUI.Button (new Rect((_clothes_width / 2) - (_clothes_btnWidth / 2), _clothes_height - 5  - _clothes_btnHeight, _clothes_btnWidth, _clothes_btnHeight), TextsManager._textsList[12])) {
				_ExitWardrobe();
			}
			_y++;
			
			GUI.EndGroup();
		}
		
		
		
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	/*===============
	// ON DUTY MODE 
	===============*/
	void _DutyMode_GoOnDuty () {
		GameManager.Instance._Interact_SetOnDuty();
	}
	
	void _ExitWardrobe () {
		PlayerController.Instance._Interact_StopUsingWardrobe();
	}
	void _ChangeClothes (int nrClothes) {
		GameManager.Instance._Player_ChangeCloth(nrClothes);
	}

	
	
	
	
}
