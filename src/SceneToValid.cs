/*
 * Component storing one _eScenes value set in the inspector.
 */
using UnityEngine;

public class SceneToValid : MonoBehaviour {
	public _eScenes _sceneToValid;
}
