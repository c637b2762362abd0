using System;
using System.Xml.Serialization;

namespace SyderRetro
{
	/// <summary>
	/// &lt;AttributeModifier Name="BombNumber" Operation="Add"&gt;1&lt;/AttributeModifier&gt;: changes the
	/// attribute of that name by the value; Operation is Add, Sub, Mul, Div or Set.
	/// </summary>
	public class AttributeModifierDef
	{
		[XmlAttribute("Name")]
		public string name;
		[XmlAttribute("Operation")]
		public string operation;
		[XmlText]
		public string valueString;

		public void ApplyTo( AttributesGroupLogic attributes ) {
			switch( operation ) {
				case "Add": attributes.AddToAttribute( name, valueString ); break;
				case "Sub": attributes.SubFromAttribute( name, valueString ); break;
				case "Mul": attributes.MulAttribute( name, valueString ); break;
				case "Div": attributes.DivAttribute( name, valueString ); break;
				case "Set": attributes.SetAttribute( name, valueString ); break;
				default: throw new InvalidOperationException( "Attribute modifier " + name + ": no operation " + operation );
			}
		}
	}
}
