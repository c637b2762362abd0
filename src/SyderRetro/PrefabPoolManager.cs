/*
 * Keeps one pool of reusable prefab instances per Resources path, so callers reuse GameObjects
 * instead of instantiating new ones each time. PrefabPoolManager maps a path to a PrefabPool and
 * builds and fills that pool on the first GetOne or PreloadPool for the path. PrefabPool moves
 * instances between a free list and a used list: handing one out calls PoolInstanceScript.On, and
 * the manager then sends ReStart; releasing calls Off and returns it to the free list. When a pool
 * runs dry while instances are still out, it asks the manager, reached through the
 * ResourcesManager singleton, to instantiate a further batch.
 */
using UnityEngine;

using System.Collections.Generic;

namespace SyderRetro{
	public class PrefabPoolManager{

		/// <summary>
		/// Number of instances built when GetOne meets a path that has no pool yet.
		/// </summary>
		public const int POOL_NUMBER_OF_PREFAB_CREATING_POOL = 5;
		/// <summary>
		/// Batch size PrefabPool.GetOne adds when its free list is empty but some instances are in
		/// use.
		/// </summary>
		public const int POOL_NUMBER_OF_PREFAB_TO_ADD_ON_EMPTY_POOL = 5;

		/// <summary>
		/// PreloadPool keys pools by the alias-expanded path, while GetOne, ReleaseOne and
		/// DestroyOne look up the path exactly as given, so the key must match the form used when
		/// the pool was created.
		/// </summary>
		private Dictionary<string, PrefabPool> _pools = new Dictionary<string, PrefabPool>();
		
		private const string COMMONPREFABALIAS = "COMMON";
		private const string COMMON_SPECIALEFFECTPREFABALIAS = "EFFECTS";
		
		private const string VIEWBULLETALIAS  = "BULLETS";
		private const string VIEWBULLETSTATESALIAS = "BSTATES";
		
		
		/// <summary>
		/// Filters the path.
		/// </summary>
		/// <returns>The path.</returns>
		/// <param name="path">Path.</param>
		protected string AliasFilter( string path ){
			
			// Plain, case-sensitive substring replacements run in this order; for example
			// "EFFECTS/Boom" becomes "Prefabs/CommonMobile/SpecialEffects/Boom".
			path = path.Replace (COMMONPREFABALIAS, "Prefabs/CommonMobile" );
			path = path.Replace (COMMON_SPECIALEFFECTPREFABALIAS, "Prefabs/CommonMobile/SpecialEffects");
			
			path = path.Replace (VIEWBULLETALIAS, "Prefabs/ViewBulletsMobile");
			path = path.Replace (VIEWBULLETSTATESALIAS, "Prefabs/ViewBulletsMobile/StateAnimationsMobile");
			return path;
		}						
		
		/// <summary>
		/// Preloads the pool.
		/// </summary>
		/// <param name="resourcesPath">Resources path.</param>
		/// <param name="nInstances">N instances.</param>
		public void PreloadPool( string resourcesPath, int nInstances ){

			resourcesPath = AliasFilter( resourcesPath );

			if (_pools.ContainsKey (resourcesPath)) {

				PrefabPool prefabPool = _pools [resourcesPath];

				// Tops up only the shortfall in free instances. With 2 free and nInstances 5,
				// three are added; instances in use are not counted.
				if (prefabPool.freeCount < nInstances) {
					
					int numberOfPrefabToAdd = nInstances - prefabPool.freeCount; 

					for (int ii = 0; ii < numberOfPrefabToAdd; ii++) {
						AddToPoolFromPrefab (prefabPool, resourcesPath, prefabPool.GetPrefab ());
					}

				}

			} else {

				CreatePool (resourcesPath, nInstances);

			}

		}

		/// <summary>
		/// Creates the pool.
		/// </summary>
		/// <param name="resourcesPath">Resources path.</param>
		/// <param name="nInstances">N instances.</param>
		public void CreatePool( string resourcesPath, int nInstances ){
						
			// The pool is registered before the load is checked. If the prefab is missing or has
			// no PoolInstanceScript, an empty pool stays under this path, and later GetOne calls
			// get null without retrying the load.
			PrefabPool prefabPool = new PrefabPool();
			_pools[resourcesPath] = prefabPool;

			GameObject prefabGO = Resources.Load( resourcesPath ) as GameObject;

			if (prefabGO == null) {
				EvilLogger.log( resourcesPath + " not found", LogMode.error );				
				return;
			}

			if( prefabGO.GetComponent<PoolInstanceScript>() == null ){				
				if( debug ){ EvilLogger.log("CREATEPOOL: " + resourcesPath + " missing POOLINSTANCESCRIPT", LogMode.warning ); }				
				return;
			}

			// Writes the path onto the loaded asset, so its clones carry it. AddToPoolFromPrefab
			// also sets it on each instance.
			prefabGO.GetComponent<PoolInstanceScript>().prefabPath = resourcesPath;

			prefabPool.SetPrefab( prefabGO );
			
			for( int ii = 0; ii < nInstances; ii++ ){				
				AddToPoolFromPrefab( prefabPool, resourcesPath, prefabGO );
			}
		}
		
