using System;
using UnityEngine;

namespace z4g0Lib.GUI3D
{
	public class GUI3DTextPrefab2D
	{
		public GameObject GameObject;

		public static GUI3DTextPrefab2D CreateTextPrefab(string name, string prefabName, Vector3 position, Vector3 rotation, Vector3 scale, GUI3DGadget parent, string text) {
			throw new NotImplementedException("issue 12");
		}

		public void Initialize() {
			throw new NotImplementedException("issue 12");
		}
	}
}
