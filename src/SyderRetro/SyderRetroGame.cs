/*
 * Top-level game object. On construction it publishes itself in current, starts the script
 * manager, registers itself as service "SR", and creates the CameraManager, logic and view. Update
 * and Destroy forward to logic, then view. The pause methods set paused and
 * ApplicationManager.PAUSE_PROCESSES together, and Pause forces a garbage collection only when
 * moving from running to paused.
 */
using UnityEngine;
using System;
using z4g0Lib.Processes;
using z4g0Lib.Services;
using z4g0Lib.Assets;
using z4g0Lib.Senders;
using z4g0Lib.XMLScript;

namespace SyderRetro
{
	public class SyderRetroGame : IProcess, IService
	{

		#region SyderRetroGame Constructor/Destructor/Initializze
		public SyderRetroGame()
		{
			// Set before Initialize, so the objects Initialize builds can already reach this game
			// through current.
			current = this;
			Initialize();
		}
		#endregion

		#region SyderRetroGame Attributes
		public static bool DEBUG=true;
		public static bool GODMODE = false;
		
		public static bool PRELOAD_DEFS = true;
		public static bool PRELOAD_PREFABS = true;
		
		public static bool PRELOAD_TEXTURES = false;
		public static bool PRELOAD_AUDIO = false;
		
		private const bool PRELOAD = true;
		private const bool prepre = true;
		
		public static SyderRetroGame current;
		
		public SyderRetroLogic logic;
		public SyderRetroView view;
		
		public bool paused = false;
		
		public CameraManager cameraManager;
		
		private const bool debug = false;
		#endregion
		
		#region SyderRetroGame Implement/Extend IProcess
		public bool ignorePause { get { return false; } }
		#endregion
		
		#region Public Methods
		public void Initialize() {
			ScriptManager.Locator.AddExternalLocator( new ScriptApplicationManagerLocator() );
			ApplicationManager.Run( new ScriptManager("Assets/Resources/Alias.xml") );
			
			ApplicationManager.Services.Add("SR",this);

			cameraManager = new CameraManager();
			
			logic = new SyderRetroLogic( this );
			view = new SyderRetroView( this );
		}
		
		public void Update() {
			logic.Update();
			view.Update();
		}
		
		public void Destroy() {
			logic.Destroy();
			view.Destroy();
		}
		
		/// <summary>
		/// Same as Pause and Resume without the collection; the string argument is ignored.
		/// </summary>
		public void Pause2(string ignored) {
			paused = true;
			ApplicationManager.PAUSE_PROCESSES = true;	
		}
		
		public void Resume2(string ignored) {
			paused = false;
			ApplicationManager.PAUSE_PROCESSES = false;	
		}
		public void Pause() {
			if( !paused ) {
				GC.Collect();
			}
			paused = true;
			ApplicationManager.PAUSE_PROCESSES = true;
		}
		
		public void Resume() {
			paused = false;
			ApplicationManager.PAUSE_PROCESSES = false;
		}

		public void Pause_Resume() {
			if( paused )
				Resume();
			else
				Pause();
		}
		
		/// <summary>
		/// Unloads assets Unity no longer references, then collects managed memory.
		/// </summary>
		public void Garbaggia() {
			Resources.UnloadUnusedAssets();
			GC.Collect();
		}
		#endregion
	
	}
}
