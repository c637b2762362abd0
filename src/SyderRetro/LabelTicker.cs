using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace SyderRetro
{
	/// <summary>
	/// Scrolls the news ticker: the messages (one a line) read from GameOptions.newsTickerURL pass
	/// one after the other through the panel, from right to left, at newsTickerDefaultSpeed pixels
	/// a second.
	/// </summary>
	public class LabelTicker : MonoBehaviour
	{
		protected EvilGuiPanel _panel;
		protected EvilGuiLabel _label;
		protected List<string> _messages = new List<string>();
		protected int _current = -1;
		protected float _x;

		public void TickMe( EvilGuiPanel panel, EvilGuiLabel label ) {
			_panel = panel;
			_label = label;
			StartCoroutine( LoadMessages() );
		}

		protected IEnumerator LoadMessages() {
			WWW www = new WWW( GameOptions.Self.newsTickerURL );
			yield return www;
			if( !string.IsNullOrEmpty( www.error ) ) {
				EvilLogger.log( "News ticker: " + www.error, LogMode.warning );
				yield break;
			}
			foreach( string line in www.text.Split( '\n' ) ) {
				if( line.Trim().Length > 0 )
					_messages.Add( line.Trim() );
			}
		}

		void Update() {
			if( _messages.Count == 0 || _panel == null || _label == null )
				return;
			// The label is aligned to the panel's right edge; x grows as it moves left, and a message
			// is done once it has left the panel's left edge.
			if( _current < 0 || _x > _panel.w ) {
				_current = ( _current + 1 ) % _messages.Count;
				_label.setText( _messages[_current] );
				_label.Update();
				_x = -_label.w;
			}
			_x += GameOptions.Self.newsTickerDefaultSpeed * Time.deltaTime;
			_label.x = Mathf.RoundToInt( _x );
			_label.Update();
		}
	}
}
