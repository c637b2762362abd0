using UnityEngine;

namespace z4g0Lib.GUI3D
{
	public class GUI3DImage : GUI3DGadget
	{
		/// <summary>
		/// Centres the image on the rect's x and y and sizes it to the rect's width and height, in pixels.
		/// </summary>
		public void Set2DRect(Rect rect)
		{
			Set2DPosition(new Vector2(rect.x, rect.y));
			Vector3 s = SCREEN3D.scaleFactor;
			GameObject.transform.localScale = new Vector3(rect.width * s.x, rect.height * s.y, GameObject.transform.localScale.z);
		}
	}
}
