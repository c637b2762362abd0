using System;
using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// A ship of a wave as shown: the prefab its definition names (Prefabs/ViewEnemyShips). Its
	/// WaveView places and moves it: slot is its place in the wave's formation, from the wave's
	/// anchor, and blendFrom the place it leaves while the wave blends into a new formation.
	/// </summary>
	public class EnemyViewShip : GenericViewShip
	{
		public Vector3 slot;
		public Vector3 blendFrom;

		public static EnemyViewShip CreateFromLogic( GenericLogicShip logic ) {
			EnemyViewShip ship = new EnemyViewShip();
			ship.logic = logic;
			ship.gameObject = ResourcesManager.Self.LoadViewEnemyShipPreafab( logic.shipDef.PrefabName );
			if( ship.gameObject == null )
				throw new InvalidOperationException( "Ship " + logic.shipDef.ID + ": no prefab " + logic.shipDef.PrefabName );
			ship.gameObject.name = "Enemy " + logic.shipDef.ID + " " + logic.index;
			ship.AddCollider();
			logic.view = ship;
			return ship;
		}

		/// <summary>
		/// Faces along +x for a direction of 1, along -x for -1.
		/// </summary>
		public void SetDirection( int direction ) {
			gameObject.transform.rotation = Quaternion.Euler( 0f, direction > 0 ? 90f : 270f, 0f );
		}
	}
}
