using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// The engine flames of a ship in the selection hangar: the renderers under its children named
	/// "Engine" stay off until TurnOn, at launch.
	/// </summary>
	public class ShipSelEngineController : MonoBehaviour
	{
		public bool on;

		void Start() {
			SetEngines(on);
		}

		public void TurnOn() {
			on = true;
			SetEngines(true);
		}

		protected void SetEngines(bool lit) {
			for (int i = 0; i < transform.childCount; i++) {
				Transform child = transform.GetChild(i);
				if (child.gameObject.name == "Engine") {
					foreach (Renderer r in child.gameObject.GetComponentsInChildren<Renderer>())
						r.enabled = lit;
				}
			}
		}
	}
}
