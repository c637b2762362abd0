/*
 * Moves an object with WASD: A and D push it along its local right axis, W and S along its local
 * up, and autoGO adds a steady push opposite right; velocity is then clamped, flattened to x and
 * z, damped and added to the position, with z held between minZ and maxZ.
 */
using UnityEngine;

public class ShipCommanderTest : MonoBehaviour
{

	Vector3 velocity;
	
	public float maxZ;
	
	public float minZ;
	
	public float XVelMax;
	public float ZVelMax;

	
	public float accelMul;
	
	public bool autoGO;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	

	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKey(KeyCode.A))
		{
			// Velocity is a per-frame step, not per second: with accelMul 10 and a 0.02 s frame, A
			// adds 0.2 along right.
			velocity += this.transform.right * Time.deltaTime * accelMul;
		}
		if(Input.GetKey(KeyCode.D))
		{
			velocity -= this.transform.right * Time.deltaTime * accelMul;
		}

		if(Input.GetKey(KeyCode.W))
		{
			velocity += this.transform.up * Time.deltaTime * accelMul;
		}
		if(Input.GetKey(KeyCode.S))
		{
			velocity -= this.transform.up * Time.deltaTime * accelMul;
		}

		if(autoGO)
		{
			velocity -= this.transform.right * Time.deltaTime * accelMul * 0.2f;
		}
		
		
		float newVelX = velocity.x;
		float newVelZ = velocity.z;
		
		newVelX = Mathf.Clamp(newVelX, -XVelMax, XVelMax);
		newVelZ = Mathf.Clamp(newVelZ, -ZVelMax, ZVelMax);
		
		velocity = new Vector3(newVelX, 0, newVelZ);
		
		
		// Shrinks velocity by 5% each frame so it fades once keys are released; the move below
		// uses the clamped values from before this shrink.
		velocity = velocity*0.95f;
		
		transform.position += new Vector3(newVelX, 0, newVelZ);
		
		if(this.transform.position.z>maxZ)
		{
			this.transform.position = 
				new Vector3(this.transform.position.x, this.transform.position.y, maxZ);
			
			velocity = new Vector3(velocity.x, velocity.y, 0);
		}
		
		if(this.transform.position.z<minZ)
		{
			this.transform.position = 
				new Vector3(this.transform.position.x, this.transform.position.y, minZ);
			
			velocity = new Vector3(velocity.x, velocity.y, 0);
		}
		
	}
}
