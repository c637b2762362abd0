using System;
using UnityEngine;

namespace z4g0Lib.GUI3D
{
	public class GUI3DImage
	{
		public GameObject GameObject;

		public void Set2DRect(Rect rect) {
			throw new NotImplementedException("issue 12");
		}
	}
}
