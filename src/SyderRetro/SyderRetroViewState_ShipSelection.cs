/*
 * Runs the ship selection screen. Initialize reads the ship list from config, spawns one display
 * model per ship in a row, builds the title, arrow and stats GUI, and subscribes to swipe, tap and
 * back events. Update drives the camera toward the selected ship each frame and reads keyboard
 * input. Once a ship is chosen it plays a launch animation that calls StartGame. EasingOut slides
 * the GUI away behind a black fade, then either starts the game or returns to level selection.
 * Destroy undoes the subscriptions and tears down the GUI and models.
 */
using System;
using System.Collections.Generic;
using z4g0Lib.Accessibiliy;
using UnityEngine;

namespace SyderRetro
{
	public class SyderRetroViewState_ShipSelection : SyderRetroViewState
	{
		/// <summary>
		/// Assigned in Initialize. Destroy unsubscribes from it, so Destroy expects Initialize to
		/// have run.
		/// </summary>
		private ISyderInputManager _input;
		protected List<UnityEngine.GameObject> _shipsGOs;
		protected string[] _playerShipsNames;
		protected int _nOfShips;
		/// <summary>
		/// Index into both _shipsGOs and _playerShipsNames. The two lists are filled in the same
		/// order, so one index addresses both.
		/// </summary>
		protected int _selectedIndex;
		/// <summary>
		/// Compared with _selectedIndex in Update, so the camera jitter is rerolled only on the
		/// frame the selection changes.
		/// </summary>
		protected int _oldSelectedIndex;
		protected float _animStep;
		protected float _animStepEnd;
		/// <summary>
		/// Set by hTap. Once true, Back and Forward stop changing the selection and Update runs the
		/// launch animation.
		/// </summary>
		protected bool _readyGo;
		protected PlayerViewShip _playerShipView;
		protected string _selectedShipGUI;
		protected EvilGuiLabel shipName;
		protected EvilGuiButton titleBG;
		protected EvilGuiImage btPrev;
		protected EvilGuiImage btNext;
		protected EvilGuiPanel mainPanel;
		protected EvilGuiPanel rightPanel;
		protected EvilGuiImage portrait;
		protected EvilGuiButton okButton;
		protected string _guiName;
		private Vector3 currentTarget;
		private Vector3 wantedTarget;
		private Vector3 vpos;
		private Vector3 vlook;
		private Vector3 currentPos;
		private Vector3 wantedPos;
		private Vector3 randomPos;
		private float currentFov;
		private float wantedFov;
		private float vFov;
		private float wantedFovTime;
		private bool arriving;
		private float currentAngle;
		private float wantedAngle;
		private float vAngle;
		private float v2;
		private float v3;
		/// <summary>
		/// The offset is rolled afresh each time the selection changes. Each axis has its own
		/// range: ±5 on x, ±2.5 on y and ±7.5 on z.
		/// </summary>
		private Vector3 _newCameraPos;
		/// <summary>
		/// Set once Update has called StartGame. The fade-out completion checks it so StartGame is
		/// not called from there as well.
		/// </summary>
		private bool started;
		/// <summary>
		/// Makes Update pick the random launch camera shot only once after _readyGo is set.
		/// </summary>
		private bool choosen;
		protected GameObject lightGO;
		protected Transform _selecteShipHangarGOT;
		protected EvilGuiLabel titleLabel;
		protected EvilGuiPanel pnl;
		/// <summary>
		/// Makes EasingOut run once, even if a tap and a back event both arrive.
		/// </summary>
		protected bool _easedOut;
		/// <summary>
		/// Value labels from DrawShipInfo, keyed by the localized stat name. UpdateShipInfo looks
		/// them up under the same localized keys.
		/// </summary>
		private Dictionary<string, EvilGuiLabel> labels;

