/*
 * Turns every listed clothing object on or off together, for an outfit that also carries a body
 * texture.
 */
using UnityEngine;

[System.Serializable]
public class ClothesData
{
	public GameObject[] _clothesToActivate;
	public Texture _bodyTextureVanish;
	

	public void _Hide()
	{
		for( int i = 0; i < _clothesToActivate.Length; i++ )
		{
			_clothesToActivate[ i ].SetActive( false );
		}
	}
	public void _Show()
	{
		for( int i = 0; i < _clothesToActivate.Length; i++ )
		{
			_clothesToActivate[ i ].SetActive( true );
		}
	}
}
