using System;

namespace z4g0Lib.States
{
	/// <summary>
	/// Holds the current state. A change destroys the old state, makes the new one current, then
	/// initializes it, so a change made from inside Initialize wins.
	/// </summary>
	public class StateManager
	{
		public IState Current { get; private set; }

		public void Change(IState newState)
		{
			if (Current != null)
				Current.Destroy();
			Current = newState;
			if (newState is State)
				((State)newState).StateManager = this;
			newState.Initialize();
		}

		public IState Change(Type stateClass)
		{
			IState state = (IState)Activator.CreateInstance(stateClass);
			Change(state);
			return state;
		}

		public void Update()
		{
			if (Current != null)
				Current.Update();
		}
	}
}
