using System;

namespace SyderRetro
{
	public class GenericShipDef
	{
		public string ID;
		public string Name;
		public string PrefabName;
		public ShipInfoDef Info;
		public ShipGfxDef BombChargeAnimation;

		public void Initialize() {
			throw new NotImplementedException("issue 6");
		}
	}
}
