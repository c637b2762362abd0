using System;
using UnityEngine;

namespace SyderRetro
{
	public class GUI2DMoveTouchArea : GUI2DTouchArea
	{
		public GUI2DMoveTouchArea(Rect r) : base(r) {
			throw new NotImplementedException("issue 11");
		}

		public Vector2 MoveVector {
			get { throw new NotImplementedException("issue 11"); }
		}
	}
}
