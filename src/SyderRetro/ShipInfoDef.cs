namespace SyderRetro
{
	/// <summary>
	/// What the ship selection shows of a ship, as localization keys: its full name, special, and
	/// its speed, armor and weapon ratings (poor, average or good once localized pick the colour).
	/// </summary>
	public class ShipInfoDef
	{
		public string Speed;
		public string Armor;
		public string Weapon;
		public string Special;
		public string FullName;
	}
}
