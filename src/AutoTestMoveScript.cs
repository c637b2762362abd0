using UnityEngine;

public class AutoTestMoveScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves left at 4 units per second, scaled by frame time so speed does not depend on frame
		// rate.
		transform.Translate(-4 * Time.deltaTime, 0, 0);
	}
}
