using UnityEngine;

[System.Serializable]
public class HouseObjData
{
    public string _alias;
    public _eHouseObjs _myType;
    public GameObject []_objsVariations;
    public Texture2D[] _objsPictures;
    public int _currentItemBought;
    /// <summary>
    /// Defaults to three entries, but Unity serialization may replace it with the array set in the
    /// inspector.
    /// </summary>
    public float []_objsCosts = new float[3];//varivel para guardar o valor de compra.

    // Use this for initialization
	public HouseObjData ()
    {
        _currentItemBought = 0;
    }
}
