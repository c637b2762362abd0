using System;
using UnityEngine;

public class TextGizmo
{
	public static TextGizmo Instance {
		get { throw new NotImplementedException("issue 13"); }
	}

	public void DrawText(Camera camera, Vector3 position, int text) {
		throw new NotImplementedException("issue 13");
	}
}
