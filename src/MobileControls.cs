/*
 * Shows or hides touch controls, toggled with the M key: enabling builds flip, bomb and pause
 * buttons and enables the virtual joystick taken from the same object in Start, while disabling
 * destroys the "Controls" GUI and disables the joystick. Each button press only sets a public
 * static flag; this class never clears those flags.
 */
using System;
using UnityEngine;

public class MobileControls : MonoBehaviour
{
	private static EvilGuiImage btnFlip, btnFireBomb, btnPause;
	/// <summary>
	/// Static, so the on/off state is shared by all instances.
	/// </summary>
	private static bool enabled = false;

	public static bool flipPress;
	public static bool bombPress;
	public static bool pausePress;

	private static VirtualJoystickRegion joy = null;


	private static MobileControls _self;
	/// <summary>
	/// Looked up with FindObjectOfType and cached; while no instance exists it stays null and is
	/// searched for again on each access.
	/// </summary>
	public static MobileControls Self 
	{
		get {
			if(_self == null)
			{
				_self = (MobileControls)UnityEngine.Object.FindObjectOfType(typeof(MobileControls));
			}
			return _self;
		}
	}

	void Start()
	{
		joy = gameObject.GetComponent<VirtualJoystickRegion>();
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.M))
		{
			toggleControls();
		}
	}


	public void toggleControls()
	{
		if(enabled)
		{
			disableControls();
		}
		else
		{
			enableControls();
		}
	}

	public void enableControls()
{
		int dpi = Mathf.RoundToInt(Screen.dpi);

		// Button side in pixels is a fifth of screen height, capped at the dpi when known: a
		// 1080-pixel screen at 326 dpi gives 216, and at 160 dpi gives 160.
		int minbutton= Mathf.RoundToInt(Screen.height/5);
		if(dpi != 0)
			minbutton = Mathf.Min(dpi, Screen.height/5);
		else
			Debug.Log("nodpi");;
		
		
		EvilGui.instance().destroyGui("Controls");
		
		btnFireBomb = EvilGuiImage.create("Controls.btnFireBomb",
		                                  SyderRetro.ResourcesManager.Self.LoadGUITexture("joy/touch_special"),
		                                  minbutton,0,	
		                                  minbutton,minbutton,
		                                  null, 
		                                  EvilGuiComponent.Align.Bottom, 
		                                  EvilGuiComponent.Align.Right);
		btnFireBomb.registerDelegate("onMouseDown", onFireBombPress);
		
		btnFireBomb.setColor(new Color(1, 1,1,0.2f));
		
		btnFlip = EvilGuiImage.create("Controls.btnFlip", 
		                              SyderRetro.ResourcesManager.Self.LoadGUITexture("joy/touch_flip"), 
		                              0, minbutton,
		                              minbutton, minbutton,
		                              null, 
		                              EvilGuiComponent.Align.Bottom, 
		                              EvilGuiComponent.Align.Right);
		btnFlip.registerDelegate("onMouseDown", onFlipPress);
		
		btnFlip.setColor(new Color(1,1,1, 0.2f));
		
		
		
		btnPause = EvilGuiImage.create("Controls.btnPause", 
		                               SyderRetro.ResourcesManager.Self.LoadGUITexture("joy/touch_esc"), 
		                               2,2,
		                               64,64);
		btnPause.registerDelegate("onMouseDown", onPausePress);
		

		
		
		
		// Needs Start to have run first, since joy is set there.
		joy.EnableJoystick();
		enabled = true;
}

	
	
	void onPausePress(Vector3 coords, EvilGuiComponent cmp)
	{
		pausePress = true;
	}
	

	void onFlipPress(Vector3 coords, EvilGuiComponent cmp)
	{
		flipPress = true;
	}

	void onFireBombPress(Vector3 coords, EvilGuiComponent cmp)
	{
		bombPress = true;
	}

	public void disableControls()
	{
		EvilGui.instance().destroyGui("Controls");
		joy.DisableJoystick();
		enabled = false;
	}

}
