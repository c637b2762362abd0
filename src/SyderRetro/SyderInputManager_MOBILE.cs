/*
 * Supplies player input for mobile builds entirely from on-screen touch areas. While the logic
 * state is the game, each Update creates the game HUD (move, fire, bomb, back, style and switch
 * areas). While it is ship selection, it creates a full-screen swipe area, and each set is
 * destroyed in other states. Update then raises OnChangeDirection for a pending switch tap.
 * Movement, fire and bomb read those areas and return zero or false when the areas do not exist.
 */
using UnityEngine;
using z4g0Lib.Processes;
using z4g0Lib.Services;
using z4g0Lib.Senders;

namespace SyderRetro
{
	public class SyderInputManager_MOBILE : Process, ISyderInputManager
	{
		protected GUI2DSwipeTouchArea _swipeArea = null;
		protected GUI2DFireTouchArea _fireArea = null;
		protected GUI2DBombTouchArea _bombArea = null;
		protected GUI2DSwitchTouchArea _switchArea = null;
		protected GUI2DBackTouchArea _backArea = null;
		protected GUI2DMoveTouchArea _moveArea = null;
		protected GUI2DBackTouchArea _styleArea = null;
		protected bool _doubleTap = false;
		
		#region Default Constructor (IService)
		public SyderInputManager_MOBILE() : base() {
			ApplicationManager.Services.Add<ISyderInputManager>( this );
			ApplicationManager.Processes.Add( this );
		}
		#endregion
		#region IProcess Interface
		public override void Initialize() {
			base.Initialize();
			
			Input.multiTouchEnabled = true;
		}
		
		#region ISyderInputManager methods
		public InputProfileManager getProfileManager()
		{
			return null;
		}
		#endregion
		
		public override void Update() {
			base.Update();
			
			if( SyderRetroGame.current.logic.StateManager.Current is SyderRetroLogicState_Game )
				InitializeGameMobileInputHud();
			else
				DestroyGameMobileInputHud();
			
			if( SyderRetroGame.current.logic.StateManager.Current is SyderRetroLogicState_ShipSelection )
				InitializeShipSelectionMobileInputHud();
			else
				DestroyShipSelectionMobileInputHud();
			
			UpdateDoubleTap();
			UpdateGraphicsStyle();
		}

		public override void Destroy() {
			ApplicationManager.Services.Remove( this );
			DestroyGameMobileInputHud();
			DestroyShipSelectionMobileInputHud();
			
			base.Destroy();
		}
		#endregion
		
		#region ISyderInputManager Interface
		public event ISyderInputManagerEvent OnChangeDirection;
		public event ISyderInputManagerEvent OnChangeGraphicsStyle;
		public event ISyderInputManagerEvent OnTap;
		public event ISyderInputManagerEventScalar OnSwipe;
		
		protected void InitializeGameMobileInputHud() {

			if( _moveArea == null ) {
				// Layout on a 960x640 screen: move (480, 320, 480, 320), fire (0, 480, 160, 160),
				// bomb (0, 320, 240, 160), switch (160, 480, 240, 160). The back and style areas
				// are 32-pixel squares at (0, 0) and (928, 0).
				_moveArea = new GUI2DMoveTouchArea( new Rect( Screen.width/2, Screen.height/2, Screen.width/2, Screen.height/2 ) );
			}
			
			// Bomb is created under the fire area's null check, so the two are built together.
			if( _fireArea == null ) {
				_fireArea = new GUI2DFireTouchArea( new Rect( 0, Screen.height/2 + Screen.height/4, 160, Screen.height/4 ) );
				_bombArea = new GUI2DBombTouchArea( new Rect( 0, Screen.height/2, Screen.width/4, Screen.height/4 ) );
			}
			
			if( _backArea == null ) {
				_backArea = new GUI2DBackTouchArea( new Rect( 0, 0, 32, 32 ) );
				_backArea.OnUp += hBack;
			}
			
			if( _styleArea == null ) {
				_styleArea = new GUI2DBackTouchArea( new Rect( Screen.width - 32, 0, 32, 32 ) );
				_styleArea.OnUp += hStyle;			
			}
				
			if( _switchArea == null ) {
				_switchArea = new GUI2DSwitchTouchArea( new Rect( 160, Screen.height/2 + Screen.height/4, Screen.width/4, Screen.height/4 ) );
				_switchArea.OnUp += hSwitch;
			}
		}
		
