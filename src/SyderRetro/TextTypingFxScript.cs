using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// Types the text of this GameObject in again, a character at a time, from when it is added or
	/// restarted. getText and setText reach the text: here the text meshes of the object and its children.
	/// </summary>
	public class TextTypingFxScript : MonoBehaviour
	{
		public float charactersPerSecond = 30.0f;

		protected string _text = "";
		protected float _time;
		protected int _shown;

		void Awake()
		{
			restart(getText());
		}

		public void restart(string text)
		{
			_text = text;
			_time = 0.0f;
			_shown = 0;
			setText("");
		}

		void Update()
		{
			if (_shown == _text.Length)
			{
				return;
			}
			_time += Time.deltaTime;
			_shown = Mathf.Min(_text.Length, (int)(_time * charactersPerSecond));
			setText(_text.Substring(0, _shown));
		}

		protected virtual string getText()
		{
			return GetComponent<TextMesh>().text;
		}

		protected virtual void setText(string text)
		{
			foreach (TextMesh mesh in gameObject.GetComponentsInChildren<TextMesh>())
			{
				mesh.text = text;
			}
		}
	}
}
