using UnityEngine;

public class FPS : MonoBehaviour {

	public GUIText gt;
	private float elapsed;
	private float fps;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		fps++;
		elapsed += Time.deltaTime;


		// Frames counted over just over a second are shown as the rate; leftover time past 1 s is
		// dropped.
		if(elapsed > 1f)
		{

			elapsed = 0.0f;

			if(gt != null)
				gt.text = fps.ToString();

			fps=0;

		}
	
	
	}
}