		public SyderRetroViewState_ShipSelection(SyderRetroView parentGameView) : base(parentGameView)
		{
			_shipsGOs = new List<UnityEngine.GameObject>();
			_playerShipsNames = null;
			_nOfShips = 0;
			_selectedIndex = 0;
			_oldSelectedIndex = 0;
			_readyGo = false;
			_selectedShipGUI = "SelectedShipGUI";
			_guiName = "shipSelector";
			_playerShipView = null;
			_animStepEnd = 0f;
			titleLabel = null;
			pnl = null;
			labels = new Dictionary<string, EvilGuiLabel>();
		}

		protected override void SetUpViewContainer()
		{
			// Removes the main menu instance by its clone name before the base class sets up this
			// view's container.
			UnityEngine.GameObject.DestroyImmediate(UnityEngine.GameObject.Find("MainMenu(Clone)"));
			base.SetUpViewContainer();
		}

		public override void Initialize()
		{
			// Clears transition overlays left by earlier screens, including the cover Destroy
			// creates under the ShipSelectionTransition name.
			EvilGui.instance().destroyGui("ShipSelectionTransition");
			EvilGui.instance().destroyGui("LevelOutroTransition");
			GUIGameFadeInScript.IsLose = false;
			ResourcesManager.Self.DestroyViewLevelPrefab();
			base.Initialize();
			// These subscriptions are undone in Destroy. Both methods must stay paired so handlers
			// do not pile up on re-entry.
			logic.OnBack += hGoToPreviousState;
			_input = ApplicationManager.Services.Get<ISyderInputManager>();
			_input.OnSwipe += hSwipe;
			_input.OnTap += hTap;
			// String.Split always returns at least one element, so _nOfShips is never zero here.
			_playerShipsNames = (SyderRetroDef.Self.Config.PlayerShipsString.Split(new char[1] { ',' }));
			_nOfShips = _playerShipsNames.Length;
			float anglePerShip = 360 / _nOfShips;
			int shipIndex = 0;
			float rowLength = 51f;
			// The step is negative, so ships line up toward negative x. For example, with 3 ships
			// the step is -(51/4) = -12.75, which places them at x = -12.75, -25.5 and -38.25, all
			// at y 8.2.
			float shipStepX = -(rowLength / (_playerShipsNames.Length + 1));
			Vector3 shipPos = new Vector3(shipStepX, 8.2f, 0f);
			foreach (string name in _playerShipsNames)
			{
				GenericShipDef shipDef = SyderRetroDef.Self.GetShipDef(name);
				string prefabName = "ShipSelector_" + shipDef.PrefabName + "2";
				UnityEngine.GameObject shipGO = ResourcesManager.Self.LoadViewPlayerShipPreafabForShipSelector(prefabName);
				shipGO.transform.position = shipPos;
				shipGO.transform.eulerAngles = new Vector3(0f, 45f, 0f);
				shipPos += new Vector3(shipStepX, 0f, 0f);
				_shipsGOs.Add(shipGO);
				shipIndex++;
			}
			QuadFaderScript.CreateFadeIn();
			// The camera starts far away with a 140 field of view. Update then eases the view to
			// 40 with a smooth time of 5.
			currentPos = new Vector3(-100f, 50f, -300f);
			currentFov = 140f;
			wantedFov = 40f;
			wantedFovTime = 5f;
			UnityEngine.Camera.main.transform.position = currentPos;
			UnityEngine.Camera.main.fov = currentFov;
			arriving = true;
			int titleY = 32;
			int baseHeight = UnityEngine.Screen.height / 8;
			titleBG = EvilGuiButton.create(_guiName + ".titleBG", Localization.Self.Get("Select Ship"), 0, 0, UnityEngine.Screen.width / 2, Mathf.RoundToInt(baseHeight * 1.3f), null, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Middle);
			titleBG.labelScript.setFontSize(titleBG.h);
			titleBG.setSkin("ButtonSimpleMenuMobile");
			UnityEngine.Texture2D rightDetailTexture = ResourcesManager.Self.LoadGUITexture("mobile_buttons_detail_r");
			UnityEngine.Texture2D leftDetailTexture = ResourcesManager.Self.LoadGUITexture("mobile_buttons_detail_l");
			int titleHeight = titleBG.h;
			// The detail images keep their texture aspect at the title's height. For example, a
			// 64x128 texture next to a 90-pixel title gives a width of 45. They are offset by half
			// their width so they straddle the title's edges.
			int detailWidth = Mathf.RoundToInt(titleHeight * ((float)rightDetailTexture.width / rightDetailTexture.height));
			EvilGuiImage.create(_guiName + ".title_right", rightDetailTexture, -detailWidth / 2, 0, detailWidth, titleHeight, titleBG, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Right);
			EvilGuiImage.create(_guiName + ".title_left", leftDetailTexture, -detailWidth / 2, 0, detailWidth, titleHeight, titleBG, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Left);
			titleBG.zorder = titleBG.zorder;
			titleBG.registerDelegate("onMouseUp", hSelectShip);
			int arrowSize = Mathf.RoundToInt(baseHeight * 1.6f);
			// Both arrows start at x 1000 and slide in later from the delayed easing below.
			btNext = EvilGuiImage.create(_guiName + ".next", ResourcesManager.Self.LoadGUITexture("select_arrow_button_r"), 1000, 0, arrowSize, arrowSize, null, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Left);
			btNext.registerDelegate("onMouseUp", hNext);
			btNext.zorder = btNext.zorder - 3;
			btPrev = EvilGuiImage.create(_guiName + ".prev", ResourcesManager.Self.LoadGUITexture("select_arrow_button_l"), 1000, 0, arrowSize, arrowSize, null, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Right);
			btPrev.registerDelegate("onMouseUp", hBack);
			btPrev.zorder = btNext.zorder - 3;
			// Builds the stats panel for the initial index 0 and reports that ship to the logic
			// state.
			CreateSelecteShipGUI();
			Easing.easeFloat(-300f, 0f, 0.3f, EasingType.InOutCubic).setOnEasingProgressFloat(delegate(Easing es, float val)
			{
				if (titleBG != null)
				{
					titleBG.y = (int)val;
				}
			});
			Easing.easeFloat(-50f, -5f, 0.3f, EasingType.InOutCubic).setOnEasingProgressFloat(delegate(Easing es, float val)
			{
				if (titleLabel != null)
				{
					titleLabel.y = (int)val;
				}
			});
			// This empty 0.2 s ease serves only as a delay. Its completion starts the arrows
			// sliding from x 1000 to one arrow width plus 8 pixels in from the right screen edge.
			Easing.easeFloat(0f, 1f, 0.2f, EasingType.Linear).setOnEasingComplete(delegate
			{
				Easing.easeFloat(1000f, UnityEngine.Screen.width - btPrev.w - 8, 0.3f, EasingType.InOutCubic).setOnEasingProgressFloat(delegate(Easing es, float val)
				{
					if (btNext != null)
					{
						btNext.x = (int)val;
					}
					if (btPrev != null)
					{
						btPrev.x = (int)val;
					}
				});
			});
			// This ease also writes titleBG.y during the same 0.3 s as the first one, but it runs
			// from -68 to titleY (32).
			Easing.easeFloat(titleY - 100, titleY, 0.3f, EasingType.InOutCubic).setOnEasingProgressFloat(delegate(Easing es, float val)
			{
				if (titleBG != null)
				{
					titleBG.y = (int)val;
				}
			});
		}

