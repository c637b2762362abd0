using UnityEngine;

public class PwRotate : MonoBehaviour
{
	public Vector3 rotSpeed;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// rotSpeed is in degrees per second for each axis.
		transform.Rotate(rotSpeed * Time.deltaTime);
	}
}
