namespace z4g0Lib.Services
{
	/// <summary>
	/// Marks what ApplicationManager.Services registers: loaders, input managers, the game.
	/// </summary>
	public interface IService
	{
	}
}
