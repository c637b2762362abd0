using System.Xml.Serialization;

namespace SyderRetro
{
	/// <summary>
	/// A shield file of DefsMobile/Shields: &lt;Shield&gt; with ID, Duration (the seconds it covers its
	/// ship) and RestoresHealth (true: the ship's Health goes back to its starting value as the shield
	/// comes, as after a lost life).
	/// </summary>
	[XmlRoot("Shield")]
	public class ShieldDef
	{
		public string ID;
		public float Duration;
		public bool RestoresHealth;
	}
}
