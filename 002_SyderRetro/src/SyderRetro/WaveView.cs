using System;
using z4g0Lib.Processes;

namespace SyderRetro
{
	public class WaveView : IProcess
	{
		public bool viewedFromPlayer;

		public bool IsOnScreen() {
			throw new NotImplementedException("issue 8");
		}

		public void SetFormation(string formationName) {
			throw new NotImplementedException("issue 8");
		}

		public void SetFormationWithSpeed(string formationName, string blendTimes) {
			throw new NotImplementedException("issue 8");
		}
	}
}
