using UnityEngine;
using z4g0Lib.Accessibiliy;

namespace SyderRetro
{
	/// <summary>
	/// Makes the 3D text on this GameObject reachable by keyboard through AccessibilityManager.
	/// </summary>
	public class SyderButtonScript : AccessibleButton
	{
		public override void select(bool selected)
		{
			renderer.material.color = selected ? SelectedColor : Color.white;
		}

		/// <summary>
		/// OK does what a click on the button's collider does.
		/// </summary>
		public override void press()
		{
			gameObject.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
		}
	}
}
