using UnityEngine;

public class GameOptions : MonoBehaviour 
{ 

	////////////
	// INSPECTOR 
	////////////

	public string CONFIGURATION;

	[Header ("General")]
	public bool ____GAME_GENERAL;
	public string gameName;							// Name of the game
	public string gameVersion;						// Current Version of the game
	public Camera guiCamera;						// Reference to World GUI Camera
	public string webpanel_URL;						// Webpanel

	public float timeScale;							// Timescale of the game
	public float mobilePlayerSpeedTweak;			// Compensation of player speed for touch controls

	/// <summary>
	/// This value also becomes the frame cap on every platform in Start, not only Android.
	/// </summary>
	public int androidTargetFrameRate;				// Frame cap for Android devices

	public string facebook_URL;
	public string twitter_URL;
	public string greenlight_URL;
	public string evil_URL;

	[Header ("Logic Lag")]
	public bool ____LEVEL_LOGIC_SKIPS;
	public float timer_ScriptDelay;						// Global delay for all the ScriptManagers
	public float timer_ScriptEvery;						// Global runEvery for all the scripts in the ScriptManager
	public float timer_ScriptEveryRandom;				// Global runEveryRandom for all the scripts in the ScriptManager
	public float timer_WeaponGetTarget;					// [WEAPONLOGIC] Timer for Script calculation of logic
	public float timer_ShipPos2DCalculation;			// [SHIPLOGIC]   Timer for Script calculation of logic
	public float timer_QualitySettingsEvaluator;		// [2DEnvelope]  Timer for Script calculation of logic
	public float timer_ChunkPlayerCameraUpdater;		// [ChunkLogic]  Timer for Script calculation of logic
	public float timer_CPUShooter2DPosUpdate;			// [CPULogic]    Timer for Script calculation of logic
	public float timer_Bullet2DPosUpdate;				// [BULLETLogic] Timer for Script calculation of logic
	public float timer_DestroyColliderByLevel;			// [NPCLogic]    Timer for Script calculation of logic
	public float timer_ColliderScriptOnTriggerStay;		// [CHUNKLogic]  Timer for Script calculation of logic
	public float timer_CPUMoverEdgeBounceUpdate;		// [CPULogic]    Timer for Script calculation of logic
	public float timer_CPUMoverAreaFlip;				// [CPULogic]    Timer for Script calculation of logic
	public float timer_BadgeCheck;						// Delay for repeated checks about newly unlolcked badges
	public float timer_AchievementCheck;				// Delay for repeated checks about newly unlolcked achievements
	public int counter_ScriptManagerScriptsPerUpdate;	// Batch size for script managers

	[Header ("Controls")]
	public bool ____CONTROLS;
	public string controls_ProfileName;				// Current active Controler Profile
	public float shootTimer;						// Global shoot timer

	[Header ("Leaderboards")]
	public bool ____LEADERBOARDS;
	public string leaderboards_endpointURL;			// Leaderboards URL

	[Header ("News Ticker")]
	public bool ____NEWS_TICKER;
	public string newsTickerURL;					// Feed source
	public float newsTickerDefaultSpeed;			// Default Speed for ticker messages
	public string tickerType;
	public Color32 newsTickerDefaultColor;			// Default Color for Text

	[Header ("Game Mode")]
	public bool ____RUNTIMEGLOBALVARIABLES;
	public bool  retroFiltersOn;						// Global status for screen filters (enabled/disabled)

	//////////////////
	// STANDARD SYSTEM
	//////////////////
	protected static GameOptions _self;

	// No THREADS!
	public static GameOptions Self
	{
		get
		{
			if(_self==null)
			{
				// Takes the first enabled GameOptions it finds and caches it. Returns null when
				// none is enabled, and searches again on the next access.
				System.Object[] _objs = GameObject.FindObjectsOfType(typeof(GameOptions));
				foreach(System.Object _obj in _objs)
				{
					if(((GameOptions)_obj).enabled)
					{
						_self = (GameOptions)_obj;
						break;
					}
				}
			}
			return _self;
		}
	}

	/// <summary>
	/// Returns true at most once every skipTime seconds and moves lastTime forward when it does.
	/// Example: lastTime=2, skipTime=0.5, Time.time=2.6 gives true and lastTime=2.6.
	/// </summary>
	public bool skipTime(ref float lastTime,float skipTime)
	{
		float deltaTime=Time.time-lastTime;
		if(deltaTime>=skipTime)
		{
			lastTime=Time.time;
			return true;
		}
		return false;
	}
	
	public void Start () 
	{
		// Keeps the device screen awake for the whole game.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		Application.targetFrameRate=androidTargetFrameRate;
	} 
}
