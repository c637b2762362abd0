using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// Types the text of the EvilGuiLabel on its GameObject a character at a time: the label's own
	/// text when the script starts, the given one on restart.
	/// </summary>
	public class TextTypingFxNEWGUIScript : MonoBehaviour
	{
		public float charactersPerSecond = 40f;

		protected EvilGuiLabel _label;
		protected string _text;
		protected float _typed;
		protected bool _typing;

		void Start() {
			if (_text == null)
				restart(GetComponent<EvilGuiLabel>().text);
		}

		public void restart(string text) {
			_label = GetComponent<EvilGuiLabel>();
			_text = text ?? "";
			_typed = 0;
			_typing = true;
			_label.setText("");
		}

		void Update() {
			if (!_typing || _label == null)
				return;
			_typed += charactersPerSecond * Time.deltaTime;
			int n = Mathf.Min(_text.Length, Mathf.FloorToInt(_typed));
			_label.setText(_text.Substring(0, n));
			_typing = n < _text.Length;
		}
	}
}
