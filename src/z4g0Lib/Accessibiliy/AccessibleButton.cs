using UnityEngine;

namespace z4g0Lib.Accessibiliy
{
	/// <summary>
	/// A button on this GameObject made reachable by keyboard through AccessibilityManager; the subclass
	/// shows the selection and presses the button.
	/// </summary>
	public abstract class AccessibleButton : MonoBehaviour
	{
		protected static readonly Color SelectedColor = new Color(1f, 0.7f, 0f);

		public bool firstSelected;

		void Start()
		{
			AccessibilityManager.Self.Add(this, firstSelected);
		}

		void Update()
		{
			AccessibilityManager.Self.Update();
		}

		public abstract void select(bool selected);

		public abstract void press();
	}
}
