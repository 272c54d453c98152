/*
 * Recolours a car shown for sale. The enum value is mapped to a colour, which is stored in
 * _colorChoosen, set on the material asset, and applied to slot _arrayPosition of each renderer.
 */
using UnityEngine;

public class VehicleSellInteraction : MonoBehaviour
{
	public Material _materialToChange;
	public int _arrayPosition;
	public Renderer[] _meshsToApply;
	public Color _colorChoosen;
	public _eVehiclePoliceType _policeType = _eVehiclePoliceType.none; //just to give in userdata
	public _eVehicleCivilianType _civilianType = _eVehicleCivilianType.none; //just to give in userdata

	// Use this for initialization
	void Start()
	{
	}
	//--------------------
	
	public void _ChangeColor (_eColors colorToPick)
	{
		// Named Unity colours are used where they exist. The others are hand-set RGB values with
		// alpha 1.
		if(colorToPick == _eColors.black)
		{
			_colorChoosen = Color.black;
		}
		else if(colorToPick == _eColors.red)
		{
			_colorChoosen = Color.red;
		}
		else if(colorToPick == _eColors.white)
		{
			_colorChoosen = Color.white;
		}
		else if(colorToPick == _eColors.silver)
		{
			_colorChoosen = new Color(0.75f, 0.75f, 0.75f, 1.0f);
		}
		else if(colorToPick == _eColors.yellow)
		{
			_colorChoosen = Color.yellow;
		}
		else if(colorToPick == _eColors.green)
		{
			_colorChoosen = new Color(0.01f, 0.166f, 0.011f, 1.0f);
		}
		else if(colorToPick == _eColors.blue)
		{
			_colorChoosen = Color.blue;
		}
		else if(colorToPick == _eColors.gray)
		{
			_colorChoosen = Color.gray;
		}
		else if(colorToPick == _eColors.purple)
		{
			_colorChoosen = new Color(0.0277f, 0.01f, 0.166f, 1.0f);
		}
		else if(colorToPick == _eColors.pink)
		{
			_colorChoosen = new Color(0.166f, 0.02f, 0.08f, 1.0f);
		}
		else if(colorToPick == _eColors.orange)
		{
			_colorChoosen = new Color(0.166f, 0.05f, 0.0056f, 1.0f);
		}
		else if(colorToPick == _eColors.brown)
		{
			_colorChoosen = new Color(0.018f, 0.0098f, 0.0056f, 1.0f);
		}
		else if(colorToPick == _eColors.beige)
		{
			_colorChoosen = new Color(0.166f, 0.13f, 0.08f, 1.0f);
		}
		else
		{
			// Any enum value not matched above falls back to gray.
			_colorChoosen = Color.gray;
		}
		
		// Changing the asset colour changes every renderer that shares this material.
		_materialToChange.color = _colorChoosen;
		
		for(int m = 0; m < _meshsToApply.Length; m++)
		{
			// Reading materials gives this renderer its own material instances, so the colour is
			// set on those as well as on the asset.
			_meshsToApply[m].materials[_arrayPosition].SetColor("_Color", _colorChoosen);
		}
	}
}
