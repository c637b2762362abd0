using System;
using UnityEngine;

namespace z4g0Lib.GUI3D
{
	public class GUI3DScale9
	{
		public GameObject GameObject;

		public void Set2DRect(Rect rect) {
			throw new NotImplementedException("issue 12");
		}

		public void Destroy() {
			throw new NotImplementedException("issue 12");
		}
	}
}
