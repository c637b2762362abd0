namespace z4g0Lib.XMLScript
{
	/// <summary>
	/// Lets scripts find the services registered with ApplicationManager.
	/// </summary>
	public class ScriptApplicationManagerLocator
	{
	}
}
