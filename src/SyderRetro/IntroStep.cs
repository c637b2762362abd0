using System.Xml.Serialization;

namespace SyderRetro
{
	/// <summary>
	/// One screen of an intro: a texture of Textures/Intros and a localization key.
	/// </summary>
	public class IntroStep
	{
		[XmlAttribute]
		public string Image;
		[XmlAttribute]
		public string Text;
	}
}
