/*
 * Finds the Google Play expansion (OBB) file at startup and, when it exists, loads it through a
 * coroutine into the static assetBundle, setting initialized on success. After loading, any music
 * SyderRetroAudio requested earlier is played and that pending request is cleared.
 */
using UnityEngine;
using System.Collections;
using SyderRetro;

public class AssetBundleLoader : MonoBehaviour {

	public static AssetBundle assetBundle;
	public static bool initialized;

	protected static AssetBundleLoader _self;
	/// <summary>
	/// Lazily finds an AssetBundleLoader in the scene on first use and caches it; stays null if
	/// none exists.
	/// </summary>
	public static AssetBundleLoader Self {
		get {
			if(_self == null) {
				_self = FindObjectOfType(typeof(AssetBundleLoader)) as AssetBundleLoader;
			}
			return _self;
		}
	}

	void Start () {
		Debug.Log("Asset bundle loader initialize");

		//----- Google Play Downloader 4 Unity
		string expPath = GooglePlayDownloader.GetExpansionFilePath();
		string mainOBBpath = GooglePlayDownloader.GetMainOBBPath(expPath);

		Debug.Log("Path1: " + expPath + " -- Path2: " + mainOBBpath);
		bool obbExists = GooglePlayDownloader.OBBExists(expPath);

		// An empty expansion path stops here, so nothing is loaded and initialized stays false.
		if(expPath.Trim() == string.Empty) {
			Debug.Log("GetMainOBBPath: VUOTA!");
			return;
		}

		if (obbExists) {
			var url = "file://" + mainOBBpath;
			Debug.Log("Start loading asset bundle: " + url);

			// Runs asynchronously; the following log prints before the download completes.
			StartCoroutine(LoadBundle(url));

			Debug.Log("Returned from WWW");

		}
		else {
			Debug.Log("OBB does not exists");
		}
	}

	public IEnumerator LoadBundle(string url) {
		
		Debug.Log("Coroutine started");
		var www = WWW.LoadFromCacheOrDownload (url, 0);
		yield return www;

		Debug.Log("WWW finished");
		assetBundle = www.assetBundle;
		www.Dispose();

		if (assetBundle != null)
		{
			Debug.Log("***EUREKA! BUNDLE CARICATO***");
			initialized = true;

			if(SyderRetroAudio.Self.isRequestedMusicBeforeAssetBundleLoaded) {
				SyderRetroAudio.Self.PlayMusic(SyderRetroAudio.Self.requestedMusicNameBeforeAssetBundleLoaded);
				SyderRetroAudio.Self.isRequestedMusicBeforeAssetBundleLoaded = false;
				SyderRetroAudio.Self.requestedMusicNameBeforeAssetBundleLoaded = string.Empty;
			}
		}
		else 
		{
			Debug.Log("Houston: empty assetbundle");
		}
	}
}
