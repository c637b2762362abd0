using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// An effect of a ShipGfxDef on a ship's object, following it, gone after its Duration.
	/// </summary>
	public class ShipGfxScript : MonoBehaviour
	{
		protected float _timeLeft;

		public static void CreateFromDef(GenericViewShip view, ShipGfxDef gfxDef) {
			GameObject go = ResourcesManager.Self.LoadSpecialEffectPrefab(gfxDef.PrefabName);
			go.transform.parent = view.gameObject.transform;
			go.transform.localPosition = Vector3.zero;
			go.AddComponent<ShipGfxScript>()._timeLeft = gfxDef.Duration;
		}

		void Update() {
			_timeLeft -= Time.deltaTime;
			if (_timeLeft <= 0)
				Destroy(gameObject);
		}
	}
}
