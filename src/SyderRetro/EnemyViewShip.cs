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

		/// <summary>
		/// The minimap that shows the ship's dot, and the dot's id on it; null for none.
		/// </summary>
		protected particle_minimap _miniMap;
		protected int _miniMapID;

		public static EnemyViewShip CreateFromLogic( GenericLogicShip logic ) {
			EnemyViewShip ship = new EnemyViewShip();
			ship.logic = logic;
			ship.gameObject = ResourcesManager.Self.LoadViewEnemyShipPreafab( logic.shipDef.PrefabName );
			if( ship.gameObject == null )
				throw new InvalidOperationException( "Ship " + logic.shipDef.ID + ": no prefab " + logic.shipDef.PrefabName );
			ship.gameObject.name = "Enemy " + logic.shipDef.ID + " " + logic.index;
			ship.AddCollider();
			logic.view = ship;
			ship._miniMap = HUDMiniMap.dots;
			if( ship._miniMap != null )
				ship._miniMapID = ship._miniMap.registerMe( logic.index );
			return ship;
		}

		/// <summary>
		/// Faces along +x for a direction of 1, along -x for -1.
		/// </summary>
		public void SetDirection( int direction ) {
			gameObject.transform.rotation = Quaternion.Euler( 0f, direction > 0 ? 90f : 270f, 0f );
		}

		/// <summary>
		/// The ship's dot follows it.
		/// </summary>
		public override void Update() {
			if( _miniMap != null )
				_miniMap.moveMe( _miniMapID, position );
		}

		/// <summary>
		/// The ship's dot goes with it.
		/// </summary>
		public override void Destroy() {
			if( _miniMap != null )
				_miniMap.deregisterME( logic.index, _miniMapID );
			_miniMap = null;
			base.Destroy();
		}
	}
}
