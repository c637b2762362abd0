namespace SyderRetro
{
	/// <summary>
	/// The logic of a wave's ship whose definition names no LogicClass: a GenericLogicShip as it is.
	/// </summary>
	public class EnemyLogicShip : GenericLogicShip
	{
	}
}
