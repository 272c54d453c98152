using UnityEngine;

// New-game cut scene (GameManager._cutScenes[0]): plays for its length, then the game starts
public class CutScene : MonoBehaviour
{
	public float _length = 20f;
	bool _ended;
	
	void Start()
	{
		Invoke("_CutScene_End", _length);
	}
	
	void Update()
	{
		//skip
		if(Input.GetKeyDown(KeyCode.Escape)){
			_CutScene_End();
		}
	}
	
	void _CutScene_End()
	{
		if(_ended){
			return;
		}
		_ended = true;
		GameManager.Instance._Game_StartNORMAL();
		Destroy(gameObject);
	}
}
