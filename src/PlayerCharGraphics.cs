/*
 * Swaps the player's clothing meshes between an on-duty and an off-duty set and toggles held item
 * objects. The choice of set follows GameManager's duty mode. The equipped index within each set
 * comes from GameManager's user data, and the chosen set's vanish texture is written into the body
 * material. Items are hidden in Awake, and the matching clothes are shown in Start. Showing the
 * hand bag also tells the animation to hold it and clears the player's gun, melee and driving
 * permissions.
 */
using UnityEngine;

public class PlayerCharGraphics : MonoBehaviour {

    public ClothesData[] _onDutyGraphics;
    public ClothesData[] _offDutyGraphics;

    public Renderer _bodyTexturePlace;

    [SerializeField]
    private GameObject[] _graphicsItems;

    public CharacterAnimation _animation;

    // Use this for initialization
    void Awake()
    {
        // All items are hidden before Start, so the character begins with empty hands and no
        // right-hand item animation.
        _Items_HideAll();
    }

    void Start()
    {
        _ShowCharacter();
    }

    public void _HideCharacter()
    {
        _Graphics_BodyHideAll();
    }

	public void _ShowCharacter()
    {
        if (PlayerController.Instance == null)
        {
            SystemManager._SaveLog(name, "PLAYER CHARACTER NOT FOUND", true);
            return;
        }

        // A duty mode that is neither offDuty nor onDuty leaves the current clothes untouched.
        if (GameManager.Instance._dutyMode == _eDutyMode.offDuty)
        {
            _Graphics_BodySetCivilian();
        }
        else if (GameManager.Instance._dutyMode == _eDutyMode.onDuty)
        {
            _Graphics_BodySetOfficer();
        }
    }

    public void _Graphics_BodySetOfficer()
    {
        if (PlayerController.Instance == null)
        {
            SystemManager._SaveLog(name, "PLAYER CHARACTER NOT FOUND", true);
            return;
        }

        _Graphics_BodyHideAll();

        // The equipped index is used directly, so it must be below _onDutyGraphics.Length.
        int selected = GameManager.Instance._getUserData_clothesOnDutyEquipped;
        _onDutyGraphics[selected]._Show();
        // Accessing .material gives this renderer its own material instance, and the outfit's
        // texture is assigned to its "_VanishMap" property.
        _bodyTexturePlace.material.SetTexture("_VanishMap", _onDutyGraphics[selected]._bodyTextureVanish);
    }

    public void _Graphics_BodySetCivilian()
    {
        if (PlayerController.Instance == null)
        {
            SystemManager._SaveLog(name, "PLAYER CHARACTER NOT FOUND", true);
            return;
        }

        _Graphics_BodyHideAll();
        int selected = GameManager.Instance._getUserData_clothesOffDutyEquipped;
        _offDutyGraphics[selected]._Show();
        _bodyTexturePlace.material.SetTexture("_VanishMap", _offDutyGraphics[selected]._bodyTextureVanish);
    }

    public void _Graphics_BodyHideAll()
    {
        // Both sets are hidden before one outfit is shown, so at most one outfit from these arrays
        // is visible after a set call.
        for (int i = 0; i < _onDutyGraphics.Length; i++)
        {
            _onDutyGraphics[i]._Hide();
        }

        for (int i = 0; i < _offDutyGraphics.Length; i++)
        {
            _offDutyGraphics[i]._Hide();
        }
    }

    public void _Items_HideAll()
    {
        for (int i = 0; i < _graphicsItems.Length; i++)
        {
            // Empty slots in the array are skipped, so a gap in the inspector list does not throw.
            if (_graphicsItems[i] != null)
            {
                _graphicsItems[i].SetActive(false);
            }
        }

        _animation._ItemRightHand_CancelAll();
    }

    public void _Items_ShowItem(_eItems itemToShow)
    {
        // The enum value is the array index, so the order of _graphicsItems must match _eItems.
        int item = (int)itemToShow;
        _graphicsItems[item].SetActive(true);

        // Only the hand bag changes player permissions. _Items_HideItem and _Items_HideAll do not
        // give back gun, melee or driving.
        if (itemToShow == _eItems.handBag)
        {
            _animation._ItemRightHand_HandBag();
            PlayerController.Instance._canUseGun = false;
            PlayerController.Instance._canUseMelee = false;
            PlayerController.Instance._canDrive = false;
            SystemManager._SaveLog(name, "MUDANDO ITEM PARA TUTORIAL", false);
        }
    }

    public void _Items_HideItem(_eItems itemToShow)
    {
        int item = (int)itemToShow;
        _graphicsItems[item].SetActive(false);
    }

}
