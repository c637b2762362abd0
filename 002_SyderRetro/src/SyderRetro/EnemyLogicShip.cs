namespace SyderRetro
{
	public class EnemyLogicShip : GenericLogicShip
	{
	}
}
