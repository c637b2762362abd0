/*
 * XML-mapped firing conditions used by WeaponDef; the two numeric checks default to -1 when their
 * element is missing.
 */
using System.Xml.Serialization;

namespace SyderRetro
{
	[XmlTypeAttribute("FireCheck")]
	public class FireCheckDef
	{
		[XmlElement("OwnerIsOnScreen")]
		public bool ownerIsOnScreen;
		
		[XmlElement("TargetRange")]
		public float targetRange=-1;
		
		[XmlElement("OwnerAlreadyEnterOnScreen")]
		public float ownerAlreadyEnterOnScreen=-1;
		
		
		
		
	}
}