		protected void DestroyGameMobileInputHud() {
			if( _moveArea != null ) {
				_moveArea.Destroy();
				_moveArea = null;
			}
			
			if( _fireArea != null ) {
				_fireArea.Destroy();
				_fireArea = null;
			}

			if( _switchArea != null ) {
				_switchArea.Destroy();
				_switchArea = null;
			}
			
			if( _bombArea != null ) {
				_bombArea.Destroy();
				_bombArea = null;
			}
			
			if( _backArea != null ) {
				_backArea.OnUp -= hBack;
				_backArea.Destroy();
				_backArea = null;
			}
			if( _styleArea != null ) {
				_styleArea.OnUp -= hStyle;
				_styleArea.Destroy();
				_styleArea = null;
			}
		}
		
		protected void InitializeShipSelectionMobileInputHud() {
			if( _swipeArea == null ) {
				_swipeArea = new GUI2DSwipeTouchArea( new Rect( 0, 0, Screen.width, Screen.height ) );
				_swipeArea.OnSwipe += hSwipe;
				_swipeArea.OnTap += hTap;
			}
		}
		
		protected void DestroyShipSelectionMobileInputHud() {
			if( _swipeArea != null ) {
				_swipeArea.Destroy();
				_swipeArea.OnSwipe -= hSwipe;
				_swipeArea.OnTap -= hTap;
				_swipeArea = null;
			}
		}
		
		public Vector3 MoveVector {
			get {
				if( _moveArea == null )
					return Vector3.zero;
				// The touch vector (x, y) is turned into (-y, x, 0); for example, (1, 0) gives (0,
				// 1, 0).
				return new Vector3( -_moveArea.MoveVector.y, _moveArea.MoveVector.x, 0 );
			}
		}
		
		public bool FireButtonPressed {
			get{
				if( _fireArea == null )
					return false;
				return _fireArea.IsPressed;
			}
		}
		
		public bool BombButtonPressed {
			get{
				if( _bombArea == null )
					return false;
				return _bombArea.IsPressed;
			}
		}
		
		protected void UpdateDoubleTap() {
			// With no switch area, nothing is raised and a pending flag stays set until the area
			// exists again.
			if( _switchArea == null )
				return;
			
			// hSwitch only sets the flag from the touch callback; the event itself is raised here
			// on the Update path, once per release.
			if( _doubleTap ) {
				if( OnChangeDirection != null )
					OnChangeDirection();
				_doubleTap = false;
			}
		}
		
		protected void UpdateGraphicsStyle() {
		}
		
		public void hButtonPressed() { }
		
		public void hSwipe( float sign ) {
			if( OnSwipe != null )
				OnSwipe( sign );
		}
		
		public void hTap( float sign ) {
			// The swipe area's value is dropped, since OnTap takes no argument.
			if( OnTap != null )
				OnTap();
		}
		
		public void hBack() {
			// Acts only during play; in any other state the back touch does nothing.
			if( SyderRetroGame.current.logic.StateManager.Current is SyderRetroLogicState_Game )
				((SyderRetroLogicState_Game)SyderRetroGame.current.logic.StateManager.Current).Back();
		}
		
		public void hStyle() {
			SyderRetroGame.current.view.hGraphicsStyleSwitch();
		}
		
		public void hSwitch() {
			_doubleTap = true;
		}
		#endregion
	}
}
