/*
 * Fades and bobs the scene object named Plane along z with sin(time) for about half a period, then
 * loads the Intro level.
 */
using UnityEngine;

public class LogoScript : MonoBehaviour {
	
	private GameObject logo;
	private float time;
	private Vector3 originalPosition;
	// Use this for initialization
	void Start () {
		logo = GameObject.Find("Plane");
		
		originalPosition = logo.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime ;
		
		float value = Mathf.Sin(time);
		// Alpha rises to 0.5 at time π/2 and falls back to about 0 near 3.14.
		Color newColor = new Color(.5f, .5f, .5f, value/2);
		
		logo.renderer.material.SetColor("_TintColor", newColor);
		
		logo.transform.position = new Vector3(originalPosition.x, originalPosition.y, originalPosition.z+value*2);
		
		if(time > 3.14f){
			Application.LoadLevel("Intro");
		}
	}
}
