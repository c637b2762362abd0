/*
 * A ship variant that inherits all behaviour from PlayerLogicShip unchanged.
 */
using z4g0Lib.Geom;

namespace SyderRetro{
	public class PlayerLogicShip_Wasp : PlayerLogicShip{
	}
}
