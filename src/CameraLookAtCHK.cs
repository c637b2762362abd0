using UnityEngine;

public class CameraLookAtCHK : MonoBehaviour
{
	
	public Transform target;
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		// A null target throws.
		transform.LookAt(this.target, Vector3.up);
	}
}
