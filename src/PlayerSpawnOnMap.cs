using UnityEngine;

public class PlayerSpawnOnMap : MonoBehaviour {
	
	
    /*======================
	// LOADERS
	=======================*/
	void Start () {
		
		// let's go using it :D
		if (GameManager.Instance != null) {
			// Signals GameManager that a map scene has started. Nothing happens when no
			// GameManager instance exists.
			GameManager.Instance._Game_OnSceneChanged();
		}
		
	}
	
}
