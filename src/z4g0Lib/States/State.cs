namespace z4g0Lib.States
{
	/// <summary>
	/// A state of a StateManager; StateManager is the manager it runs in, set when it becomes
	/// current.
	/// </summary>
	public class State : IState
	{
		public StateManager StateManager { get; internal set; }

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
