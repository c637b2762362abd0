using UnityEngine;
using System.IO;
using System.Xml.Serialization;

namespace SyderRetro
{
	/// <summary>
	/// Reads definitions from the XML text assets under Resources.
	/// </summary>
	public class XMLLoader
	{
		public T Load<T>( string resourcePath ) {
			return LoadFromString<T>( LoadPlainText( resourcePath ), resourcePath );
		}

		/// <summary>
		/// key names the asset in the error when the text does not parse.
		/// </summary>
		public T LoadFromString<T>( string xml, string key ) {
			try {
				return (T)new XmlSerializer( typeof(T) ).Deserialize( new StringReader( xml ) );
			} catch( System.InvalidOperationException e ) {
				throw new System.InvalidOperationException( "XMLLoader: " + key + ": " + e.Message + ( e.InnerException != null ? " " + e.InnerException.Message : "" ), e );
			}
		}

		public string LoadPlainText( string resourcePath ) {
			TextAsset ta = Resources.Load( resourcePath ) as TextAsset;
			if( ta == null )
				throw new FileNotFoundException( "XMLLoader: no text asset " + resourcePath );
			return ta.text;
		}
	}
}