		public override void Update()
		{
			base.Update();
			UnityEngine.GameObject selectedShipGO = _shipsGOs[_selectedIndex];
			if (_selectedIndex != _oldSelectedIndex)
			{
				float jitter = 5f;
				randomPos = new Vector3(UnityEngine.Random.Range(-jitter, jitter), UnityEngine.Random.Range(-jitter / 2f, jitter / 2f), UnityEngine.Random.Range(-jitter * 1.5f, jitter * 1.5f));
			}
			_oldSelectedIndex = _selectedIndex;
			wantedTarget = _shipsGOs[_selectedIndex].transform.position;
			if (!_readyGo)
			{
				// While browsing, the camera aims at a point behind and above the selected ship.
				// The point rises 4 units per index and circles slowly with sin and cos of time/5,
				// plus the jitter offset.
				wantedPos = new Vector3(_shipsGOs[_selectedIndex].transform.position.x - 5f + Mathf.Sin(UnityEngine.Time.time / 5f), _shipsGOs[_selectedIndex].transform.position.y + 5f + _selectedIndex * 4f, _shipsGOs[_selectedIndex].transform.position.z + 15f + Mathf.Cos(UnityEngine.Time.time / 5f)) + randomPos;
			}
			else if (!choosen)
			{
				// Range with integers excludes the upper bound, so the shot is 0 to 3. Shots 0, 1
				// and 3 keep the field of view or timing that hTap set. Shot 2 repeats hTap's
				// position and values. Shot 3 uses a fixed world position.
				int cameraShot = UnityEngine.Random.Range(0, 4);
				if (cameraShot == 0)
				{
					_newCameraPos = _shipsGOs[_selectedIndex].transform.position + new Vector3(-40f, 0f, 40f);
				}
				else if (cameraShot == 1)
				{
					_newCameraPos = _shipsGOs[_selectedIndex].transform.position + new Vector3(20f, -5f, 40f);
				}
				else if (cameraShot == 2)
				{
					_newCameraPos = _shipsGOs[_selectedIndex].transform.position + new Vector3(-100f, 0f, -20f);
					wantedFov = 30f;
					wantedFovTime = 4f;
				}
				else if (cameraShot == 3)
				{
					_newCameraPos = new Vector3(-60f, -5f, 100f);
					wantedFov = 50f;
				}
				wantedPos = _newCameraPos;
				choosen = true;
			}
			// SmoothDamp keeps its velocity in vFov, vlook, vpos and vAngle between frames; these
			// fields must not be reset mid-move or the motion jumps.
			currentFov = Mathf.SmoothDamp(currentFov, wantedFov, ref vFov, wantedFovTime);
			currentTarget = Vector3.SmoothDamp(currentTarget, wantedTarget, ref vlook, 0.5f);
			currentPos = Vector3.SmoothDamp(currentPos, wantedPos, ref vpos, 2f);
			UnityEngine.Camera.main.transform.position = currentPos;
			UnityEngine.Camera.main.transform.LookAt(currentTarget + new Vector3(0f, -1f, 0f));
			UnityEngine.Camera.main.fov = currentFov;
			// Left and right keys go through the same wrap and lock logic as swipes and arrow
			// buttons.
			if (AccessibilityManager.currentKeyb.OnLeft())
			{
				Back();
			}
			if (AccessibilityManager.currentKeyb.OnRight())
			{
				Forward();
			}
			// Confirm is ignored during the first half second of the view. It lights the selected
			// model's engine before starting the launch.
			if (_viewTime > 0.5f && AccessibilityManager.currentKeyb.OnOk())
			{
				_shipsGOs[_selectedIndex].GetComponent<ShipSelEngineController>().TurnOn();
				hTap();
			}
			if (!_readyGo)
			{
				return;
			}
			// Launch timer in seconds since the choice. The ship moves along its negative right
			// axis at (t+1)^3 units per second: 1 at t=0, 8 at t=1 and 64 at t=3.
			_animStepEnd += UnityEngine.Time.deltaTime;
			_shipsGOs[_selectedIndex].transform.position -= _shipsGOs[_selectedIndex].transform.right * UnityEngine.Time.deltaTime * (_animStepEnd + 1f) * (_animStepEnd + 1f) * (_animStepEnd + 1f);
			// The pitch target goes to -35 for the first 1.5 s, then to -90. SmoothDamp with a 1 s
			// smooth time eases between them.
			if (_animStepEnd <= 1.5f)
			{
				wantedAngle = -35f;
			}
			else
			{
				wantedAngle = -90f;
			}
			// After 4 s the game starts, and the rest of this frame's animation is skipped.
			if (_animStepEnd > 4f)
			{
				((SyderRetroLogicState_ShipSelection)logic).StartGame();
				started = true;
				return;
			}
			currentAngle = Mathf.SmoothDamp(currentAngle, wantedAngle, ref vAngle, 1f);
			_shipsGOs[_selectedIndex].transform.eulerAngles = new Vector3(currentAngle, _shipsGOs[_selectedIndex].transform.eulerAngles.y, _shipsGOs[_selectedIndex].transform.eulerAngles.z);
			// Adds a slow roll of 2 degrees per second on top of the pitch.
			_shipsGOs[_selectedIndex].transform.localEulerAngles = new Vector3(_shipsGOs[_selectedIndex].transform.localEulerAngles.x, _shipsGOs[_selectedIndex].transform.localEulerAngles.y, _shipsGOs[_selectedIndex].transform.localEulerAngles.z - UnityEngine.Time.deltaTime * 2f);
		}

