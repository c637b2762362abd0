/*
 * Moves the main camera in two stages: until startAfter seconds have passed it slides along +x at
 * 5 units per second, then it keeps picking a random point within k of its starting position on
 * each axis and easing toward it over about walkTime seconds, facing lookatObject when one is set.
 */
using System;
using UnityEngine;

public class CameraWalker : MonoBehaviour
{
	
	private float v=0;
	private bool positioning = false;
	Vector3 startPos;
	Vector3 currentPos;
	
	Vector3 currentV;
	Vector3 newpos;
	
	private float elapsed = 0.0f;
	
	public Transform lookatObject;
	public float startAfter;
	public float k;
	float kUp = 0;
	public float walkTime;
	
	
	private bool sliding = false;
	
	
	// Use this for initialization
	void Start ()
	{
		// Random points are drawn around this first position, so the slide does not shift where
		// the walk happens.
		startPos = Camera.main.transform.position;
		
		sliding = true;
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		elapsed += Time.deltaTime;
		
		if(sliding)
		{
			Camera.main.transform.position += new Vector3(Time.deltaTime*5, 0, 0);
		}
		
		if(elapsed > startAfter)
		{
			sliding = false;
			if ( ! positioning )
			{
				newpos = new Vector3(
					UnityEngine.Random.Range(startPos.x - k, startPos.x + k),
					UnityEngine.Random.Range(startPos.y - k, startPos.y + k),
					UnityEngine.Random.Range(startPos.z - k, startPos.z + k));
				positioning = true;
				
			}
			
			
			if (positioning)
			{
				Camera.main.transform.position = Vector3.SmoothDamp(Camera.main.transform.position, newpos, ref currentV, walkTime );
				
				if(lookatObject != null){
				Camera.main.transform.LookAt(lookatObject.transform.position, Vector3.up);
				}
			}
			// Coming within 1 unit ends the move, and the next frame draws a new point.
			if(Vector3.Distance(Camera.main.transform.position, newpos) < 1f )
			{
				positioning = false;
			}
		}
	}
}
