using System;
using UnityEngine;

namespace SyderRetro
{
	public class GUI2DBackTouchArea : GUI2DTouchArea
	{
		public GUI2DBackTouchArea(Rect r) : base(r) {
			throw new NotImplementedException("issue 11");
		}
	}
}
