using UnityEngine;

public class TestEvilPlayerPrefs : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Reads the "provafloat" key once at start as a check.
		float x = EvilPlayerPrefs.GetFloat("provafloat");
		Debug.Log(x);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
