using System;
using System.Reflection;
using System.Xml.Serialization;

namespace SyderRetro
{
	/// <summary>
	/// A definition file that may build on another of its type: Base names that file, and every
	/// field that this file leaves at its default value takes the value of the base (which builds on
	/// its own base first). Initialize does it once the file is read.
	/// </summary>
	public abstract class StateScriptableObjectDef
	{
		[XmlAttribute("Base")]
		public string baseDefName;

		public void Initialize() {
			if( string.IsNullOrEmpty( baseDefName ) )
				return;
			StateScriptableObjectDef baseDef = GetDefOfSameType( baseDefName );
			baseDef.Initialize();
			object unset = Activator.CreateInstance( GetType() );
			foreach( FieldInfo field in GetType().GetFields( BindingFlags.Instance | BindingFlags.Public ) ) {
				if( Equals( field.GetValue( this ), field.GetValue( unset ) ) )
					field.SetValue( this, field.GetValue( baseDef ) );
			}
		}

		protected abstract StateScriptableObjectDef GetDefOfSameType(string defName);
	}
}
