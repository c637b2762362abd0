/*
 * Runs callbacks at a fixed interval when called once per frame with that frame's delta; both
 * methods share one elapsed counter, so each periodic task needs its own instance.
 */
using UnityEngine;


namespace ZallaDex.Timers
{
	public class TimedExecution
	{
		public delegate void TimedDelegate();

		float elapsed = 0.0f;
		protected int pass = 0;
		
		public bool ExecuteEvery(int msec, float deltaTime, TimedDelegate toCall)
		{
			elapsed += deltaTime;
		    if(elapsed * 1000.0f >= msec)
			{
				// The time past the interval counts toward the next one.
				elapsed -= msec/1000.0f;
				toCall();
				return true;
			}
			return false;
		}
	
	
		public bool ToggleEvery(int msec, float deltaTime, TimedDelegate toCallFirst, TimedDelegate toCallSecond)
		{
			elapsed += deltaTime;
		    if(elapsed * 1000.0f >= msec)
			{
				elapsed -= msec/1000.0f;
				// Even passes call the first delegate and odd ones the second, so the two
				// alternate.
				if(pass%2 == 0) toCallFirst();
				else toCallSecond();
				pass++;
				return true;
			}
			return false;
		}
	}
	
}
