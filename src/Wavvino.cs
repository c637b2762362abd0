using UnityEngine;

public class Wavvino : MonoBehaviour {
	public Material waveMaterial;
	public float timeSpeed;
	float myTime;
	float intensity;
	float frequency;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Shader time advances by timeSpeed per second, so 0.5 runs the wave at half speed.
		myTime +=Time.deltaTime*timeSpeed;
		waveMaterial.SetFloat(@"_MyTime",myTime);
	}
}
