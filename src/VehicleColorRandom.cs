/*
 * Gives a car a random body colour at Start, or, when _getMatFromThisScript is set, copies that
 * other script's material. The chosen material is written into slot _arrayPosition of each listed
 * renderer's material array.
 */
using UnityEngine;

public class VehicleColorRandom : MonoBehaviour
{
	public Material _materialToChange;
	public int _arrayPosition;
	public Renderer[] _meshsToApply;
	public Color _colorRandomized;
	public VehicleColorRandom _getMatFromThisScript;
	
	void Start()
	{
		_MakeRandomColor();
	}
	
	void _MakeRandomColor()
	{
		//do random
		if(_getMatFromThisScript == null)
		{
			// The integer Random.Range excludes its upper bound, so i is 0 to 21. Values 0 to 3
			// each give one colour. Each three-value band gives 3/22 odds. Color.grey and
			// Color.gray are the same value, so grey comes up 6 times in 22.
			int i = Random.Range(0, 22);
			if(i == 0) { _colorRandomized = Color.blue; } //_eColor.blue;
			else if(i == 1) { _colorRandomized = new Color(0.0180f, 0.0098f, 0.0056f, 1.0f); } //_eColor.brown;
			else if(i == 2) { _colorRandomized = new Color(0.0100f, 0.1660f, 0.0110f, 1.0f); } //_eColor.green;
			else if(i == 3) { _colorRandomized = new Color(0.0277f, 0.0100f, 0.1660f, 1.0f); } //_eColor.purple;
			else if(i >= 4 && i <= 6) { _colorRandomized = Color.yellow; } //_eColor.yellow;
			else if(i >= 7 && i <= 9) { _colorRandomized = Color.red; } //_eColor.red;
			else if(i >= 10 && i <= 12) { _colorRandomized = Color.black; } //_eColor.black;
			else if(i >= 13 && i <= 15) { _colorRandomized = Color.white; } //_eColor.white;
			else if(i >= 16 && i <= 18) { _colorRandomized = Color.grey; } //_eColor.silver;
			else { _colorRandomized = Color.gray; } //_eColor.gray;
			
			// The colour is set on the material asset itself, so every renderer using that
			// material shows it.
			_materialToChange.SetColor("_Color", _colorRandomized);
			
			for(int m = 0; m < _meshsToApply.Length; m++)
			{
				// The materials property returns an array, so the edited array has to be assigned
				// back.
				Material[] materials = _meshsToApply[m].materials;
				materials[_arrayPosition] = _materialToChange; //whancho selector
				_meshsToApply[m].materials = materials;
			}
		}
		else
		{
			//get from style 1 controller
			Invoke("_FixColorRelatedToMesh", 2.0f);
		}
	}
	
	/// <summary>
	/// This runs 2 seconds after Start, so the source script's own Start has already set its
	/// colour.
	/// </summary>
	void _FixColorRelatedToMesh()
	{
		for(int m = 0; m < _meshsToApply.Length; m++)
		{
			Material[] materials = _meshsToApply[m].materials;
			materials[_arrayPosition] = _getMatFromThisScript._materialToChange; //whancho selector
			_meshsToApply[m].materials = materials;
		}
	}
}
