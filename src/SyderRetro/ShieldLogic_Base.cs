using UnityEngine;
using z4g0Lib.Processes;

namespace SyderRetro
{
	/// <summary>
	/// A shield of its definition (DefsMobile/Shields) on a ship, a component of the ship's logic:
	/// while it lasts the ship takes no damage.
	/// </summary>
	public class ShieldLogic_Base : IProcess
	{
		protected ShieldDef _def;
		protected GenericLogicShip _ship;
		protected float _time;

		public ShieldLogic_Base(string shieldDefName) {
			_def = SyderRetroDef.Self.GetShieldDef(shieldDefName);
		}

		public bool ignorePause { get { return false; } }

		public void AddToShip(GenericLogicShip ship) {
			_ship = ship;
			if (_def.RestoresHealth)
				ship.attributes.GetAttribute(AttributeDef.HEALTH).RevertToDef();
			ship.AddComponent(this);
		}

		public void Initialize() {
			_time = 0;
		}

		/// <summary>
		/// Its Duration over, the shield leaves its ship.
		/// </summary>
		public void Update() {
			_time += Time.deltaTime;
			if (_time >= _def.Duration)
				_ship.RemoveComponent(this);
		}

		public void Destroy() {
		}
	}
}
