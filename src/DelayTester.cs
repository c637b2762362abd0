using UnityEngine;

public class DelayTester : MonoBehaviour
{
	GUIText text;
	
	// Use this for initialization
	void Start ()
	{
		// Needs a GUIText on the same object, otherwise Update throws.
		text = this.gameObject.GetComponent<GUIText>();
		
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Shows "PUSH" only while Q is held, so input delay can be judged by eye.
		if (Input.GetKey(KeyCode.Q))
		{
			text.text = "PUSH";
		}
		else
			text.text = string.Empty;
	}
}
