using UnityEngine;

public class Grinder_BG_rotator : MonoBehaviour
{
	public float speedMin;
	public float speedMax;
	private float speed;
	
	// Use this for initialization
	void Start () {
		// Each instance gets a random fixed speed within [speedMin, speedMax].
		speed = Random.Range(speedMin, speedMax);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The angle is in radians per second, about the local up axis.
		transform.RotateAroundLocal(Vector3.up, Time.deltaTime * speed);
		
	}
}
