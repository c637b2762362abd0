using UnityEngine;

public class SatelliteBGBehaviour : MonoBehaviour
{
	
	Transform myTransform;
	
	public float x, y, z, w;
	
	// Use this for initialization
	void Start ()
	{
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The rotation axis (x, y, z) runs through the origin; w is the speed in degrees per
		// second.
		myTransform.RotateAround(Vector3.zero, new Vector3(x,y,z), w * Time.deltaTime);
	}
}
