namespace z4g0Lib.Processes
{
	/// <summary>
	/// Something ApplicationManager updates every frame; while PAUSE_PROCESSES is set only the
	/// processes that ignore the pause run.
	/// </summary>
	public interface IProcess
	{
		bool ignorePause { get; }
		void Initialize();
		void Update();
		void Destroy();
	}
}
