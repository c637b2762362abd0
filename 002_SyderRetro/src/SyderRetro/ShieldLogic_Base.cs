using System;

namespace SyderRetro
{
	public class ShieldLogic_Base
	{
		public ShieldLogic_Base(string shieldDefName) {
			throw new NotImplementedException("issue 9");
		}

		public void AddToShip(GenericLogicShip ship) {
			throw new NotImplementedException("issue 9");
		}
	}
}
