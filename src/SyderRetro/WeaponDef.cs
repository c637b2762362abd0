/*
 * Describes a weapon read from XML: its shooters, each naming a bullet class, a delay, a frequency
 * and a child transform path, plus duration, ammo limit, attributes and fire checks.
 */
using System.Xml.Serialization;
using ZallaDex.Utils;

namespace SyderRetro
{
	[XmlTypeAttribute("WeaponDef")]
	public class WeaponDef
    {
		[XmlAttribute("Name")]
		public string name;
		[XmlAttribute("ViewClass")]
		public string viewClassName;
		[XmlAttribute("Tag")]
		public string Tag;

		[XmlArray("BulletShooters")]
		[XmlArrayItem("BulletShooter")]
		public BulletShooterDef[] shooters;
		
		[XmlElement("Duration")]
		public string duration;
		[XmlElement("AmmoLimit")]		
		public float ammoLimit;
		[XmlElement("Attributes")]
		public AttributeGroupDef attributes;
		[XmlElement("FireChecks")]
		public FireCheckDef fireCheck;
        [XmlAttribute("IsBomb")]
        public string isBomb="false";

		
    }
	
	[XmlTypeAttribute("BulletShooter")]
	public class BulletShooterDef {
		[XmlAttribute("BulletClass")]
		public string bulletClassName;
		[XmlAttribute("Delay")]
		public float delay;
		[XmlAttribute("Frequency")]
		public float shotFrequency;
		/// <summary>
		/// Filled from the element's own text rather than from an attribute.
		/// </summary>
		[XmlText]
		public string transformChildPath;
		
	}

	
}
