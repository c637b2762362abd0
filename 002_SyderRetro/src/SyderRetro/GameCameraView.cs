using System;

namespace SyderRetro
{
	public class GameCameraView
	{
		public static bool pause;

		public static GameCameraView Create(PlayerViewShip target) {
			throw new NotImplementedException("issue 7");
		}

		public void Destroy() {
			throw new NotImplementedException("issue 7");
		}
	}
}
