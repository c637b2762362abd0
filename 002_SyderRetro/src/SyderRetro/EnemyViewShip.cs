namespace SyderRetro
{
	public class EnemyViewShip : GenericViewShip
	{
	}
}
