using System;
using UnityEngine;

namespace z4g0Lib.GUI3D
{
	public class GUI3DTextPrefab
	{
		public GameObject GameObject;

		public static GUI3DTextPrefab CreateTextPrefab(string name, string prefabName, Vector3 position, Vector3 rotation, Vector3 scale, GUI3DGadget parent, string text) {
			throw new NotImplementedException("issue 12");
		}

		public void Set2DPosition(Vector2 position) {
			throw new NotImplementedException("issue 12");
		}

		public void Initialize() {
			throw new NotImplementedException("issue 12");
		}

		public void MakeBorders() {
			throw new NotImplementedException("issue 12");
		}

		public void Destroy() {
			throw new NotImplementedException("issue 12");
		}
	}
}