		/// <summary>
		/// Adds to pool from prefab.
		/// </summary>
		/// <param name="prefabGO">Prefab G.</param>
		/// <param name="pp">Pp.</param>
		public void AddToPoolFromPrefab( PrefabPool pp, string resourcesPath, GameObject prefabGO ){
			GameObject instanceGO = Object.Instantiate( prefabGO ) as GameObject;
						
			PoolInstanceScript pis = instanceGO.GetComponent<PoolInstanceScript>();
			// An instance without a PoolInstanceScript is still added to the free list, just
			// without a path or the Off call.
			if( pis != null ){
				pis.prefabPath = resourcesPath;
				pis.Off();
			}
			
			pp.Add( instanceGO );
		}

		GUIText myLabel;
		bool debug = false; 

		/// <summary>
		/// Ons the screen debug.
		/// </summary>
		public void onScreenDebug(){
			// The first call only finds the label object named "_DebugPool"; text is written from
			// the second call on.
			if( myLabel == null ){ 
				myLabel = GameObject.Find("_DebugPool").GetComponent<GUIText>();
			}else{
				
				string debugString = string.Empty;
				
				int maxCharCount = 0;
				foreach( KeyValuePair<string, PrefabPool> keyvalue in _pools ){
					if( keyvalue.Key.Length > maxCharCount ){ maxCharCount = keyvalue.Key.Length;}
				}
				
				foreach( KeyValuePair<string, PrefabPool> keyvalue in _pools ){
					
					
					
					// Pads each key to the longest key's length so the counts line up. With keys
					// of 10 and 14 characters, the shorter one gets 4 spaces.
					string separator = new string(' ', maxCharCount - keyvalue.Key.Length );
					
					string poolString = keyvalue.Key + separator +
						" F: " + keyvalue.Value._freeInstances.Count +
							" U:" + keyvalue.Value._usedInstances.Count + "\n";
					
					debugString += poolString;
				}
				
				myLabel.text = debugString;
				
			}
		}

		/// <summary>
		/// Gets the one.
		/// </summary>
		/// <returns>The one.</returns>
		/// <param name="resourcesPath">Resources path.</param>
		public GameObject GetOne( string resourcesPath ){

			if( debug ){ onScreenDebug();	}

			// The first request for an unknown path loads the prefab and builds a pool of five
			// instances.
			if( !_pools.ContainsKey(resourcesPath) ){ CreatePool(resourcesPath, POOL_NUMBER_OF_PREFAB_CREATING_POOL); }
			
			GameObject go = _pools[resourcesPath].GetOne();
			
			if( go != null ){ 

				// DontRequireReceiver lets objects with no ReStart method pass silently.
				go.SendMessage("ReStart", SendMessageOptions.DontRequireReceiver );

			}
			
			// Null when the prefab could not be pooled or the pool's head entry is null.
			return go;
		}

		/// <summary>
		/// Releases the one.
		/// </summary>
		/// <param name="resourcePath">Resource path.</param>
		/// <param name="go">Go.</param>
		public void ReleaseOne( string resourcePath, GameObject go ){

			if (debug) {
				onScreenDebug ();
			}

			if( string.IsNullOrEmpty( resourcePath ) && debug ){
				EvilLogger.log("ReleaseOne: resourcePath IS EMPTY", LogMode.warning); 
			}
			
			// Paths with no pool are ignored, so the object stays in the scene and in no list.
			if (!_pools.ContainsKey (resourcePath)) {
				if (debug) {
					EvilLogger.log ("ReleaseOne: No pools for '" + resourcePath + "' of " + go + ": REMOVE PoolInstanceScript from prefab, OR check the prefab instantiate call..", LogMode.warning);
				}
				return;
			}
			
			_pools [resourcePath].ReleaseOne (go);
		}
		
