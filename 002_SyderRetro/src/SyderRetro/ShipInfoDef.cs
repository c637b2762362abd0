namespace SyderRetro
{
	public class ShipInfoDef
	{
		public string Speed;
		public string Armor;
		public string Weapon;
		public string Special;
		public string FullName;
	}
}
