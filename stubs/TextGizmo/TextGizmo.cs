// Stand-in for the editor's text gizmo helper, which draws labels in the editor's scene view: there is
// no editor here, so nothing is drawn.
using UnityEngine;

public class TextGizmo
{
	static readonly TextGizmo _instance = new TextGizmo();

	public static TextGizmo Instance
	{
		get { return _instance; }
	}

	public void DrawText(Camera camera, Vector3 position, int text)
	{
	}
}
