using System;
using System.Xml.Serialization;

namespace SyderRetro
{
	/// <summary>
	/// A ship file of DefsMobile/Ships: &lt;Ship&gt; with ID, Name (localization key), LogicClass (the
	/// GenericLogicShip class that CreateFromFile makes, e.g. PlayerLogicShip_Dart), PrefabName (the
	/// ship's prefab under Prefabs/ViewPlayerShips), Info, the ship's Attributes (&lt;Attribute
	/// Name="Speed" Type="Float"&gt;10&lt;/Attribute&gt;...), its Weapons (&lt;Weapon&gt;, the name of a file of
	/// DefsMobile/Weapons, each) and the BombChargeAnimation shown as a bomb is charged.
	/// </summary>
	[XmlRoot("Ship")]
	public class GenericShipDef
	{
		public string ID;
		public string Name;
		public string LogicClass;
		public string PrefabName;
		public ShipInfoDef Info;
		public ShipGfxDef BombChargeAnimation;
		[XmlArrayItem("Weapon")]
		public string[] Weapons;
		[XmlElement("Attributes")]
		public AttributeGroupDef attributes;

		/// <summary>
		/// The class named by LogicClass, set by Initialize; null when the file names none.
		/// </summary>
		[XmlIgnore]
		public Type LogicType;

		/// <summary>
		/// Resolves LogicClass; a name that is not a GenericLogicShip of the game throws.
		/// </summary>
		public void Initialize() {
			LogicType = null;
			if( string.IsNullOrEmpty( LogicClass ) )
				return;
			Type type = typeof(GenericLogicShip).Assembly.GetType( "SyderRetro." + LogicClass.Trim() );
			if( type == null || !typeof(GenericLogicShip).IsAssignableFrom( type ) )
				throw new InvalidOperationException( "Ship " + ID + ": no ship logic class " + LogicClass );
			LogicType = type;
		}
	}
}
