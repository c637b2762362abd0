using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// TextTypingFxScript for the EvilGuiLabel on its GameObject.
	/// </summary>
	public class TextTypingFxNEWGUIScript : TextTypingFxScript
	{
		protected override string getText()
		{
			return GetComponent<EvilGuiLabel>().text;
		}

		protected override void setText(string text)
		{
			GetComponent<EvilGuiLabel>().setText(text);
		}
	}
}
