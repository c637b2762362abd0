namespace SyderRetro
{
	public class PowerUpDef
	{
	}
}
