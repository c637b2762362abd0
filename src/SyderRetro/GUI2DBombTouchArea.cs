using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// Pressed while a touch that began inside it is held, as the fire area.
	/// </summary>
	public class GUI2DBombTouchArea : GUI2DFireTouchArea
	{
		public GUI2DBombTouchArea(Rect r) : base(r) {
		}
	}
}
