using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// A corner button: its owner listens to OnUp, raised by a touch released inside it.
	/// </summary>
	public class GUI2DBackTouchArea : GUI2DTouchArea
	{
		public GUI2DBackTouchArea(Rect r) : base(r) {
		}
	}
}
