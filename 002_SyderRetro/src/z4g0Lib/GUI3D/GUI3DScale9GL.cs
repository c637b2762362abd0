using System;
using UnityEngine;

namespace z4g0Lib.GUI3D
{
	public class GUI3DScale9GL : IGUIScale9
	{
		public GameObject GameObject;

		public Vector3 Scale {
			get { throw new NotImplementedException("issue 12"); }
			set { throw new NotImplementedException("issue 12"); }
		}

		public static void DrawAll() {
			throw new NotImplementedException("issue 12");
		}

		public void Set2DRect(Rect rect) {
			throw new NotImplementedException("issue 12");
		}
	}
}
