using System;

namespace SyderRetro
{
	public class ShipGfxScript
	{
		public static void CreateFromDef(GenericViewShip view, ShipGfxDef gfxDef) {
			throw new NotImplementedException("issue 9");
		}
	}
}
