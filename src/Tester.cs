/*
 * Unity entry point that boots the game. Start logs the data paths, shows the cursor and calls
 * InitMe, which loads options, initialises ApplicationManager and creates the SyderRetroGame.
 * Update drives ApplicationManager and the game each frame, but only after InitMe has set
 * resolutionChanged.
 */
using UnityEngine;

using SyderRetro;

public class Tester : MonoBehaviour {

	public static bool resolutionChanged = false;
	
	public static SyderRetroGame game = null;

    void Start() {
		EvilLogger.log("TESTER START");
		EvilLogger.log("DataPath: "+(Application.dataPath));
		EvilLogger.log("StreamingAssetDataPath: "+(Application.streamingAssetsPath));
        EvilLogger.log("PersistentDataPath: "+(Application.persistentDataPath));
        EvilLogger.log("TemporaryCachePath: "+(Application.temporaryCachePath));
		
        Screen.showCursor = true;
		Screen.lockCursor = false;
        InitMe();
    }
	
	
	private void InitMe()
	{
		
		EvilLogger.log("OPTIONSMANAGEr.LOADOPTIONS");
		// Options load first because the CameraManager built inside the game writes
		// GameOptions.Self while it is constructed.
		OptionsManager.loadOptions(false);
		EvilLogger.log("INITME (TESTER)");
				
		EvilLogger.log("INITIALIZE");
		ApplicationManager.Initialize();
		EvilLogger.log("UPDATE");
		ApplicationManager.Update();
		EvilLogger.log("GAME CREATION");
		game=new SyderRetroGame();
		
		resolutionChanged = true;
		
		EvilLogger.log("END");
		
	}
	
    void Update() {
			EvilGui.instance().EnableMouse=true;
		if( resolutionChanged ) {
			ApplicationManager.Update();
			game.Update();
		}
    }
	
	public void handleSwitchFullScreen()
	{
		// Alt plus Return toggles full screen, and GetKeyDown gives one toggle per press.
		if( Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)) {
			if( Input.GetKeyDown(KeyCode.Return) ) {
				Screen.fullScreen=!Screen.fullScreen;
			}
		}
	}
	 void OnDestroy(){
	}
	
}
