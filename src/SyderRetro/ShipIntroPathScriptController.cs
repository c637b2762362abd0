using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// The script of the ShipIntroPathScript prefab: flies the player's ship in from where it waits
	/// off the left of the screen to its start place in duration seconds, easing out, following the
	/// scroll meanwhile; then hands the ship to the player and goes. It waits while the game is
	/// paused.
	/// </summary>
	public class ShipIntroPathScriptController : MonoBehaviour
	{
		public float duration = 1.2f;

		protected PlayerViewShip _ship;
		protected Vector3 _from;
		protected float _time;

		void Start() {
			_ship = PlayerViewShip.current;
			if( _ship == null || _ship.gameObject == null ) {
				Destroy( gameObject );
				return;
			}
			_ship.introRunning = true;
			_from = _ship.position - PlayerViewShip.StartPosition();
		}

		void Update() {
			if( _ship == null )
				return;
			if( _ship.gameObject == null ) {
				Finish();
				return;
			}
			if( SyderRetroGame.current != null && SyderRetroGame.current.paused )
				return;
			_time += Time.deltaTime;
			float t = Mathf.Clamp01( _time / duration );
			float eased = 1f - ( 1f - t ) * ( 1f - t );
			_ship.position = PlayerViewShip.StartPosition() + _from * ( 1f - eased );
			if( t >= 1f ) {
				_ship.introRunning = false;
				Finish();
			}
		}

		protected void Finish() {
			_ship = null;
			Destroy( gameObject );
		}
	}
}
