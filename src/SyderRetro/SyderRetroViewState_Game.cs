/*
 * Runs the in-game view. Initialize empties the bullet and prefab pools and hooks the fade-in's
 * end. It then builds the scene, the player ship, the camera and the HUD, and resumes the game.
 * Each frame, Update ticks the scene, the ship and the HUD. A Back, Escape or mobile pause press
 * toggles a dialog that offers a return to the menu. Choosing yes saves the stats and moves the
 * logic to level selection. Choosing no closes the dialog and resumes. Destroy empties the pools
 * again and tears down each view that was built.
 */
using System;
using UnityEngine;
using z4g0Lib.Events;
using z4g0Lib.Accessibiliy;

namespace SyderRetro
{
	public class SyderRetroViewState_Game : SyderRetroViewState
	{
		protected GameSceneView _gameViewScene;
		protected GameCameraView _gameViewCamera;
		protected PlayerViewShip _playerViewShip;
		protected ModalDialogueBox2NEWGUI _backToMenuModal;
		
		public SyderRetroViewState_Game(SyderRetroView parentGameView):base(parentGameView)
		{
		}
		
		public override void Initialize()
		{
			base.Initialize();

			// The pools are emptied before anything is built, so nothing pooled earlier carries
			// into the scene created below.
			BulletFactory.Self.ReleaseAllBulletsOfAllTypes();
			ResourcesManager.Self.prefabPoolManager.Clear();
			
			CameraManager.Self.Update();
			
			// hFadeInEnd runs when the fade-in finishes, which is after InitializeDo has built
			// everything.
			GUIGameFadeInScript.Get().OnEnd+=hFadeInEnd;
			
			InitializeDo();
			EvilGui.instance().destroyGui("LevelOutroTransition");
		}
		
		protected void InitializeDo()
		{
			GameCameraView.pause = false;
			
			if(Screen.fullScreen)
			{
				Screen.showCursor = false;
				Screen.lockCursor = true;
				
			}
			
			CreateGameScene();
			// The ship must exist before CreateGameCamera, because the camera is created from
			// _playerViewShip.
			CreatePlayerShip();
			CreateGameCamera();
			CreateHUD();
			SyderRetroGame.current.Resume();
		}
		
		public void hFadeInEnd()
		{
			ApplicationManager.Services.Get<IEventManager>().WriteEvent(LevelLogic.current, "LOADED");
			
			// When the fade-in reports a loss, no intro path object is spawned.
			if(!GUIGameFadeInScript.IsLose){
				UnityEngine.Object intro = Resources.Load("ShipIntroPathScript");
				GameObject introObj = GameObject.Instantiate(intro) as GameObject;
				// The clone is renamed so it can be found as ShipIntroPathScript rather than with
				// Unity's "(Clone)" suffix.
				introObj.name = "ShipIntroPathScript";
				
				ShipIntroPathScriptController introPath = introObj.GetComponent<ShipIntroPathScriptController>();
			}
			
		}
		
		public override void Update()
		{
			if (_gameViewScene != null)
			{
				_gameViewScene.Update();
			}
			
			if (_playerViewShip != null)
			{
				_playerViewShip.Update();
			}
			
			if (InGameHUD.current != null)
			{
				InGameHUD.current.Update();
			}
			
			base.Update();
			
			// The mobile flag is cleared right away, so one tap toggles the dialog only once.
			if (InputProfileManager.Self.getButtonDown("Back") || Input.GetKeyDown (KeyCode.Escape) || MobileControls.pausePress)
			{
				MobileControls.pausePress = false;
				CreateBackToMenuModal();
			}
			
		}
		
		public override void Destroy()
		{
			ResourcesManager.Self.prefabPoolManager.Clear();
			BulletFactory.Self.freePool();
			
			DestroyGameScene();
			DestroyPlayerShip();
			DestroyGameCamera();
			DestroyHUD();
			base.Destroy();


		}
		
		protected void CreateGameScene()
		{
			_gameViewScene = GameSceneView.Create();
			_gameViewScene.InitializeViewFromLevelLogic(((SyderRetroLogicState_Game)logic).level);
		}
		
		protected void CreatePlayerShip()
		{
			_playerViewShip = PlayerViewShip.CreateFromLogic(SyderRetroGame.current.logic.player.ship);
		}
		
		protected void CreateGameCamera()
		{
			_gameViewCamera = GameCameraView.Create(_playerViewShip);
		}
		
		protected void CreateHUD()
		{
			// The HUD is not kept in a field. Update and DestroyHUD reach it only through
			// InGameHUD.current.
			InGameHUD hud = new InGameHUD();
			hud.Initialize();
		}
		
		protected void DestroyPlayerShip()
		{
			if (_playerViewShip == null)
			{
				return;
			}
	
			_playerViewShip.Destroy();
		}
		
		protected void DestroyGameScene()
		{
			if (_gameViewScene == null)
			{
				return;
			}
	
			_gameViewScene.Destroy();
		}
		
		protected void DestroyGameCamera()
		{
			if (_gameViewCamera == null)
			{
				return;
			}
			
			_gameViewCamera.Destroy();
		}
		
		protected void DestroyHUD()
		{
			if (InGameHUD.current == null)
			{
				return;
			}

			InGameHUD.current.Destroy();
		}
		
		
		
		
		protected void CreateBackToMenuModal()
		{
			// A press while the dialog is open closes it and resumes, so the same button both
			// opens and dismisses it.
			if (_backToMenuModal != null)
			{
				_backToMenuModal.Destroy();
				_backToMenuModal = null;
				SyderRetroGame.current.Resume();
				return;
			}
			
			// If the game is already paused and no dialog of ours is open, the press is ignored.
			if (SyderRetroGame.current.paused)
			{
				return;
			}

			SyderRetroAudio.Self.PlaySound("Menu_Back");
			
			AccessibilityManager.Self.Clear();
			
			// paused is known to be false here. Every path that closes the dialog later calls
			// Resume.
			SyderRetroGame.current.Pause_Resume();
			
			_backToMenuModal = new ModalDialogueBox2NEWGUI(Localization.Self.Get("Modal_FromGameToMenu_msg"), 
						Localization.Self.Get("Modal_FromGameToMenu_yes"), 
						Localization.Self.Get("Modal_FromGameToMenu_no"));
			_backToMenuModal.opt1Button.registerDelegate("onMouseUp", hModalYes);
			_backToMenuModal.opt2Button.registerDelegate("onMouseUp", hModalNo);
		}
		
		public void hModalYes(Vector3 coords, EvilGuiComponent cmp)
		{
			// The level stats are added to the global stats and saved before the state change
			// below leaves the game.
			SyderRetroStats.Self.DumpLevelStatsToGlobalStatsAdding();
			SyderRetroStats.Self.SaveGlobalStats();
			SyderRetroGame.current.logic.player.ship.attributes.GetAttribute("LifeNumber").floatValue = 0f;
			logic.Change (new SyderRetroLogicState_LevelSelection(SyderRetroGame.current.logic));
			
			_backToMenuModal.Destroy();
			_backToMenuModal = null;
			SyderRetroGame.current.Resume();
		}
		
		public void hModalNo(Vector3 coords, EvilGuiComponent cmp)
		{
			_backToMenuModal.Destroy();
			_backToMenuModal = null;
			SyderRetroGame.current.Resume();
			SetMousePointer();
		}
		
		/// <summary>
		/// This override is empty, so this state sets no pointer, and the call in hModalNo has no
		/// effect here.
		/// </summary>
		protected override void SetMousePointer()
		{
		}
	}
}
