using System;
using UnityEngine;

namespace SyderRetro
{
	public class QuadFaderScript
	{
		public Color color;
		public float maxAlpha;

		public static QuadFaderScript CreateFadeIn() {
			throw new NotImplementedException("issue 6");
		}
	}
}
