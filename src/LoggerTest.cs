/*
 * Draws a draggable test window whose buttons send system information, or a typed line, through
 * EvilLogger at each of the four LogModes. This shows which loggers in the active profile respond.
 */
using UnityEngine;

public class LoggerTest : MonoBehaviour 
{
	private string text="log me!";

	private Rect windowRect = new Rect(16, 16, 500, 200);

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OnGUI()
	{
		// Assigning the returned rect back is what lets DragWindow move the window.
		windowRect=GUILayout.Window(1,windowRect, windowHandler,"Logger Test");
	}

	public void windowHandler(int id)
	{		
		GUILayout.Space(16);
		GUILayout.BeginVertical();
		GUILayout.Label("Current profile: FIXME");

		GUILayout.Space(32);

		if(GUILayout.Button("Log system info"))
		{
			EvilLogger.logSystemInfo();
		}

		GUILayout.Space(32);

		GUILayout.BeginHorizontal();
		GUILayout.Label("Text to log:");
		// TextField returns the edited text, so assigning it back is what keeps the typing between
		// frames.
		text=GUILayout.TextField(text,GUILayout.Width(300));
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
		if(GUILayout.Button("Info"))
		{
			EvilLogger.log(text,LogMode.info);
		}
		if(GUILayout.Button("Debug"))
		{
			EvilLogger.log(text,LogMode.debug);
		}
		if(GUILayout.Button("Warning"))
		{
			EvilLogger.log(text,LogMode.warning);
		}
		if(GUILayout.Button("Error"))
		{
			EvilLogger.log(text,LogMode.error);
		}
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();

		// Make the windows be draggable.
		GUI.DragWindow();
	}
}
