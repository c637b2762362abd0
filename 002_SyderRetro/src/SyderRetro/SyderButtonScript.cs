using UnityEngine;

namespace SyderRetro
{
	public class SyderButtonScript : MonoBehaviour
	{
		public bool firstSelected;
	}
}
