/*
 * Debug overlay that shows how many textures, audio clips, meshes, materials, game objects and
 * components are loaded, and frees unused assets when U is pressed.
 */
using UnityEngine;

public class ObjectCounter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.U)) {
			EvilLogger.log("Unload Unused Assets");
			Resources.UnloadUnusedAssets();
		}
	}


	void OnGUI() {
		GUILayout.Space(600);
		// Each label scans every loaded object of that type, including ones outside the scene, on
		// every OnGUI call.
		GUILayout.Label("Textures " + Resources.FindObjectsOfTypeAll(typeof(Texture)).Length);
		GUILayout.Label("AudioClips " + Resources.FindObjectsOfTypeAll(typeof(AudioClip)).Length);
		GUILayout.Label("Meshes " + Resources.FindObjectsOfTypeAll(typeof(Mesh)).Length);
		GUILayout.Label("Materials " + Resources.FindObjectsOfTypeAll(typeof(Material)).Length);
		GUILayout.Label("GameObjects " + Resources.FindObjectsOfTypeAll(typeof(GameObject)).Length);
		GUILayout.Label("Components " + Resources.FindObjectsOfTypeAll(typeof(Component)).Length);
	}
}
