/*
 * Passes the inspector-assigned path to Easing.easeController once, when the component starts.
 */
using UnityEngine;

public class EndSceneScript : MonoBehaviour {

	public PathController path;

	void Start () {
		Easing.easeController(path);
	}
	
	void Update () {
	
	}
}
