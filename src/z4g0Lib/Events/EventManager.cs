using System.Collections.Generic;

namespace z4g0Lib.Events
{
	/// <summary>
	/// Keeps the events written by the game's objects until cleared.
	/// </summary>
	public class EventManager : IEventManager
	{
		readonly List<KeyValuePair<object, string>> _events = new List<KeyValuePair<object, string>>();

		public void WriteEvent(object target, string eventName)
		{
			_events.Add(new KeyValuePair<object, string>(target, eventName));
		}

		public void Clear()
		{
			_events.Clear();
		}
	}
}
