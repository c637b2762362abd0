using System;
using UnityEngine;

namespace SyderRetro
{
	public class GUI2DSwitchTouchArea : GUI2DTouchArea
	{
		public GUI2DSwitchTouchArea(Rect r) : base(r) {
			throw new NotImplementedException("issue 11");
		}
	}
}
