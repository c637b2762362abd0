/*
 * Supplies player input for desktop builds from key and joystick bindings in the shared
 * InputProfileManager, which getProfileManager returns to callers. The constructor registers the
 * object as service and process, adds default Vertical, Horizontal, Fire, Bomb, Flip and Back
 * bindings, and loads the profile named in the options. Each Update turns a Flip press into
 * OnChangeDirection and a V key press into OnChangeGraphicsStyle.
 */
using UnityEngine;
using z4g0Lib.Processes;
using z4g0Lib.Services;
using z4g0Lib.Senders;

namespace SyderRetro
{
	public class SyderInputManager_PC : Process, ISyderInputManager
	{
		protected int _doubleTapKey = -1;
		protected float _doubleTapCount = 0;
		public InputProfileManager evilInputManager = null;
		
		#region Default Constructor (IService)
		public SyderInputManager_PC() : base() {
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
		}
		
		#region ISyderInputManager methods
		public InputProfileManager getProfileManager()
		{
			return(evilInputManager);
		}
		#endregion
		
		public override void Update() {
			base.Update();
			
			UpdateDoubleTap();
			UpdateGraphicsStyle();
		}

		public override void Destroy() {
			ApplicationManager.Services.Remove( this );
			
			base.Destroy();
		}
		#endregion
		
		#region ISyderInputManager Interface
		public event ISyderInputManagerEvent OnChangeDirection;
		
		public event ISyderInputManagerEvent OnChangeGraphicsStyle;
		
		public event ISyderInputManagerEvent OnTap;
		
		public event ISyderInputManagerEventScalar OnSwipe;

		public Vector3 MoveVector {
			get{
				return(
				new Vector3(evilInputManager.getAxis("Vertical"),evilInputManager.getAxis("Horizontal"),0)
				);
			}
		}
		
		public bool FireButtonPressed {
			get{
				return(evilInputManager.getButton("Fire"));
			}


		}
		
		public bool BombButtonPressed {
			get{
				// Bomb input is ignored while the level timeline reads under 2. getButtonDown
				// reports a press only on the frame it starts, so holding the button is reported
				// once.
				if( LevelLogic.current != null && LevelLogic.current.timeLine.time < 2 )
					return false;
				return evilInputManager.getButtonDown("Bomb");
			}
		}
		
		protected void UpdateDoubleTap() {
			if( evilInputManager.getButtonDown("Flip")) {
				if( OnChangeDirection != null )OnChangeDirection();
			}
		}
		
		protected void UpdateGraphicsStyle() {
			// Read straight from Unity's Input rather than through the profile, so this key is not
			// part of the rebindable bindings.
			if( Input.GetKeyDown( KeyCode.V ) ) {
				if( OnChangeGraphicsStyle != null )OnChangeGraphicsStyle();
			}

		}
		#endregion
	}
}