		/// <summary>
		/// Moves one ship backward with wraparound. For example, with 3 ships, index 0 goes to 2.
		/// Does nothing once a ship is chosen.
		/// </summary>
		protected void Back()
		{
			if (!_readyGo)
			{
				_selectedIndex--;
				if (_selectedIndex < 0)
				{
					_selectedIndex = _nOfShips - 1;
				}
				SelectLogicShip();
				SyderRetroAudio.Self.PlaySound("Menu_Move");
			}
		}

		/// <summary>
		/// Moves one ship forward with wraparound. For example, with 3 ships, index 2 goes to 0.
		/// </summary>
		protected void Forward()
		{
			if (!_readyGo)
			{
				_selectedIndex++;
				if (_selectedIndex > _nOfShips - 1)
				{
					_selectedIndex = 0;
				}
				SelectLogicShip();
				SyderRetroAudio.Self.PlaySound("Menu_Move");
			}
		}

		protected void SelectLogicShip()
		{
			UpdateSelecteShipGUI();
		}

		/// <summary>
		/// Reuses the labels made by CreateSelecteShipGUI instead of rebuilding them. It reports
		/// the new ship to the logic state and restarts the typing effect on the name and on each
		/// stat.
		/// </summary>
		protected void UpdateSelecteShipGUI()
		{
			string selectedShipName = _playerShipsNames[_selectedIndex];
			((SyderRetroLogicState_ShipSelection)logic).ChangePlayerShip(selectedShipName);
			GenericShipDef shipDef = SyderRetroDef.Self.GetShipDef(selectedShipName);
			string noLocalized = shipDef.Name;
			noLocalized = Localization.Self.Get(noLocalized);
			// The localized stat names must match the keys DrawShipInfo stored in labels, or the
			// dictionary lookup in UpdateShipInfo throws.
			UpdateShipInfo(Localization.Self.Get("Speed"), Localization.Self.Get(shipDef.Info.Speed));
			UpdateShipInfo(Localization.Self.Get("Armor"), Localization.Self.Get(shipDef.Info.Armor));
			UpdateShipInfo(Localization.Self.Get("Weapon"), Localization.Self.Get(shipDef.Info.Weapon));
			UpdateShipInfo(Localization.Self.Get("Special"), Localization.Self.Get(shipDef.Info.Special));
			string fullName = Localization.Self.Get(shipDef.Info.FullName);
			shipName.setText(fullName);
			shipName.gameObject.GetComponent<TextTypingFxNEWGUIScript>().restart(fullName);
		}

