using System;

namespace SyderRetro
{
	public class GameSceneView
	{
		public static GameSceneView Create() {
			throw new NotImplementedException("issue 7");
		}

		public void InitializeViewFromLevelLogic(LevelLogic level) {
			throw new NotImplementedException("issue 7");
		}

		public void Update() {
			throw new NotImplementedException("issue 7");
		}

		public void Destroy() {
			throw new NotImplementedException("issue 7");
		}
	}
}
