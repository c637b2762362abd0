using System;
using z4g0Lib.Processes;

namespace SyderRetro
{
	public class WaveView : IProcess
	{
		public bool viewedFromPlayer;

		public bool ignorePause { get { return false; } }

		public void Initialize() {
			throw new NotImplementedException("issue 8");
		}

		public void Destroy() {
			throw new NotImplementedException("issue 8");
		}

		public void Update() {
			throw new NotImplementedException("issue 8");
		}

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