		protected void CreateSelecteShipGUI()
		{
			string selectedShipName = _playerShipsNames[_selectedIndex];
			((SyderRetroLogicState_ShipSelection)logic).ChangePlayerShip(selectedShipName);
			GenericShipDef shipDef = SyderRetroDef.Self.GetShipDef(selectedShipName);
			string noLocalized = shipDef.Name;
			noLocalized = Localization.Self.Get(noLocalized);
			// Destroys any earlier panel under the same name before building, so rebuilding does
			// not stack duplicates.
			EvilGui.instance().destroyGui(_selectedShipGUI);
			int panelX = 32;
			int panelHeight = UnityEngine.Screen.height / 8;
			// The panel sits just below the title. For example, on a 720-pixel-high screen:
			// panelHeight 90, title height 117, so panelY is 121.
			int panelY = Mathf.RoundToInt(panelHeight * 1.3f) + 4;
			int panelWidth = UnityEngine.Screen.width - 64;
			int clampedHeight = UnityEngine.Screen.height;
			// clampedHeight and halfHeight are computed but unused by the panels shown; the height is
			// clamped to 200..1024.
			clampedHeight = Mathf.FloorToInt(clampedHeight * 1.2f);
			clampedHeight = Mathf.Clamp(clampedHeight, 200, 1024);
			int halfHeight = clampedHeight / 2;
			mainPanel = EvilGuiPanel.create(_selectedShipGUI + ".footerMainPanel", panelX, panelY, panelWidth, panelHeight, null, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Left);
			mainPanel.setSkin("ButtonSimpleMenuMobile");
			DrawShipInfo(mainPanel, Localization.Self.Get("Speed"), Localization.Self.Get(shipDef.Info.Speed), 0, 0);
			DrawShipInfo(mainPanel, Localization.Self.Get("Armor"), Localization.Self.Get(shipDef.Info.Armor), 1, 0);
			DrawShipInfo(mainPanel, Localization.Self.Get("Weapon"), Localization.Self.Get(shipDef.Info.Weapon), 0, 1);
			DrawShipInfo(mainPanel, Localization.Self.Get("Special"), Localization.Self.Get(shipDef.Info.Special), 1, 1);
			shipName = EvilGuiLabel.create(_selectedShipGUI + ".footerMainPanelTitle", Localization.Self.Get(shipDef.Info.FullName), 0, UnityEngine.Screen.height / 32, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle);
			shipName.setSkin("menufont72");
			shipName.setFontSize(panelHeight);
			shipName.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle);
			// UpdateSelecteShipGUI later calls restart on this component, so the name label must
			// carry it.
			shipName.gameObject.AddComponent<TextTypingFxNEWGUIScript>();
			Easing.easeFloat(-20f, 24f, 1f, EasingType.OutCubic).setOnEasingProgressFloat(delegate(Easing es, float val)
			{
				if (portrait != null)
				{
					portrait.x = (int)val;
				}
			});
			// The panel slides up from 256 pixels below its resting y over 0.3 s.
			Easing.easeFloat(panelY + 256, panelY, 0.3f, EasingType.InOutCubic).setOnEasingProgressFloat(delegate(Easing es, float val)
			{
				if (mainPanel != null)
				{
					mainPanel.y = (int)val;
				}
				if (rightPanel != null)
				{
					rightPanel.y = (int)val;
				}
			});
		}

