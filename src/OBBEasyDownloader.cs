/*
 * At start, checks for the expansion file at GooglePlayDownloader's path. If it is missing, calls
 * FetchOBB, checks again and logs the outcome; obbexists holds the latest check.
 */
using UnityEngine;

public class OBBEasyDownloader : MonoBehaviour {

	public bool obbexists;

	// Use this for initialization
	void Start () {
		var obbpath = GooglePlayDownloader.GetExpansionFilePath ();
		var mainobbpath = GooglePlayDownloader.GetMainOBBPath (obbpath);
		
		obbexists = GooglePlayDownloader.OBBExists (obbpath);
		
		if (!obbexists) {
			Debug.Log ("Scarico OBB: " + obbpath + " -- " + mainobbpath);
			
			GooglePlayDownloader.FetchOBB ();
			obbexists = GooglePlayDownloader.OBBExists (obbpath);
			
			if (obbexists) {
				Debug.Log ("Scaricato con successo");
			} else {
				Debug.Log ("File non trovato! Errore download obb?");
			}
		}	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
