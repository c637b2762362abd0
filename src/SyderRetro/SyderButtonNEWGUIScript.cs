using UnityEngine;
using z4g0Lib.Accessibiliy;

namespace SyderRetro
{
	/// <summary>
	/// Makes the EvilGuiButton on this GameObject reachable by keyboard through AccessibilityManager.
	/// </summary>
	public class SyderButtonNEWGUIScript : AccessibleButton
	{
		public override void select(bool selected)
		{
			GetComponent<EvilGuiButton>().setColor(selected ? SelectedColor : Color.white);
		}

		public override void press()
		{
			EvilGuiButton button = GetComponent<EvilGuiButton>();
			button.fire("onMouseUp", button.center);
		}
	}
}
