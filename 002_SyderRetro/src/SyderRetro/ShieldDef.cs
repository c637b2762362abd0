namespace SyderRetro
{
	public class ShieldDef
	{
	}
}
