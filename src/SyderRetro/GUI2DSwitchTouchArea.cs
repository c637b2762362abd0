using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// Turns the ship round: its owner listens to OnUp, raised by a touch released inside it.
	/// </summary>
	public class GUI2DSwitchTouchArea : GUI2DTouchArea
	{
		public GUI2DSwitchTouchArea(Rect r) : base(r) {
		}
	}
}
