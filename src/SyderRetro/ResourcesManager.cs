using System;
using System.Collections.Generic;

using UnityEngine;

using z4g0Lib.Resources;

namespace SyderRetro{
	/// <summary>
	/// Lazily created singleton; the constructor preloads prefabs and sounds depending on the
	/// game's flags.
	/// </summary>
	public class ResourcesManager{

		private static ResourcesManager _instance;
		
		// ########################################################################
		// DECLARE SUBFOLDERS PATH
		
		public const string ROOT_RESOURCES_SUBFOLDER = "";		
		
		public const string PREFAB_SUBFOLDER = ROOT_RESOURCES_SUBFOLDER + "Prefabs/";
		public const string VIEWSTATE_PREFAB_SUBFOLDER = "ViewStates/";
		public const string VIEWPLAYERSHIP_PREFAB_SUBFOLDER = "ViewPlayerShips/";
		public const string VIEWPLAYERSHIP_PREFAB_SUBFOLDER_FOR_SHIPSELECTOR = "ViewPlayerShipsForShipSelector/";
		public const string VIEWENEMYSHIP_PREFAB_SUBFOLDER = "ViewEnemyShips/";
		
		public const string VIEWPOWERUP_PREFAB_SUBFOLDER = "ViewPowerUps/";
		public const string VIEWLEVEL_PREFAB_SUBFOLDER = "ViewLevels/";
	
		public string VIEWBULLETS_PREFAB_SUBFOLDER = "ViewBullets/";
			
		public const string TEXT_PREFAB_SUBFOLDER = "Text/";

		public string COMMON_PREFAB_SUBFOLDER = "Common/";

		
		public const string TEXTURE_SUBFOLDER = ROOT_RESOURCES_SUBFOLDER + "Textures/";
		public const string GUI_TEXTURE_SUBFOLDER = "GUI/";
		public const string HUD_TEXTURE_SUBFOLDER = "HUD/";
		public const string RAMP_TEXTURE_SUBFOLDER = "Ramps/";
		
		public const string MUSIC_SUBFOLDER = ROOT_RESOURCES_SUBFOLDER + "Musics/";		
		public const string SFX_SUBFOLDER = ROOT_RESOURCES_SUBFOLDER + "Sfx/";		

		// Cache
		protected Dictionary<string, UnityEngine.Object> _cache = new Dictionary<string, UnityEngine.Object>();
		

		bool debug = false;

		// SINGLETON
		/// <summary>
		/// Gets the self.
		/// </summary>
		/// <value>The self.</value>
		public static ResourcesManager Self{
			get{
				if (_instance == null) {
					_instance = new ResourcesManager ();
				}				
				return _instance;
			}
		}

		// POOLS
		public PrefabPoolManager prefabPoolManager = new PrefabPoolManager();
		

		public ResourcesManager (){

			if(SyderRetroGame.PRELOAD_PREFABS){	

				PreloadPrefabs ("ViewEnemyShips", false);

				// These folders change only after ViewEnemyShips is preloaded, and every later
				// load path uses the mobile names.
				COMMON_PREFAB_SUBFOLDER = "CommonMobile/";
				VIEWBULLETS_PREFAB_SUBFOLDER = "ViewBulletsMobile/";

				PreloadPrefabs( "CommonMobile" , false);	
				PreloadPrefabs( VIEWBULLETS_PREFAB_SUBFOLDER + "StateAnimationsMobile" , false);

				PreloadPrefabs( COMMON_PREFAB_SUBFOLDER + "SpecialEffects", false);
				PreloadPrefabs ("Text", false);

				PreloadPrefabs ("ViewPlayerShipsForShipSelector", false);
				PreloadPrefabs ("ViewPlayerShips", false);
				
				PreloadPrefabs( "ViewPowerUps", false );

			}
			
			if(SyderRetroGame.PRELOAD_AUDIO){

				EvilLogger.log("Preload Audio");

				PreloadSounds();

				EvilLogger.log("Preload Audio: done");
				
			}
			
		}

		/// <summary>
		/// Loads the view state prefab.
		/// </summary>
		/// <returns>The view state prefab.</returns>
		/// <param name="prefabName">Prefab name.</param>
		public GameObject LoadViewStatePrefab( string prefabName ) {	
			return LoadPrefab( PREFAB_SUBFOLDER + VIEWSTATE_PREFAB_SUBFOLDER + prefabName );
		}
		
		/// <summary>
		/// Loads the view player ship preafab.
		/// </summary>
		/// <returns>The view player ship preafab.</returns>
		/// <param name="prefabName">Prefab name.</param>
		public GameObject LoadViewPlayerShipPreafab( string prefabName ) {	
			return LoadPrefab( PREFAB_SUBFOLDER + VIEWPLAYERSHIP_PREFAB_SUBFOLDER + prefabName );
		}
		
