using UnityEngine;
using System.Collections.Generic;

using SyderRetro;

[AddComponentMenu("Syder Arcade/PoolInstanceScript")]
public class PoolInstanceScript : MonoBehaviour {

	public bool active;
	
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="PoolInstanceScript"/> auto destroy.
	/// </summary>
	/// <value><c>true</c> if auto destroy; otherwise, <c>false</c>.</value>
	public bool autoDestroy = true;
	
	/// <summary>
	/// The duration.
	/// </summary>
	public float duration = 1f;

	/// <summary>
	/// The local time.
	/// </summary>
	private float _time;

	/// <summary>
	/// The _renderers.
	/// </summary>
	private List<Renderer> _renderers = new List<Renderer>();

	/// <summary>
	/// The _spritedScripts.
	/// </summary>
	private List<SpritedScript> _spritedScripts = new List<SpritedScript>();
	
	/// <summary>
	/// The play sound on start flag.
	/// </summary>
	public bool playSoundOnStart;

	/// <summary>
	/// The sound on start.
	/// </summary>
	public string soundOnStart;
	
	/// <summary>
	/// The i am empty.
	/// This is used to get a sound when the destruction is started.
	/// If true the autoDestroy duration is not handled by the script.
	/// </summary>
	public bool iAmEmpty;

	/// <summary>
	/// The prefab path.
	/// </summary>
	public string prefabPath;
	
	// Use this for initialization
	void Start () {
	
		// An empty instance caches no renderers and, with duration 0, is released on the first
		// FixedUpdate after it becomes active.
		if (!iAmEmpty) {
			Cache (gameObject);
		} else {
			duration = 0;
		}
		
		_time = 0;
	}
			
	/// <summary>
	/// Raises the Destroy event.
	/// </summary>
	void OnDestroy(){
		
		// Only unparented instances are removed from the pool bookkeeping; a child destroyed along
		// with its parent stays listed.
		if (transform.parent == null) {
			ResourcesManager.Self.prefabPoolManager.DestroyOne (prefabPath, gameObject);
			active = false;
		}			
		
	}

	/// <summary>
	/// Release this instance.
	/// </summary>
	public void Release(){

		Off ();
		ResourcesManager.Self.prefabPoolManager.ReleaseOne( prefabPath, gameObject );
		active = false;
	}

	void FixedUpdate () {

		if (autoDestroy || iAmEmpty) {

			_time += Time.fixedDeltaTime;
			// The active check keeps an instance sitting free in the pool from being released
			// again.
			if (_time > duration && active) {
				
				Release ();				

			}
		}
	}


	/// <summary>
	/// Ons this instance.
	/// </summary>
	public void On (){

		if (playSoundOnStart) {
			SyderRetroAudio.Self.PlaySound( soundOnStart );
		}

		foreach (Renderer eachRenderer in _renderers) {
			if (eachRenderer != null) {
				eachRenderer.enabled = true;
			}
		}

		foreach (SpritedScript eachSpritedScript in _spritedScripts) {
			eachSpritedScript.enabled = true;
			eachSpritedScript.On ();
		}

		_time = 0f;
		active = true;
			
	}
	
	/// <summary>
	/// Offs this instance.
	/// </summary>
	public void Off(){

		foreach (Renderer eachRenderer in _renderers) {
			if (eachRenderer != null) {
				eachRenderer.enabled = false;
			}
		}

		foreach (SpritedScript eachSpritedScript in _spritedScripts) {
			eachSpritedScript.enabled = false;
			eachSpritedScript.Off ();
		}

		_time = 0f;

		// Detaching lets the instance survive when its former parent is destroyed and keeps
		// OnDestroy able to update the pool.
		if (transform.parent != null) {
			transform.parent = null;
		}

	}


	/// <summary>
	/// Caches the specified root.
	/// </summary>
	/// <param name="root">Root.</param>
	protected void Cache( GameObject root ){

		if (root.renderer != null) {
			_renderers.Add (root.renderer);
		}

		// Renderers and sprites are gathered recursively once in Start; children added later are
		// not toggled.
		SpritedScript spritedScript = root.GetComponent <SpritedScript>();

		if (spritedScript != null) {
			_spritedScripts.Add (spritedScript);
		}

		int childCount = root.transform.childCount;

		int i = 0;
		for (i=0; i<childCount; i++) {
						
			Cache( root.transform.GetChild( i ).gameObject );		
		}

	}
}
