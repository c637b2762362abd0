using System.Xml.Serialization;

namespace SyderRetro
{
	/// <summary>
	/// A power-up file of DefsMobile/PowerUps: &lt;PowerUp&gt; with ID, PrefabName (its prefab under
	/// Prefabs/ViewPowerUps) and the AttributeModifiers that picking it applies to the player's ship.
	/// </summary>
	[XmlRoot("PowerUp")]
	public class PowerUpDef
	{
		public string ID;
		public string PrefabName;
		[XmlElement("AttributeModifiers")]
		public AttributeModifierGroupDef modifiers;
	}
}
