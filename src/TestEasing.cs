/*
 * Hands the assigned PathController to Easing.easeController once at start.
 */
using UnityEngine;

public class TestEasing : MonoBehaviour {

	public PathController cnt;

	void Start() {
		Easing.easeController(cnt);
	}
}
