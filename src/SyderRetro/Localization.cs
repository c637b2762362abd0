using UnityEngine;
using System.Collections.Generic;

namespace SyderRetro
{
	/// <summary>
	/// Display texts by key, read from the Localization/Strings text asset ("key=text" lines). A key
	/// with no text is shown as it is.
	/// </summary>
	public class Localization
	{
		protected static Localization _self;
		public static Localization Self {
			get {
				if( _self == null )
					_self = new Localization();
				return _self;
			}
		}

		protected Dictionary<string, string> _texts = new Dictionary<string, string>();

		public Localization() {
			TextAsset ta = Resources.Load( "Localization/Strings" ) as TextAsset;
			foreach( string line in ta.text.Split( '\n' ) ) {
				int eq = line.IndexOf( '=' );
				if( eq > 0 )
					_texts[line.Substring( 0, eq ).Trim()] = line.Substring( eq + 1 ).Trim().Replace( "\\n", "\n" );
			}
		}

		public string Get( string key ) {
			string text;
			return _texts.TryGetValue( key, out text ) ? text : key;
		}
	}
}
