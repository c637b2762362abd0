using UnityEngine;

/// <summary>
/// Switches the renderer on for ONtime and off for OFFtime, starting off.
/// </summary>
public class Lampeggio : MonoBehaviour {

	public float ONtime;
	public float OFFtime;
	
	private float elapsed;
	
	private bool acceso;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		elapsed += Time.deltaTime;
		
		// The timer resets at each switch, so each phase is timed from its own start.
		if(acceso && elapsed > ONtime){
			elapsed = 0;
			acceso = false;
			transform.renderer.enabled = acceso;
		}		
		
		if(!acceso && elapsed > OFFtime){
			elapsed = 0;
			acceso = true;
			transform.renderer.enabled = acceso;
		}
	}
}
