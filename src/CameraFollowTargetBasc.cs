/*
 * Drives a camera that trails a target from above each frame: it eases its x toward a point ahead
 * of the target's sideways motion, copies the target's z, rises as the target nears either side of
 * the screen, and pitches and rolls with the target's z plus a slow sine sway.
 */
using UnityEngine;

public class CameraFollowTargetBasc : MonoBehaviour
{
	public Transform target;
	public float angleMUL = 1.0f;
	
	private Quaternion wantedRot;
	private Quaternion currentRot;
	
	private Vector3 posV;
	private Vector3 currentPos;
	private Vector3 wantedPos;
	private float kPos;
	private float kPosV;

	private float oldTime;
	
	/// <summary>
	/// Marks the first frame, when no earlier x exists and speed is taken as 0.
	/// </summary>
	private float xoldPos = float.NegativeInfinity;
	
	private float speedTT;
	
	private float shakeForce = 0.0f;
	
		
	// Use this for initialization
	void Start ()
	{
		currentRot = transform.rotation;
		currentPos = transform.position;
		wantedPos = currentPos;

	
	}
	public Vector2 _zoomValue = Vector2.zero;
	Vector2 _zoomTarget = Vector2.zero;
	float _zoomTime = 0.0f;
	// Update is called once per frame
	void Update ()
	{
		
		Vector2 screenPos = Camera.main.WorldToScreenPoint(target.position);
		Vector2 viewportPos = Camera.main.WorldToViewportPoint(target.position);
		// Viewport x of 0..1 becomes -1..1, so a target at either edge lifts the camera 3 units.
		float off = (viewportPos.x-.5f)*2;
			

		float zRoll = target.position.z/14;
		
		float speed;
		
		if(xoldPos == float.NegativeInfinity)
		{
			speed = 0;
		}
		else
			speed = (target.position.x-xoldPos)/Time.deltaTime/25;

		xoldPos = target.position.x;
		oldTime = Time.time;
		

		// Speed is units per second divided by 25: moving 0.5 in a 0.02 s frame gives 1, so the
		// camera aims 1 unit ahead of the target.
		float aheadX = target.position.x+speed;
		float newX = Mathf.SmoothDamp(transform.position.x, aheadX, ref speedTT, 0.5f);
		
		transform.position = new Vector3(newX, 55+Mathf.Abs(off*3)+_zoomValue.x, target.position.z);
		
		shakeForce -= shakeForce/2;

		transform.rotation = Quaternion.Euler(90+target.position.z*angleMUL , 
		                                      0, 
		                                      -(((off+1)*Mathf.Sin(Time.time)+.25f)*0.2f) 
		                                      + zRoll              
		                                     );
		
		if(_zoomTarget.y>0)
		{	
			_zoomValue = Vector2.Lerp(_zoomValue, _zoomTarget, _zoomTime/_zoomTarget.y*Time.deltaTime);
			_zoomTime += Time.deltaTime;

		}
	}
}
