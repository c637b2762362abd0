/*
 * On start, initialises Playtomic, then calls its view and play log methods.
 */
using UnityEngine;

public class Init : MonoBehaviour {

	bool first = true;


	// Use this for initialization
	void Start () {
			Playtomic.Initialise( 0, "YOUR_PLAYTOMIC_GUID", "YOUR_PLAYTOMIC_API_KEY" ) ;
			Playtomic.Log.View() ;
			Playtomic.Log.Play() ;
	}



}