		/// <summary>
		/// Places one stat in a 2x2 grid, where px and py are each 0 or 1. x = halfWidth*px + 32. y
		/// is 8 for row 0 and halfHeight for row 1. For example, a 400x120 panel puts cell (1,1) at
		/// 232,60 with a font size of 30.
		/// </summary>
		protected void DrawShipInfo(EvilGuiComponent parent, string key, string val, int px, int py)
		{
			UnityEngine.Color color = UnityEngine.Color.white;
			// The color is chosen by matching the localized value text exactly. Any other text
			// stays white.
			switch (val)
			{
			case "poor":
				color = new UnityEngine.Color(0.929f, 0.109f, 0.141f);
				break;
			case "average":
				color = new UnityEngine.Color(1f, 0.666f, 0.333f);
				break;
			case "good":
				color = new UnityEngine.Color(0.4f, 0.666f, 0f);
				break;
			}
			int halfWidth = parent.w / 2;
			int halfHeight = parent.h / 2;
			int fontSize = parent.h / 4;
			EvilGuiLabel keyLabel = EvilGuiLabel.create(_selectedShipGUI + "." + key + "_" + px + "_" + py + "_Label", key, halfWidth * px + 32, halfHeight * py + 8 * (1 - py), parent, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
			keyLabel.setSkin("karnivore28");
			keyLabel.setFontSize(fontSize);
			keyLabel.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
			keyLabel.setColor(new UnityEngine.Color(0f, 0.662f, 0.925f));
			// The key label is updated before its width is read, so the value label, a child of
			// it, can be placed 16 pixels to the right of the text.
			keyLabel.Update();
			EvilGuiLabel valueLabel = EvilGuiLabel.create(_selectedShipGUI + "." + key + "_" + px + "_" + py + "_Value", val, keyLabel.w + 16, 0, keyLabel, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
			valueLabel.setSkin("karnivore28");
			valueLabel.setFontSize(fontSize);
			valueLabel.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
			valueLabel.setColor(color);
			// Keyed by the localized stat name. A second call with the same key replaces the
			// stored label.
			labels[key] = valueLabel;
			valueLabel.gameObject.AddComponent<TextTypingFxNEWGUIScript>();
		}

		/// <summary>
		/// Colors values the same way DrawShipInfo does, so a ship change recolors each stat
		/// consistently.
		/// </summary>
		protected void UpdateShipInfo(string key, string val)
		{
			UnityEngine.Color color = UnityEngine.Color.white;
			switch (val)
			{
			case "poor":
				color = new UnityEngine.Color(0.929f, 0.109f, 0.141f);
				break;
			case "average":
				color = new UnityEngine.Color(1f, 0.666f, 0.333f);
				break;
			case "good":
				color = new UnityEngine.Color(0.4f, 0.666f, 0f);
				break;
			}
			labels[key].setColor(color);
			labels[key].setText(val);
			labels[key].gameObject.GetComponent<TextTypingFxNEWGUIScript>().restart(val);
		}

		/// <summary>
		/// Wired to the arrow created as btPrev. It advances the selection forward.
		/// </summary>
		public void hBack(Vector3 coords, EvilGuiComponent sender)
		{
			Forward();
		}

		/// <summary>
		/// Wired to the arrow created as btNext. It moves the selection backward.
		/// </summary>
		public void hNext(Vector3 coords, EvilGuiComponent sender)
		{
			Back();
		}

		/// <summary>
		/// A negative swipe value moves forward, a positive one moves back, and zero does nothing.
		/// </summary>
		public void hSwipe(float val)
		{
			if (val < 0f)
			{
				Forward();
			}
			if (val > 0f)
			{
				Back();
			}
		}

		public void hSelectShip(Vector3 coords, EvilGuiComponent sender)
		{
			hTap();
		}

		/// <summary>
		/// Commits the current ship. It sets the launch camera aim and a 30 field of view with a 4
		/// s smooth time, then starts the fade-out toward the game. Update may replace the aim on
		/// its next frame with a random shot.
		/// </summary>
		public void hTap()
		{
			_readyGo = true;
			_newCameraPos = _shipsGOs[_selectedIndex].transform.position + new Vector3(-100f, 0f, -20f);
			wantedPos = _newCameraPos;
			wantedFov = 30f;
			wantedFovTime = 4f;
			SyderRetroAudio.Self.PlaySound("Menu_Select");
			EasingOut(false);
		}

		public void hGoToPreviousState()
		{
			EasingOut(true);
		}

		/// <summary>
		/// Runs once per state. For 4 s it slides the GUI off screen while a black overlay fades
		/// in, then it chooses a destination based on toPreviousState.
		/// </summary>
		protected void EasingOut(bool toPreviousState)
		{
			if (_easedOut)
			{
				return;
			}
			_easedOut = true;
			// The offsets are added on every progress callback rather than set. The per-frame
			// movement therefore grows as val rises toward 1.
			Easing.easeFloat(0f, 1f, 4f, EasingType.InOutCubic).setOnEasingProgressFloat(delegate(Easing es, float val)
			{
				if (pnl != null)
				{
					pnl.y += (int)val * 10;
				}
				int slide = -(int)(val * 30f);
				if (titleBG != null)
				{
					titleBG.y -= Mathf.RoundToInt(val * 40f);
				}
				if (titleLabel != null)
				{
					titleLabel.y += Mathf.RoundToInt(val * 40f);
				}
				if (mainPanel != null)
				{
					mainPanel.y -= Mathf.RoundToInt(val * 40f);
				}
				if (btNext != null)
				{
					btNext.x += Mathf.RoundToInt(val * 40f);
				}
				if (btPrev != null)
				{
					btPrev.x += Mathf.RoundToInt(val * 40f);
				}
			});
			EvilGuiPanel blackScreen = EvilGuiPanel.create(_guiName + ".blackScreen", -4, -10, UnityEngine.Screen.width + 8, UnityEngine.Screen.height + 20);
			blackScreen.setSkin("IntroFadeIn");
			blackScreen.setColor(new UnityEngine.Color(0f, 0f, 0f, 0f));
			blackScreen.zorder += 1000;
			// Alpha runs from -1 to 1. It is at or below zero for the first half of the ease and
			// reaches full black at the end.
			Easing easing = Easing.easeFloat(-1f, 1f, 4f, EasingType.InOutQuintic).setOnEasingProgressFloat(delegate(Easing es, float val)
			{
				if (blackScreen != null)
				{
					blackScreen.setColor(new UnityEngine.Color(0f, 0f, 0f, val));
				}
			});
			if (toPreviousState)
			{
				easing.setOnEasingComplete(delegate
				{
					SyderRetroViewState.GenericFadeIn();
					((SyderRetroLogicState_ShipSelection)logic).BackToLevelSelection();
				});
			}
			else
			{
				easing.setOnEasingComplete(delegate
				{
					// Skips StartGame if the launch timer in Update already triggered it.
					if (!started)
					{
						((SyderRetroLogicState_ShipSelection)logic).StartGame();
					}
				});
			}
		}

		/// <summary>
		/// Undoes what Initialize set up: the event handlers, the label map, both GUI groups and
		/// the ship models.
		/// </summary>
		public override void Destroy()
		{
			SyderRetroGame.current.view.DestroyAllSprite();
			_input.OnSwipe -= hSwipe;
			_input.OnTap -= hTap;
			logic.OnBack -= hGoToPreviousState;
			labels.Clear();
			EvilGui.instance().destroyGui(_guiName);
			EvilGui.instance().destroyGui(_selectedShipGUI);
			foreach (UnityEngine.GameObject shipsGO in _shipsGOs)
			{
				UnityEngine.Object.Destroy(shipsGO);
			}

			// Leaves a full black cover over the screen after teardown. It is named under
			// ShipSelectionTransition, the group that Initialize removes.
			EvilGuiPanel cover = EvilGuiPanel.create("ShipSelectionTransition.plane", -4, -20, UnityEngine.Screen.width + 8, UnityEngine.Screen.height + 20);
			cover.setSkin("IntroFadeIn");
			cover.setColor(UnityEngine.Color.black);
			cover.zorder = 1000;
			cover.Update();
			base.Destroy();
		}
	}
}
