using UnityEngine;
using System.Collections.Generic;

namespace SyderRetro
{
	/// <summary>
	/// Parsers for the comma and semicolon separated values of the definition files.
	/// </summary>
	public static class CommonUtils
	{
		/// <summary>
		/// "key=value;key2=value2;" gives both pairs; empty entries are skipped, keys and values trimmed.
		/// </summary>
		public static Dictionary<string, string> GetKeyValueFromCSV( string csv ) {
			Dictionary<string, string> kvp = new Dictionary<string, string>();
			if( string.IsNullOrEmpty( csv ) ) return kvp;
			foreach( string entry in csv.Split( ';' ) ) {
				int eq = entry.IndexOf( '=' );
				if( eq < 0 ) continue;
				kvp[entry.Substring( 0, eq ).Trim()] = entry.Substring( eq + 1 ).Trim();
			}
			return kvp;
		}

		static float[] GetFloatsFromCSV( string csv ) {
			string[] parts = csv.Split( ',' );
			float[] values = new float[parts.Length];
			for( int i = 0; i < parts.Length; i++ )
				values[i] = float.Parse( parts[i].Trim(), System.Globalization.CultureInfo.InvariantCulture );
			return values;
		}

		/// <summary>
		/// "r,g,b" or "r,g,b,a", each from 0 to 1; alpha defaults to 1.
		/// </summary>
		public static Color GetColorFromCSV( string csv ) {
			float[] v = GetFloatsFromCSV( csv );
			return new Color( v[0], v[1], v[2], v.Length > 3 ? v[3] : 1 );
		}

		public static Vector3 GetVector3FromCSV( string csv ) {
			float[] v = GetFloatsFromCSV( csv );
			return new Vector3( v[0], v[1], v[2] );
		}
	}
}
