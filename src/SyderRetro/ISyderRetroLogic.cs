namespace SyderRetro
{
	/// <summary>
	/// Marks the game-flow states of SyderRetroLogic.
	/// </summary>
	public interface ISyderRetroLogic
	{
	}
}
