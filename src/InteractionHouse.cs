using UnityEngine;

// Furniture the player uses at home (sofa nap, tv, shower); the player takes its place
public class InteractionHouse : MonoBehaviour
{
	public _eHouseObjs _houseObjType;
	public Transform _camPosForAnimation;
	public Transform _camTarget;
	public GameObject _activeWhileUsing;//tv screen, shower water
	
	public void _InteractionStart()
	{
		if(_activeWhileUsing != null){
			_activeWhileUsing.SetActive(true);
		}
	}
	
	public void _InteractionEnd()
	{
		if(_activeWhileUsing != null){
			_activeWhileUsing.SetActive(false);
		}
	}
}
