namespace SyderRetro
{
	public class AttributeModifierDef
	{
	}
}
