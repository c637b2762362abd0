/*
 * Slides this object left at xVel until x reaches -28, then shrinks the COSO object's z scale at
 * yVel down to zero. It then waits timeWait seconds, resets the main camera's rotation, starts the
 * Stelline emitter and sets done. After that it only switches on CapFPS on the main camera's
 * ColorReductionEffect.
 */
using UnityEngine;

public class PrillaCoso : MonoBehaviour {

	public float xVel;
	public float yVel;
	
	public bool done;
	
	private ColorReductionEffect colorReductionEffect;
	
	private bool doneTmp;
	
	// Use this for initialization
	void Start () {
		colorReductionEffect = Camera.main.GetComponent<ColorReductionEffect>();
		coso = GameObject.Find("COSO");
	}
	
	private float myX;
	private float myZScale;
	
	private GameObject coso;
	
	private float elapsed;
	private float timeWait = 1f;
	// Update is called once per frame
	void Update () {
		
		if(done){
			if(!colorReductionEffect.CapFPS){
				colorReductionEffect.CapFPS = true;
			}
			return;
		}
		
		// myX starts at 0, so at least one step left is taken even when the object starts below
		// -28.
		if(myX > -28){
			myX = transform.position.x - xVel * Time.deltaTime;
			transform.position = new Vector3(myX, transform.position.y, transform.position.z);
		}else{
			myZScale = (coso.transform.localScale.z - yVel * Time.deltaTime);
			coso.transform.localScale = new Vector3(coso.transform.localScale.x, coso.transform.localScale.y, myZScale);
			
			if(myZScale <= 0){
				doneTmp = true;
				coso.transform.localScale = new Vector3(0,0,0);
			}
			
			if(doneTmp){
				elapsed += Time.deltaTime;
				
				if(elapsed > timeWait){
					done = true;
					Camera.main.transform.localEulerAngles = new Vector3(0, 0, 0);
					GameObject.Find("Stelline").particleEmitter.emit = true;
				}
			}
		}
	}
}
