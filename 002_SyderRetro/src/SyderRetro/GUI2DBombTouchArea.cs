using System;
using UnityEngine;

namespace SyderRetro
{
	public class GUI2DBombTouchArea : GUI2DTouchArea
	{
		public GUI2DBombTouchArea(Rect r) : base(r) {
			throw new NotImplementedException("issue 11");
		}

		public bool IsPressed {
			get { throw new NotImplementedException("issue 11"); }
		}
	}
}
