/*
 * Empties its TextMesh at start. Once the PrillaCoso on the COSOPLANE object reports done, it
 * reveals the saved text one character per waitPerChar seconds.
 */
using UnityEngine;

public class TextMagic : MonoBehaviour {
	
	public float waitPerChar;
	
	private int curChar;
	
	private TextMesh tm;
	private string myText;
	
	private float elapsed;
	private PrillaCoso prillaCoso;
	
	// Use this for initialization
	void Start () {
		tm = GetComponent<TextMesh>();
		myText = tm.text;
		tm.text = string.Empty;
		prillaCoso = GameObject.Find("COSOPLANE").GetComponent<PrillaCoso>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!prillaCoso) return;
		if(!prillaCoso.done) return;
		
		elapsed += Time.deltaTime;
		
		if(elapsed > waitPerChar && curChar < myText.Length){
			// Resetting to 0 drops any overshoot, so each character waits past waitPerChar from
			// the frame of the previous one.
			elapsed = 0;
			tm.text = tm.text + myText[curChar];
			curChar++;
		}
	}
}