		/// <summary>
		/// Since the shipselector  we need to load the player ships on demand to not overload the game at the beginning
		/// </summary>
		/// <returns>The view player ship preafab preloading.</returns>
		/// <param name="prefabName">Prefab name.</param>
		public GameObject LoadViewPlayerShipPreafabForShipSelector( string prefabName ) {	
			return LoadPrefab( PREFAB_SUBFOLDER + VIEWPLAYERSHIP_PREFAB_SUBFOLDER_FOR_SHIPSELECTOR + prefabName );
		}
		
		/// <summary>
		/// Loads the view enemy ship preafab.
		/// </summary>
		/// <returns>The view enemy ship preafab.</returns>
		/// <param name="prefabName">Prefab name.</param>
		public GameObject LoadViewEnemyShipPreafab( string prefabName ) {	
			return LoadPrefab( PREFAB_SUBFOLDER + VIEWENEMYSHIP_PREFAB_SUBFOLDER + prefabName );
		}
		
		/// <summary>
		/// Loads the view bullet prefab.
		/// </summary>
		/// <returns>The view bullet prefab.</returns>
		/// <param name="prefabName">Prefab name.</param>
		public GameObject LoadViewBulletPrefab( string prefabName ) {		
			return LoadPrefab( PREFAB_SUBFOLDER + VIEWBULLETS_PREFAB_SUBFOLDER + prefabName );	
		}

		/// <summary>
		/// Loads the view power up preafab.
		/// </summary>
		/// <returns>The view power up preafab.</returns>
		/// <param name="prefabName">Prefab name.</param>
		public GameObject LoadViewPowerUpPreafab( string prefabName ){
			return LoadPrefab( PREFAB_SUBFOLDER + VIEWPOWERUP_PREFAB_SUBFOLDER + prefabName );
		}

		protected string _lastLevelPrefabLoaded = string.Empty;
		protected GameObject _lastLevelGameObject;
		
		/// <summary>
		/// Loads the view level preafab.
		/// </summary>
		/// <returns>The view level preafab.</returns>
		/// <param name="prefabName">Prefab name.</param>
		public GameObject LoadViewLevelPreafab( string prefabName ) {

			// Reloading the same level name (case and whitespace ignored) returns the existing
			// instance instead of creating a new one.
			if (_lastLevelPrefabLoaded.Trim ().ToLower () == prefabName.Trim ().ToLower ()
				&& _lastLevelGameObject != null) {
				return _lastLevelGameObject;
			}

			// Only one level instance is kept; the previous one is destroyed before loading
			// another.
			DestroyViewLevelPrefab ();

			_lastLevelPrefabLoaded = prefabName;
			_lastLevelGameObject = LoadPrefab (PREFAB_SUBFOLDER + VIEWLEVEL_PREFAB_SUBFOLDER + prefabName);

			return _lastLevelGameObject;
		}
		
		/// <summary>
		/// Destroies the level preafab.
		/// @note - The preload prefabs are not cached!
		/// So if we preload the prefab for some reason, the instance is destroyed!
		/// So we need a variable to store the GO not destroyed, Just like the _lastlevelgameobject.
		/// </summary>
		public void DestroyViewLevelPrefab(){

			if (_lastLevelGameObject != null) {
				MonoBehaviour.Destroy (_lastLevelGameObject);
			}

			_lastLevelGameObject = null;
			
		}
		
		/// <summary>
		/// Loads the common prefab.
		/// </summary>
		/// <returns>The common prefab.</returns>
		/// <param name="prefabName">Prefab name.</param>
		public GameObject LoadCommonPrefab( string prefabName ){
			return LoadPrefab( PREFAB_SUBFOLDER + COMMON_PREFAB_SUBFOLDER + prefabName );
		}
		
		/// <summary>
		/// Loads the common prefab_ platform dependent.
		/// </summary>
		/// <returns>The common prefab_ platform dependent.</returns>
		/// <param name="prefabName">Prefab name.</param>
		public GameObject LoadCommonPrefab_PlatformDependent( string prefabName ){			
			
			GameObject foundGO = null;
			
			string path = PREFAB_SUBFOLDER + COMMON_PREFAB_SUBFOLDER + prefabName;

			// The pool is tried first; a prefab without PoolInstanceScript gets an empty pool,
			// returns null and falls back to a plain instantiate.
			foundGO = Self.prefabPoolManager.GetOne (path);

			if (foundGO != null) {
				return foundGO; 
			} 

			if( debug ){ EvilLogger.log("GET ONE NULL >" + path, LogMode.warning); }

			foundGO = LoadCommonPrefab( prefabName );
			if( foundGO == null ){ return null; }
			
			// When we LoadPrefab we need to set the path
			PoolInstanceScript pis = foundGO.GetComponent<PoolInstanceScript>();
			if( pis != null ){
				pis.prefabPath = path;
				// Marked active so that its own timer can still release it into the pool matching
				// this path.
				pis.active = true;

				if( debug ){ EvilLogger.log("E' stato istanziato un prefab con il poolscript senza passare dal pool manager", LogMode.warning); }
			}
			
			return foundGO;
		}
		
