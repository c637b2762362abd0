/*
 * Lazily created singleton that owns one looping music AudioSource on a persistent _Music object,
 * plus a pool of 100 persistent sound-effect sources. PlayMusic loads clips from
 * AssetBundleLoader's bundle and fades over to them. PlaySound loads clips through
 * ResourcesManager and plays each on the first idle pool source. Volume setters update the sources
 * and the stored levels that later plays reuse, and two throttled voice cues share static
 * timestamps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SyderRetro;

namespace SyderRetro{
public class SyderRetroAudio
{
    /// <summary>
    /// MUSIC_LEVELOUTRO_WIN and MUSIC_LEVELOUTRO_LOSE share one name, as do MUSIC_ENDING and
    /// MUSIC_ENDGAME.
    /// </summary>
    public const string MUSIC_MAINMENU              = "Finally On Earth FINAL 4";
    public const string MUSIC_CREDITS               = "Everything is just for a while";
    
    public const string MUSIC_SHIPSELECTION         = "ShipSelector";
    public const string MUSIC_ENDING                = "Outer space pilot";

    public const string MUSIC_LEVELINTRO            = "SyderChip2";
    public const string MUSIC_LEVELOUTRO_WIN        = "spinoff_long";
    public const string MUSIC_LEVELOUTRO_LOSE       = "spinoff_long";

    public const string MUSIC_EMPTY                 = "music_empty";

    public const string MUSIC_DRONE                 = "dron_space3";
    public const string MUSIC_DRONEBLIP             = "drone_con_blip";
    public const string MUSIC_HIGHSCORES            = "08-So Is Man's Heart";
    public const string MUSIC_ENDGAME               = "Outer space pilot";

    public const string SFX_MENU_MOVE               = "Menu_Move";
    public const string SFX_MENU_SELECT              = "Menu_Select";
    public const string SFX_MENU_BACK               = "Menu_Back";

    protected static SyderRetroAudio _instance;
    protected GameObject _musicSourceGO;
    protected AudioSource _musicAudioSource;
    protected List<AudioSource> _sfxAudioSources;
   	
   	/// <summary>
   	/// Volume restored after a fade; setMusicVolume keeps it in step with the source.
   	/// </summary>
   	private float MAXMUSICVOLUME = 1;
   	private float MUSICFADETIME = 1.5f;
   	/// <summary>
   	/// True while a fade-out is under way; it lets a request for the current clip start a new fade
   	/// instead of returning early.
   	/// </summary>
   	public bool dirtyClip = false;
   	
   
    protected float sfxVolume = 0.4f;

    /// <summary>
    /// Static, so this throttling state is shared by every instance.
    /// </summary>
    static float oldTime = 0;
    static float oldDamageTime = 0;
    
    /// <summary>
    /// Set when music is requested before the bundle is ready; this class writes these fields but
    /// never clears them.
    /// </summary>
    public bool isRequestedMusicBeforeAssetBundleLoaded;
    public string requestedMusicNameBeforeAssetBundleLoaded;
    public SyderRetroAudio ()
    {
    	// Reuses a _Music object left over from an earlier scene load, keeping its settings as
    	// they are.
    	_musicSourceGO = GameObject.Find("_Music");
    	
    	if(_musicSourceGO == null){
	    	_musicSourceGO = new GameObject();
	        _musicSourceGO.transform.position = Vector3.zero;
	        _musicSourceGO.AddComponent<AudioSource>();
	        
	        _musicSourceGO.name = "_Music";
	        
	        _musicSourceGO.audio.priority = 0;
	        _musicSourceGO.audio.loop = true;
	        _musicSourceGO.audio.dopplerLevel = 0.0f;
	        GameObject.DontDestroyOnLoad(_musicSourceGO);
    	}
    	
        _musicAudioSource = _musicSourceGO.GetComponent<AudioSource>();

        _sfxAudioSources = new List<AudioSource>();

        // Each construction adds 100 new sfx objects; through Self this happens once per created
        // instance.
        int CHANNELS_N = 100;
        for (int i=0;i<CHANNELS_N;++i)
        {
            GameObject _go              = new GameObject();
            _go.transform.position      = Vector3.zero;

            AudioSource asc             = _go.AddComponent<AudioSource>();            
            asc.rolloffMode             = AudioRolloffMode.Linear;
            asc.dopplerLevel            = 0.0f;
            asc.priority                = 250;
            _go.name                    = "_Sfx_" + i;
            GameObject.DontDestroyOnLoad(_go);

            _sfxAudioSources.Add (_go.audio);
        }
    }

    public static SyderRetroAudio Self
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SyderRetroAudio ();
            }

            return _instance;
        }
    }

    public void PlayMusic (string fileName)
    {
        AudioClip clip = null;

        if(!AssetBundleLoader.initialized){
            Debug.Log("Play music: " + fileName + " oh no! Assetbundle is null!");
            isRequestedMusicBeforeAssetBundleLoaded = true;
            requestedMusicNameBeforeAssetBundleLoaded = fileName;
            return;
        }
        
        if(AssetBundleLoader.assetBundle == null){
            Debug.Log ("play music, ma asset bundle null");
            isRequestedMusicBeforeAssetBundleLoaded = true;
            requestedMusicNameBeforeAssetBundleLoaded = fileName;
            return;
        }
        
        // A missing asset, or one that is not an AudioClip, yields null; that is only logged, and
        // a null clip is then set and played.
        clip = AssetBundleLoader.assetBundle.Load(fileName) as AudioClip;
        if(clip == null){
            Debug.Log ("Azz, musicclip == null");
        }
        
        if(!_musicAudioSource.enabled){ return;}

        if(clip == _musicAudioSource.clip && dirtyClip == false){ 
        	return;
        }
        
        // The volume eases from its current level to 0 over MUSICFADETIME (1.5 s) on an out-cubic
        // curve. Only then is the captured clip swapped in and started at MAXMUSICVOLUME.
        if(_musicAudioSource.isPlaying){
        	dirtyClip = true;
        	Easing.easeFloat(_musicAudioSource.volume, 0f, MUSICFADETIME, EasingType.OutCubic).setOnEasingProgressFloat(delegate(Easing es, float val){
        		_musicAudioSource.volume = val;
        	}).setOnEasingComplete(delegate{
        		dirtyClip = false;
        		_musicAudioSource.clip = clip;
        		
        		_musicAudioSource.Play();
	            _musicAudioSource.volume = MAXMUSICVOLUME;	
        	});
        	
        }else{
        	// Nothing is playing, so the clip changes at once, with no fade and the volume left as
        	// it is.
        	_musicAudioSource.clip = clip;
        	
        	_musicAudioSource.Play();
	        dirtyClip = false;
        }
        

        
    }
    
    public void PlaySound(string fileName)
    {
        Vector3 position = Vector3.zero;
        
        // With no main camera, the sound plays at the world origin.
        if(Camera.main != null) position = Camera.main.transform.position ;
        
        PlaySound(fileName, position);
    }
    
    
    public void setMusicVolume(float volume){
    	_musicAudioSource.volume = volume;
    	MAXMUSICVOLUME = volume;
    }
    public void setSfxVolume(float volume){
    	foreach (AudioSource asc in _sfxAudioSources)
		{
			asc.volume = volume;
		}
    	sfxVolume = volume;
    }

    public void PlaySound(string fileName, Vector3 position)
    {
        try{
            
            AudioClip clip = ResourcesManager.Self.LoadSound(fileName);
            
            // Takes the first idle source; if all 100 are busy, the sound is dropped. Any
            // exception, such as fileName[0] on an empty name, is swallowed.
            foreach (AudioSource asc in _sfxAudioSources)
            {
                if (asc.isPlaying)
                {
                    continue;
                }
                
                asc.gameObject.transform.position = position;
                
                asc.clip = clip;
                
                // A leading ! gives a random pitch between 0.9 and 1.1.
                if(fileName[0] == '!') asc.pitch = 1f + UnityEngine.Random.Range(-0.1f,0.1f);
                else asc.pitch = 1f;

    
                asc.Play();
                // Names starting with v_ play at 90% of sfxVolume: 0.4 gives 0.36.
                if(fileName.StartsWith("v_"))asc.volume = sfxVolume * 0.9f;
                else asc.volume = sfxVolume;
                
                return;
            }
        }catch(Exception){}
        
    }

    public void PlayPingSound(float _curTime){
        // Plays only when more than 8 units of time have passed since the last cue. oldTime starts
        // at 0, so a call at 5 is silent and one at 9 plays.
        if(_curTime - oldTime > 8){
            PlaySound("v_incoming");
            oldTime = _curTime;
        }
    }

    public void PlayDamageCritical(float _curDamageTime){
        // The same throttle with a gap of 10; ResetDamageCounter sets the reference back to 0.
        if(_curDamageTime - oldDamageTime > 10){
            PlaySound("v_damagecritical");
            oldDamageTime = _curDamageTime;
        }
    }

    public void ResetDamageCounter(){
        oldDamageTime = 0;
    }
}}
