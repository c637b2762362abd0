using UnityEngine;
using z4g0Lib.Processes;

namespace SyderRetro
{
	/// <summary>
	/// The main camera during a level: it looks straight down on the level's plane (y = 0, x to the
	/// right of the screen, z up), centred on the level's view centre along x, and across the level it
	/// follows the player's ship as far as the game area goes. A process: it holds still while the
	/// game is paused, and while pause is set.
	/// </summary>
	public class GameCameraView : IProcess
	{
		/// <summary>
		/// Holds the camera where it is; the game view clears it when a level starts.
		/// </summary>
		public static bool pause;

		/// <summary>
		/// The height of the level's plane that the screen shows, in world units.
		/// </summary>
		public const float VIEW_HEIGHT = 12f;
		public const float FIELD_OF_VIEW = 60f;

		/// <summary>
		/// How fast the camera closes on the ship across the level, a fraction a second.
		/// </summary>
		public const float FOLLOW_RATE = 4f;

		protected static GameCameraView _current;

		protected PlayerViewShip _target;
		protected Camera _camera;
		protected Vector3 _oldPosition;
		protected Quaternion _oldRotation;
		protected float _oldFieldOfView;

		public static GameCameraView current { get { return _current; } }

		public PlayerViewShip target { get { return _target; } }

		public bool ignorePause { get { return false; } }

		/// <summary>
		/// The camera's height above the plane for VIEW_HEIGHT at its field of view.
		/// </summary>
		public static float Height {
			get { return VIEW_HEIGHT / 2f / Mathf.Tan( FIELD_OF_VIEW * Mathf.Deg2Rad / 2f ); }
		}

		/// <summary>
		/// Takes the main camera over for the level and places it at once.
		/// </summary>
		public static GameCameraView Create( PlayerViewShip target ) {
			GameCameraView view = new GameCameraView();
			view._target = target;
			view._camera = Camera.main;
			view._oldPosition = view._camera.transform.position;
			view._oldRotation = view._camera.transform.rotation;
			view._oldFieldOfView = view._camera.fieldOfView;
			view._camera.transform.rotation = Quaternion.Euler( 90f, 0f, 0f );
			view._camera.fieldOfView = FIELD_OF_VIEW;
			view._camera.transform.position = new Vector3( ViewCentre(), Height, view.FollowedZ() );
			_current = view;
			ApplicationManager.Run( view );
			return view;
		}

		public void Initialize() {
		}

		public void Update() {
			if( pause || _camera == null )
				return;
			Vector3 p = _camera.transform.position;
			float z = Mathf.Lerp( p.z, FollowedZ(), Mathf.Clamp01( FOLLOW_RATE * Time.deltaTime ) );
			_camera.transform.position = new Vector3( ViewCentre(), Height, z );
		}

		static float ViewCentre() {
			return LevelLogic.current != null ? LevelLogic.current.viewCentre : 0f;
		}

		/// <summary>
		/// The ship's z, as far as the screen stays inside the game area.
		/// </summary>
		protected float FollowedZ() {
			float z = ( _target != null && _target.gameObject != null ) ? _target.gameObject.transform.position.z : 0f;
			if( LevelView.current == null )
				return z;
			Rect area = LevelView.current.gameArea;
			float min = area.yMin + VIEW_HEIGHT / 2f;
			float max = area.yMax - VIEW_HEIGHT / 2f;
			return min > max ? ( area.yMin + area.yMax ) / 2f : Mathf.Clamp( z, min, max );
		}

		/// <summary>
		/// The rectangle of the level's plane that the main camera shows (x, and z as the rectangle's
		/// y), from its projection.
		/// </summary>
		public static Rect VisibleArea() {
			Camera camera = Camera.main;
			float depth = camera.transform.position.y;
			Vector3 a = camera.ViewportToWorldPoint( new Vector3( 0f, 0f, depth ) );
			Vector3 b = camera.ViewportToWorldPoint( new Vector3( 1f, 1f, depth ) );
			float xMin = Mathf.Min( a.x, b.x );
			float zMin = Mathf.Min( a.z, b.z );
			return new Rect( xMin, zMin, Mathf.Max( a.x, b.x ) - xMin, Mathf.Max( a.z, b.z ) - zMin );
		}

		/// <summary>
		/// Stops following and gives the main camera back as it was before the level.
		/// </summary>
		public void Destroy() {
			ApplicationManager.Processes.Remove( this );
			if( _camera != null ) {
				_camera.transform.position = _oldPosition;
				_camera.transform.rotation = _oldRotation;
				_camera.fieldOfView = _oldFieldOfView;
			}
			_camera = null;
			_target = null;
			if( _current == this )
				_current = null;
		}
	}
}
