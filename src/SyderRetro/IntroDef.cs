using System.Xml.Serialization;

namespace SyderRetro
{
	/// <summary>
	/// An intro file of DefsMobile/Intros: &lt;Intro&gt; with one &lt;Step Image="..." Text="..."/&gt;
	/// a screen, shown in order.
	/// </summary>
	[XmlRoot("Intro")]
	public class IntroDef
	{
		[XmlElement("Step")]
		public IntroStep[] steps;
	}
}
