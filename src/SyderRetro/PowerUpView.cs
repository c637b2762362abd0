using System;
using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// A dropped power-up: its prefab (Prefabs/ViewPowerUps) lying in the level where the wave left
	/// it. The player's ship picks it up by touching it: its modifiers change the ship's attributes
	/// and the level's PlayerPowerUPsPicked counts it. It goes once the screen has passed it or the
	/// level is no longer shown.
	/// </summary>
	public class PowerUpView : MonoBehaviour
	{
		public PowerUpDef def;

		public static PowerUpView Create( PowerUpDef def, Vector3 position ) {
			GameObject go = ResourcesManager.Self.LoadViewPowerUpPreafab( def.PrefabName );
			if( go == null )
				throw new InvalidOperationException( "Power-up " + def.ID + ": no prefab " + def.PrefabName );
			go.name = "PowerUp " + def.ID;
			go.transform.position = position;
			PowerUpView view = go.AddComponent<PowerUpView>();
			view.def = def;
			return view;
		}

		void Update() {
			if( LevelView.current == null || transform.position.x < GameCameraView.VisibleArea().xMin - 1f )
				Destroy( gameObject );
		}

		void OnTriggerEnter( Collider other ) {
			PlayerViewShip ship = PlayerViewShip.current;
			if( ship == null || other.gameObject != ship.gameObject )
				return;
			foreach( AttributeModifierDef modifier in def.modifiers.attributeModifierList )
				modifier.ApplyTo( ship.logic.attributes );
			SyderRetroStats.Self.LevelStatAdd( AttributeDef.PLAYER_POWERUPSPICKED, 1 );
			Destroy( gameObject );
		}
	}
}