		/// <summary>
		/// Loads the prefab.
		/// </summary>
		/// <returns>The prefab.</returns>
		/// <param name="prefabPath">Prefab path.</param>
		public GameObject LoadPrefab( string prefabPath ){
			
			// Loading Order - Pool - Cache - Resources
			if (prefabPath != null && _cache.ContainsKey (prefabPath)) {
				
				// A failed load is cached as null, so the missing path returns null at once
				// without loading again.
				if (_cache [prefabPath] == null) {					
					EvilLogger.log ("LOAD FROM CACHE: " + prefabPath + " == NULL!", LogMode.info);
					return null;
				}
				
				return UnityEngine.Object.Instantiate (_cache [prefabPath]) as GameObject;
				
			}else if( debug ){
				Trace.Log("**LOAD FIRST TIME: " + prefabPath);
			}
			
			GameObject prefabGO = Resources.Load (prefabPath) as GameObject;
			// The result is cached before the null check, so missing prefabs are remembered too.
			_cache [prefabPath] = prefabGO;
			
			
			if (prefabGO == null) {				
				Trace.LogWarning ("PREFAB NOT FOUND:" + prefabPath);
				return null;
			}
			
			return UnityEngine.Object.Instantiate (prefabGO) as GameObject;
		}

		/// <summary>
		/// Loads the special effect prefab.
		/// </summary>
		/// <returns>The special effect prefab.</returns>
		/// <param name="prefabName">Prefab name.</param>
		public GameObject LoadSpecialEffectPrefab( string prefabName ){
			
			string path = PREFAB_SUBFOLDER + COMMON_PREFAB_SUBFOLDER + "SpecialEffects/" + prefabName;
			
			// Loading Order - Pool - Cache - Resources
			if (path != null && _cache.ContainsKey (path)) {
				
				if (_cache [path] == null) {					
					EvilLogger.log ("LOAD FROM CACHE: " + path + " == NULL!", LogMode.warning);
					return null;
				}
				
				return UnityEngine.Object.Instantiate (_cache [path]) as GameObject;
				
			}else if( debug ){
				Trace.Log("**LOAD FIRST TIME: " + path);
			}
			
			GameObject prefabGO = Resources.Load (path) as GameObject;
			_cache [path] = prefabGO;
			
			
			if (prefabGO == null) {				
				Trace.LogWarning ("PREFAB NOT FOUND:" + path);
				return null;
			}
			
			return UnityEngine.Object.Instantiate (prefabGO) as GameObject;
		}

		/// <summary>
		/// Loads a GUI texture.
		/// </summary>
		/// <returns>The GUI texture.</returns>
		/// <param name="fileName">File name.</param>
		public Texture2D LoadGUITexture( string fileName ){
			return LoadTexture( TEXTURE_SUBFOLDER + GUI_TEXTURE_SUBFOLDER + fileName );
		}
		
		/// <summary>
		/// Loads the HUD texture.
		/// </summary>
		/// <returns>The HUD texture.</returns>
		/// <param name="fileName">File name.</param>
		public Texture2D LoadHUDTexture( string fileName ){
			return LoadTexture( TEXTURE_SUBFOLDER + HUD_TEXTURE_SUBFOLDER + fileName );
		}
		
		/// <summary>
		/// Loads the ramp texture.
		/// </summary>
		/// <returns>The ramp texture.</returns>
		/// <param name="fileName">File name.</param>
		public Texture2D LoadRampTexture( string fileName ){			
			return LoadTexture( TEXTURE_SUBFOLDER + RAMP_TEXTURE_SUBFOLDER + fileName );
		}
		
		/// <summary>
		/// Loads the generic texture.
		/// </summary>
		/// <returns>The generic texture.</returns>
		/// <param name="fileName">File name.</param>
		public Texture2D LoadGenericTexture( string fileName ){
			return LoadTexture( TEXTURE_SUBFOLDER + fileName );
		}
		
		/// <summary>
		/// Loads the R2 texture.
		/// </summary>
		/// <returns>The R2 texture.</returns>
		/// <param name="fileName">File name.</param>
		public RenderTexture LoadR2Texture( string fileName ){
			
			// Render textures are loaded on each call, with no caching.
			return Resources.Load ( TEXTURE_SUBFOLDER + fileName ) as RenderTexture;
			
		}
		
