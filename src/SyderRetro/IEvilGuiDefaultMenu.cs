namespace SyderRetro
{
	/// <summary>
	/// A menu built by EvilGuiDefaultMenu.Create; Destroy removes it from the screen.
	/// </summary>
	public interface IEvilGuiDefaultMenu
	{
		void Destroy();
	}
}