		/// <summary>
		/// Destroies the one.
		/// </summary>
		/// <param name="resourcePath">Resource path.</param>
		/// <param name="go">Go.</param>
		public void DestroyOne( string resourcePath, GameObject go ){
			if( string.IsNullOrEmpty( resourcePath ) ){
				EvilLogger.log("DestroyOne: ResourcePath IS EMPTY - d", LogMode.warning); 
			}
			
			if (!_pools.ContainsKey (resourcePath)) {
				if (debug) {
					EvilLogger.log ("DestroyOne: No pools for '" + resourcePath + "' of " + go + ": REMOVE PoolInstanceScript from prefab, OR check the prefab instantiate call.. -d", LogMode.warning);
				}
				return;
			}
			
			// Only removes the object from the pool's lists. This is reached from
			// PoolInstanceScript.OnDestroy, when the object is already being destroyed.
			_pools [resourcePath].DestroyOne (go);
		}

		/// <summary>
		/// Clear this instance.
		/// </summary>
		public void Clear(){

			// Destroys every instance, free or used, before the pools themselves are dropped.
			foreach ( KeyValuePair<string, PrefabPool> entry in _pools) {				
				entry.Value.Clear();
			}

			_pools.Clear();
			_pools = new Dictionary<string, PrefabPool>();
		}

	}

	public class PrefabPool{

		/// <summary>
		/// Public so onScreenDebug can read the counts. Through these methods, an instance sits in
		/// at most one of the two lists.
		/// </summary>
		public List<GameObject> _freeInstances = new List<GameObject>();
		public List<GameObject> _usedInstances = new List<GameObject>();
		
		private GameObject _prefabGO;

		private PoolInstanceScript pis;

		/// <summary>
		/// Taken from the first instance handed out and used as the path for refill instances.
		/// </summary>
		private string resourcesPath;

		private bool debug = true;

		/// <summary>
		/// Gets the free count.
		/// </summary>
		/// <value>The free count.</value>
		public int freeCount{
			get{ return _freeInstances.Count; }
		}

		/// <summary>
		/// Sets the prefab.
		/// </summary>
		/// <param name="prefabGO">Prefab G.</param>
		public void SetPrefab( GameObject prefabGO ){
			_prefabGO = prefabGO;
		}

		/// <summary>
		/// Gets the prefab.
		/// </summary>
		/// <returns>The prefab.</returns>
		public GameObject GetPrefab(){
			return _prefabGO;
		}
				
		/// <summary>
		/// Add the specified go.
		/// </summary>
		/// <param name="go">Go.</param>
		public void Add( GameObject instance ){				
			_freeInstances.Add (instance);			
		}

		/// <summary>
		/// Gets the one.
		/// </summary>
		/// <returns>The one.</returns>
		public GameObject GetOne(){

			if( _freeInstances.Count == 0 ){
				// Refills only when instances exist but all are in use. A pool that never received
				// any instances returns null.
				if( _usedInstances.Count > 0 ){
					for (int ii = 0; ii < PrefabPoolManager.POOL_NUMBER_OF_PREFAB_TO_ADD_ON_EMPTY_POOL; ii++) {
						ResourcesManager.Self.prefabPoolManager.AddToPoolFromPrefab( this, resourcesPath, _prefabGO );
					}					
				}else{										
					return null;
				}
			}

			GameObject foundGO = _freeInstances[0];

			// Unity's equality treats a destroyed object as null, so a free entry destroyed
			// outside the pool is caught here.
			if (foundGO == null) {
				Debug.Log ("Nessuna free Instance nel pooler");
				return null;
			}

			_usedInstances.Add(foundGO);
			_freeInstances.Remove(foundGO);
			
			pis = foundGO.GetComponent<PoolInstanceScript>();
			if( pis != null ){ 
				pis.On();
				resourcesPath = pis.prefabPath;
			}

			return foundGO;
		}

		/// <summary>
		/// Releases the one.
		/// </summary>
		/// <param name="go">Go.</param>
		public void ReleaseOne( GameObject go ){

			// An object not in the used list is ignored, so releasing the same object twice
			// changes nothing.
			if (_usedInstances.Contains (go)) {
				
				_usedInstances.Remove (go);
				_freeInstances.Add (go);
				
				pis = go.GetComponent<PoolInstanceScript> ();
				if (pis != null) {
					pis.Off ();
				}
				
			} 
		}

		/// <summary>
		/// Clear this instance.
		/// </summary>
		public void Clear(){

			foreach( GameObject go in _freeInstances ){								
				Object.Destroy( go );
			}

			_freeInstances.Clear();

			foreach( GameObject go in _usedInstances ){				
				Object.Destroy( go );				
			}

			_usedInstances.Clear();
		}

		/// <summary>
		/// Destroies the one.
		/// </summary>
		/// <param name="go">Go.</param>
		public void DestroyOne( GameObject go ){
			
			// Removes the object from whichever list holds it.
			if (_usedInstances.Contains (go)) {				
				_usedInstances.Remove (go);
			}
			
			if( _freeInstances.Contains( go ) ){
				_freeInstances.Remove( go );
			}
		}
	}

}
