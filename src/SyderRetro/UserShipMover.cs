using UnityEngine;

namespace SyderRetro
{
	/// <summary>
	/// Moves the player's ship as the controls say: ISyderInputManager.MoveVector (its x down the
	/// screen, its y to the right) at the ship's Speed attribute in world units a second, kept inside
	/// the part of the level that the screen shows. The Flip binding turns the ship round while
	/// flipFlag allows it (a beam being fired clears it).
	/// </summary>
	public class UserShipMover : IMover
	{
		/// <summary>
		/// Whether the ship may turn round.
		/// </summary>
		public bool flipFlag = true;

		/// <summary>
		/// How fast a push from ExtraForce dies away, a fraction a second.
		/// </summary>
		public const float EXTRAFORCE_DAMPING = 4f;

		protected PlayerViewShip _ship;
		protected ISyderInputManager _input;
		protected Vector2 _speed;
		protected Vector3 _extraForce;

		public UserShipMover( PlayerViewShip ship, ISyderInputManager input ) {
			_ship = ship;
			_input = input;
			if( _input != null )
				_input.OnChangeDirection += hChangeDirection;
		}

		/// <summary>
		/// The ship's speed from the controls, along x and z.
		/// </summary>
		public Vector2 SpeedVector {
			get { return _speed; }
		}

		public void ExtraForce( Vector3 extraForce ) {
			_extraForce += extraForce;
		}

		public float speed {
			get { return _ship.logic.attributes.GetAttribute( AttributeDef.SPEED ).floatValue; }
		}

		public void Update( float deltaTime ) {
			Vector3 move = _input != null ? _input.MoveVector : Vector3.zero;
			Vector2 dir = new Vector2( move.y, -move.x );
			float length = Mathf.Sqrt( dir.x * dir.x + dir.y * dir.y );
			if( length > 1f )
				dir = new Vector2( dir.x / length, dir.y / length );
			_speed = new Vector2( dir.x * speed, dir.y * speed );
			Vector3 p = _ship.position + ( new Vector3( _speed.x, 0f, _speed.y ) + _extraForce ) * deltaTime;
			_extraForce = _extraForce * Mathf.Clamp01( 1f - EXTRAFORCE_DAMPING * deltaTime );
			_ship.position = KeepInside( p );
		}

		/// <summary>
		/// The place nearest to p where the whole of the ship's box is on the screen.
		/// </summary>
		public Vector3 KeepInside( Vector3 p ) {
			if( Camera.main == null )
				return p;
			Rect area = GameCameraView.VisibleArea();
			Vector3 half = HalfSize();
			p.x = Mathf.Clamp( p.x, area.xMin + half.x, area.xMax - half.x );
			p.z = Mathf.Clamp( p.z, area.yMin + half.z, area.yMax - half.z );
			return p;
		}

		/// <summary>
		/// Half the ship's box as it lies in the level, whichever way it faces.
		/// </summary>
		protected Vector3 HalfSize() {
			BoxCollider box = _ship.gameObject.GetComponent<BoxCollider>();
			Vector3 size = box != null ? box.size : Vector3.one;
			Quaternion r = _ship.gameObject.transform.rotation;
			Vector3 ax = r * new Vector3( size.x, 0f, 0f );
			Vector3 ay = r * new Vector3( 0f, size.y, 0f );
			Vector3 az = r * new Vector3( 0f, 0f, size.z );
			return new Vector3(
				Mathf.Abs( ax.x ) + Mathf.Abs( ay.x ) + Mathf.Abs( az.x ),
				Mathf.Abs( ax.y ) + Mathf.Abs( ay.y ) + Mathf.Abs( az.y ),
				Mathf.Abs( ax.z ) + Mathf.Abs( ay.z ) + Mathf.Abs( az.z ) ) * 0.5f;
		}

		protected void hChangeDirection() {
			if( !flipFlag || _ship.introRunning || _ship.gameObject == null )
				return;
			if( SyderRetroGame.current != null && SyderRetroGame.current.paused )
				return;
			_ship.Flip();
		}

		/// <summary>
		/// The controls no longer reach the ship.
		/// </summary>
		public void Release() {
			if( _input != null )
				_input.OnChangeDirection -= hChangeDirection;
			_input = null;
		}
	}
}
