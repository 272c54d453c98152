using UnityEngine;

// Door, scene-change and service spot the player uses (tagged "interact")
public class InteractionType : MonoBehaviour
{
	public _eInteractionType _interactionType;
	public _eSpawnPlayerPlace _destinyPlaceForDoor;//where a map change leads
	public GameObject _doorObj;//door leaf, removed once open
	public bool _doorOpen;
	
	//warrant or someone inside let us in
	public void _UnlockDoor()
	{
		_doorOpen = true;
		// Unlocking only deactivates the leaf object, so it stays in the scene; kicking destroys
		// it.
		_doorObj.SetActive(false);
	}
	
	public void _BreakDoorWithKick()
	{
		_doorOpen = true;
		Destroy(_doorObj);
	}
}
