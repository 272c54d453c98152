using UnityEngine;

// Traffic cone / speed radar placed by the player; the interact key picks it back up
public class InteractionItem : MonoBehaviour
{
	public _eTrafficItem _type;
	public GameObject _fatherObj;//the whole placed item
}
