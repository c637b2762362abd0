using System;
using UnityEngine;

namespace SyderRetro
{
	public class TextTypingFxNEWGUIScript : MonoBehaviour
	{
		public void restart(string text) {
			throw new NotImplementedException("issue 6");
		}
	}
}
