using UnityEngine;
using z4g0Lib.Accessibiliy;

namespace SyderRetro
{
	/// <summary>
	/// Makes the EvilGuiButton on this GameObject reachable by keyboard through AccessibilityManager.
	/// </summary>
	public class SyderButtonNEWGUIScript : MonoBehaviour
	{
		public bool firstSelected;

		void Start()
		{
			AccessibilityManager.Self.Add(GetComponent<EvilGuiButton>(), firstSelected);
		}

		void Update()
		{
			AccessibilityManager.Self.Update();
		}
	}
}
