/*
 * Moves the main camera as a random walker: each time it comes within 1 unit of its goal, it picks
 * a new random point within k of its start position on each axis and a random entry of
 * lookatObjects, then eases both its position and the point it faces toward them with the same
 * smoothing time.
 */
using System;
using UnityEngine;
using ZallaDex;

public class CameraWalkerMultiTarget : MonoBehaviour
{
	
	private float v=0;
	private bool positioning = false;
	Vector3 startPos;
	Vector3 currentPos;
	
	Vector3 currentV;
	Vector3 newpos;
	
	private float elapsed = 0.0f;
	
	public Transform[] lookatObjects;
	public float startAfter;
	public float k;
	float kUp = 0;
	public float walkTime;
	
	private Vector3 newlook, oldlook, currentLook, vlook;
	
	private bool sliding = false;
	
	int currentObj;
	// Use this for initialization
	void Start ()
	{
		startPos = Camera.main.transform.position;
		
		sliding = true;
		// Overrides any Inspector value, so the +x slide lasts only the first LateUpdate.
		startAfter = 0;
		
		// An empty lookatObjects array throws here.
		currentLook = lookatObjects[0].transform.position;
		oldlook = currentLook;
		newlook = oldlook;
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

				// The int overload excludes the upper bound, so any index can come up, including
				// the one chosen last time.
				currentObj = UnityEngine.Random.Range(0, lookatObjects.Length);
				Vector3 target = lookatObjects[currentObj].position;

				oldlook = newlook;
				newlook = lookatObjects[currentObj].transform.position;	

				positioning = true;
				
			}
			
			
			if (positioning)
			{
				Camera.main.transform.position = Vector3.SmoothDamp(Camera.main.transform.position, newpos, ref currentV, walkTime );
				currentLook = Vector3.SmoothDamp(currentLook, newlook, ref vlook, walkTime );
				Camera.main.transform.LookAt(currentLook, Vector3.up);
			}
			if(Vector3.Distance(Camera.main.transform.position, newpos) < 1f )
			{
				positioning = false;
			}
		}
	}
}
