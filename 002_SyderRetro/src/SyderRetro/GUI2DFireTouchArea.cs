using System;
using UnityEngine;

namespace SyderRetro
{
	public class GUI2DFireTouchArea : GUI2DTouchArea
	{
		public GUI2DFireTouchArea(Rect r) : base(r) {
			throw new NotImplementedException("issue 11");
		}

		public bool IsPressed {
			get { throw new NotImplementedException("issue 11"); }
		}
	}
}
