/*
 * XML-mapped AI settings holding one flag for locking onto a target.
 */
using System.Xml.Serialization;
namespace SyderRetro
{
	[XmlTypeAttribute("AIParams")]
	public class AIParams
	{		
		[XmlElement("LockOnTarget")]
		public bool lockOnTarget = false;									
	}
}
