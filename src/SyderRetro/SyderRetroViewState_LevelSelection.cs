using System.Collections.Generic;
using UnityEngine;
using z4g0Lib.Accessibiliy;

namespace SyderRetro
{
	/// <summary>
	/// One button a level of the chosen level folder, in file order, labelled with the level's
	/// localized title (its file name when it has none), plus Back. A level sets
	/// SyderRetroLogicState_Game.LEVELNAME and goes on to player creation.
	/// </summary>
	public class SyderRetroViewState_LevelSelection : SyderRetroViewState
	{
		protected IEvilGuiDefaultMenu menu;
		private int frame = 0;

		public SyderRetroViewState_LevelSelection(SyderRetroView parentGameView)
			: base(parentGameView)
		{
		}

		/// <summary>
		/// The main menu's container stays, as for the other menu screens; it is loaded again when
		/// ship selection has removed it.
		/// </summary>
		protected override void SetUpViewContainer()
		{
			if (GameObject.Find("MainMenu(Clone)") == null)
			{
				ResourcesManager.Self.LoadViewStatePrefab("MainMenu");
			}
		}

		public override void Initialize()
		{
			AccessibilityManager.Self.Clear();
			base.Initialize();

			string folder = SyderRetroDef.Self.GetLevelFolder();
			List<MenuButton> menuButtons = new List<MenuButton>();
			foreach (string levelName in SyderRetroDef.Self.GetLevelNamesOfFolder(folder))
			{
				string title = SyderRetroDef.Self.GetLevelTitle(SyderRetroDef.Self.GetLevelPlainTextAsset(levelName), levelName);
				menuButtons.Add(MenuButton.create(Localization.Self.Get(title), hClickOnLevel, levelName));
			}
			menuButtons.Add(MenuButton.create(Localization.Self.Get("Menu_Back"), hBackNEWGUI));

			// The ticker goes with this menu: the screens after it are not menus.
			menu = EvilGuiDefaultMenu.Create(Localization.Self.Get("Title_Select_Level"), menuButtons, true, true);
		}

		public override void Update()
		{
			base.Update();
			// The black cover that ship selection leaves when it goes back here is removed on the
			// second frame.
			frame++;
			if (frame == 2)
			{
				EvilGui.instance().destroyGui("ShipSelectionTransition");
			}
		}

		public override void Destroy()
		{
			menu.Destroy();
			base.Destroy();
		}

		public void hBackNEWGUI(Vector3 coords, EvilGuiComponent cmp)
		{
			logic.Back();
		}

		public void hClickOnLevel(Vector3 coords, EvilGuiComponent cmp)
		{
			SyderRetroLogicState_Game.LEVELNAME = cmp.tagString;
			AccessibilityManager.Self.Clear();
			logic.Change(new SyderRetroLogicState_PlayerCreation(SyderRetroGame.current.logic));
		}
	}
}
