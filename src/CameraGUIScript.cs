/*
 * Draws a full-screen GUI texture on each repaint, after GUI3DScale9GL.DrawAll, inside screenRect,
 * which is sized from the screen at Start.
 */
using UnityEngine;
using z4g0Lib.GUI3D;


public class CameraGUIScript : MonoBehaviour {

	public Texture 	_guiTexture;
	
    protected Rect      screenRect;
	
	
	// Use this for initialization
	void Start () {
        screenRect = new Rect(0f,0f,Screen.width,Screen.height);
	}
	
	public void OnGUI()
	{
		// Only the Repaint pass draws; every other GUI event returns at once.
		if (Event.current.type != EventType.Repaint) return;
		
		GUI3DScale9GL.DrawAll();
        GUI.DrawTexture (screenRect, _guiTexture);
		
		
		GL.PushMatrix ();
		GL.LoadPixelMatrix (0, Screen.width, 0, Screen.height);
		
		GL.Begin (GL.QUADS);
		
		GL.End ();
		GL.PopMatrix ();
	}
	
	public void OnPostRender()
	{
	}
}
