using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// The flash of a god ray, moving with it (along its local -x at its speed) while the game runs,
	/// gone once off the screen.
	/// </summary>
	public class GodRayFxScript : MonoBehaviour
	{
		public float speed;

		void Update() {
			if (SyderRetroGame.current.paused)
				return;
			transform.Translate(-speed * Time.deltaTime, 0, 0);
			Vector3 p = Camera.main.WorldToScreenPoint(transform.position);
			if (p.x < 0 || p.x > Screen.width || p.y < 0 || p.y > Screen.height)
				Destroy(gameObject);
		}
	}
}
