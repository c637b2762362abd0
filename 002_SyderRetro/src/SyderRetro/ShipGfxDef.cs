namespace SyderRetro
{
	public class ShipGfxDef
	{
	}
}
