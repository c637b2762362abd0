using UnityEngine;

namespace SyderRetro
{
	public class GodRayFxScript : MonoBehaviour
	{
		public float speed;
	}
}
