/*
 * Supplies player input for iPhone builds through ISyderInputManager. It mixes key and joystick
 * bindings registered with the shared InputProfileManager with on-screen touch controls. The
 * constructor registers the object as both service and process and loads the control profile named
 * in the options. Each Update builds or removes touch areas to match the logic state, then turns a
 * pending flip press into OnChangeDirection. Movement and fire come from VirtualJoystickRegion;
 * bomb and flip are one-shot MobileControls flags that this class clears as it reads them.
 */
using UnityEngine;
using z4g0Lib.Processes;
using z4g0Lib.Services;
using z4g0Lib.Senders;

namespace SyderRetro
{
	public class SyderInputManager_IPHONE : Process, ISyderInputManager
	{
		protected GUI2DSwipeTouchArea _swipeArea = null;
		protected GUI2DFireTouchArea _fireArea = null;
		protected GUI2DBombTouchArea _bombArea = null;
		protected GUI2DSwitchTouchArea _switchArea = null;
		protected GUI2DBackTouchArea _backArea = null;
		protected GUI2DMoveTouchArea _moveArea = null;
		protected GUI2DBackTouchArea _styleArea = null;
		
		public InputProfileManager evilInputManager = null;
		
		private float holdFireTimer=0.0f;
		protected bool _doubleTap = false;
		/// <summary>
		/// Dead zone for MoveVector: a joystick component whose absolute value is at most this is
		/// reported as zero.
		/// </summary>
		protected float thresold=.2f;
		
		#region Default Constructor (IService)
		public SyderInputManager_IPHONE() : base() {
			ApplicationManager.Services.Add<ISyderInputManager>( this );
			ApplicationManager.Processes.Add( this );
			evilInputManager= InputProfileManager.Self;
			
			evilInputManager.registerBinding( InputEntry.creatAxis("Vertical",JoyAxis.Joy1Axis1,KeyCode.UpArrow,KeyCode.DownArrow,true));
			evilInputManager.registerBinding( InputEntry.creatAxis("Horizontal",JoyAxis.Joy1Axis2,KeyCode.RightArrow,KeyCode.LeftArrow,false));
			
			evilInputManager.registerBinding( InputEntry.createButton("Fire",KeyCode.X,KeyCode.JoystickButton0));
			evilInputManager.registerBinding( InputEntry.createButton("Bomb",KeyCode.Z,KeyCode.JoystickButton1));
			evilInputManager.registerBinding( InputEntry.createButton("Flip",KeyCode.Space,KeyCode.JoystickButton2));
			evilInputManager.registerBinding( InputEntry.createButton("Back",KeyCode.Escape,KeyCode.JoystickButton3));
			
			evilInputManager.loadProfile(GameOptions.Self.controls_ProfileName);
			
			evilInputManager.addDeniedKey(KeyCode.Escape);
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
			
			// The null checks in the helpers make these per-frame calls cheap: each area is built
			// once on entering its state and removed once on leaving it.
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

			if( _styleArea == null ) {
				_styleArea = new GUI2DBackTouchArea( new Rect( Screen.width - 32, 0, 32, 32 ) );
				_styleArea.OnUp += hStyle;			
			}
		}
		
		
		protected void DestroyGameMobileInputHud() {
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

		/// <summary>
		/// Axes are swapped, and each one past the dead zone is scaled by mobilePlayerSpeedTweak.
		/// For example, VJRnormals (0.5, 0.1) with a tweak of 2 gives (0, 1, 0), since 0.1 is under
		/// the 0.2 threshold.
		/// </summary>
		public Vector3 MoveVector {
						
			get {
				Vector2 vjr=VirtualJoystickRegion.VJRnormals;
				return(
				new Vector3(
				
		                    Mathf.Abs( vjr.y ) > thresold ? vjr.y * GameOptions.Self.mobilePlayerSpeedTweak : 0,
		                    Mathf.Abs( vjr.x ) > thresold ? vjr.x * GameOptions.Self.mobilePlayerSpeedTweak : 0,
		                    0
				)
				);
			}
		}
		
		/// <summary>
		/// Each read stamps the time while the joystick has a position and returns true until
		/// shootTimer seconds after the last stamp. With shootTimer 0.5 and the last touch at time
		/// 10, fire stays on until 10.5.
		/// </summary>
		public bool FireButtonPressed {
			get{
				
				if(VirtualJoystickRegion.gotPosition)
				{
					holdFireTimer=Time.time;
				}
				if(holdFireTimer+GameOptions.Self.shootTimer >= Time.time)
				{
					return(true);
				}
				return(false);
			}
			
			
		}
		
		public bool BombButtonPressed {
			get{
				// Reading clears the flag, so each press is reported to only one read.
				bool bombPressed=MobileControls.bombPress;
				MobileControls.bombPress = false;
				
				return(bombPressed);
			}
		}
		
		protected void UpdateDoubleTap() {
			// Same read-and-clear pattern as the bomb flag, so the direction changes at most once
			// per press.
			bool flipPressed=MobileControls.flipPress;
			MobileControls.flipPress = false;
			if( flipPressed ) {
				if( OnChangeDirection != null )
					OnChangeDirection();
			}
		}
		
		protected void UpdateGraphicsStyle() {
		}
		
		public void hButtonPressed() { }
		
		public void hSwipe( float sign ) {
			if( OnSwipe != null )
				OnSwipe( sign );
		}
		
		/// <summary>
		/// The swipe area's value is dropped, since OnTap takes no argument.
		/// </summary>
		public void hTap( float sign ) {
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
