using System;
using UnityEngine;

namespace SyderRetro
{
	public class ShipSelEngineController : MonoBehaviour
	{
		public void TurnOn() {
			throw new NotImplementedException("issue 6");
		}
	}
}