		/// <summary>
		/// Loads a texture.
		/// </summary>
		/// <returns>The texture.</returns>
		/// <param name="texturePath">Texture path.</param>
		public Texture2D LoadTexture( string texturePath ){			
			
			return Resources.Load ( texturePath ) as Texture2D;
			
		}

		/// <summary>
		/// Loats the text mesh prefab.
		/// </summary>
		/// <returns>The text mesh.</returns>
		/// <param name="prefabName">Prefab name.</param>
		public GameObject LoatTextMesh( string prefabName ){		
			return UnityEngine.Object.Instantiate( Resources.Load( PREFAB_SUBFOLDER + TEXT_PREFAB_SUBFOLDER + prefabName ) as GameObject ) as GameObject;
		}
		
		/// <summary>
		/// The cache clip map.
		/// </summary>
		protected Dictionary<string, AudioClip> _cachedClips = new Dictionary<string, AudioClip>();
		
		/// <summary>
		/// Loads the audio clip.
		/// </summary>
		/// <returns>The audio clip.</returns>
		/// <param name="clipName">Clip name.</param>
		public AudioClip LoadAudioClip( string clipName ){
			// A missing clip is stored as null and stays null for the rest of the session.
			if( !_cachedClips.ContainsKey( clipName ) ){
				_cachedClips[clipName] = Resources.Load ( ROOT_RESOURCES_SUBFOLDER + clipName ) as AudioClip;
			}			
			return _cachedClips[clipName];		
		}
				
		/// <summary>
		/// Loads the music.
		/// </summary>
		/// <returns>The music.</returns>
		/// <param name="musicFileName">Music file name.</param>
		public AudioClip LoadMusic( string musicFileName ){
			return LoadAudioClip( MUSIC_SUBFOLDER + musicFileName );			
		}
		
		/// <summary>
		/// Loads the sound.
		/// </summary>
		/// <returns>The sound.</returns>
		/// <param name="sfxFileName">Sfx file name.</param>
		public AudioClip LoadSound( string sfxFileName ){
			return LoadAudioClip( SFX_SUBFOLDER + sfxFileName );			
		}
		
		/// <summary>
		/// Preloads the sounds.
		/// Read all the sounds and cache the for a quick access.
		/// </summary>
		protected void PreloadSounds(){
			if (debug) {
				EvilLogger.log ("PRELOADSOUNDS: resources.loadall");
			}
			
			// For Sounds :D
			UnityEngine.Object[] preloadedObjects = Resources.LoadAll ( "Sfx", typeof(AudioClip));
			
			if (debug) {
				EvilLogger.log ("PRELOADSOUNDS: loaded " + preloadedObjects.Length);
			}
			
			foreach (UnityEngine.Object cur in preloadedObjects) {
				AudioClip cacheObject = cur as AudioClip;				
				// Keys are built from the clip name only, so a clip inside a subfolder of Sfx is
				// cached under a key that LoadSound finds only when passed that bare name.
				_cachedClips[ SFX_SUBFOLDER + cacheObject.name ] = cacheObject;
			}
			
			if (debug) {
				EvilLogger.log ("PRELOADSOUNDS: DONE!");
			}
		}		
		
		/// <summary>
		/// Preloads the prefabs.
		/// </summary>
		/// <param name="prefabFolder">Prefab folder.</param>
		/// <param name="hackToPreloadTexture">If set to <c>true</c> hack to preload texture.</param>
		protected void PreloadPrefabs( string prefabFolder, bool hackToPreloadTexture ){
			
			string path = PREFAB_SUBFOLDER + prefabFolder;
			UnityEngine.Object[] preloadedPrefabs = null;

			try{
			
				preloadedPrefabs = Resources.LoadAll( path, typeof(GameObject));
					
				if (debug) {
					EvilLogger.log ("LOADED: " + path, LogMode.info);
				}
					
			}catch( Exception e ){
				EvilLogger.log("PRELOAD PREFABS: " + e.Message, LogMode.error);
			}
								
			// If LoadAll threw, preloadedPrefabs is still null and this loop throws as well.
			foreach (UnityEngine.Object cur in preloadedPrefabs) {
				
				GameObject preloadedGameObject = cur as GameObject;
				// The key is the folder plus the asset name, matching LoadPrefab paths only for
				// prefabs lying directly in that folder.
				_cache[path+ "/" + preloadedGameObject.name ] = preloadedGameObject;
				
				if( SyderRetroGame.PRELOAD_TEXTURES && hackToPreloadTexture ){					
					GameObject go =  UnityEngine.Object.Instantiate( cur ) as GameObject;					
					PreloadTextureScript.AddTextureToPreloadFromGameObject( go );					
					if( go != null ){ MonoBehaviour.Destroy( go ); }					
				}
			}
			
		}
	}
}
