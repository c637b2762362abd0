namespace z4g0Lib.Processes
{
	/// <summary>
	/// Base for processes: nothing to do by default, stopped by a pause.
	/// </summary>
	public abstract class Process : IProcess
	{
		protected Process()
		{
		}

		public virtual bool ignorePause { get { return false; } }

		public virtual void Initialize()
		{
		}

		public virtual void Update()
		{
		}

		public virtual void Destroy()
		{
		}
	}
}
