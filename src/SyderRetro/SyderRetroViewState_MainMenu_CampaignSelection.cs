/*
 * Shows the campaign picker: one button for each game mode folder in the configuration, plus Back.
 * Picking a mode stores its folder as the level folder and asks the logic state to start a new
 * game, while Back returns to the previous logic state. It shares the main menu's container and
 * loads that prefab only when no instance already exists.
 */
using System.Collections.Generic;
using UnityEngine;
using z4g0Lib.GUI3D;
using z4g0Lib.Utils;
using z4g0Lib.Tween;
using z4g0Lib.Accessibiliy;

namespace SyderRetro
{
    public class SyderRetroViewState_MainMenu_CampaignSelection : SyderRetroViewState
    {
        protected IEvilGuiDefaultMenu menu;
        private int frame = 0;

        protected List<GUI3DTextPrefab> _gameModesBT = new List<GUI3DTextPrefab>();

        public SyderRetroViewState_MainMenu_CampaignSelection(SyderRetroView parentGameView)
            : base(parentGameView)
        {
        }


        /// <summary>
        /// Unlike the main menu, this never calls the base setup; it loads the MainMenu prefab
        /// directly as the container, and only when none is already in the scene.
        /// </summary>
        protected override void SetUpViewContainer()
        {
            GameObject mainMenu = GameObject.Find("MainMenu(Clone)");

            // if not created in preloading phase
            if (mainMenu == null)
            {
                _viewContainer = ResourcesManager.Self.LoadViewStatePrefab("MainMenu");
            }
        }


        public override void Initialize()
        {
            Screen.showCursor = true;
            Screen.lockCursor = false;
            ResourcesManager.Self.DestroyViewLevelPrefab();

            AccessibilityManager.Self.Clear();

            base.Initialize();

            List<MenuButton> menuButtons = new List<MenuButton>();
            // Each folder name serves two uses: it builds the localisation key (folder 2-Campaign
            // gives GameMode_2-Campaign), and it is passed along with the button, so
            // hClickOnGameMode can take it from the clicked component's tagString.
            foreach (string gameModeFolderName in SyderRetroDef.Self.Config.GamesModes)
            {
                menuButtons.Add(MenuButton.create(Localization.Self.Get("GameMode_" + gameModeFolderName), hClickOnGameMode, gameModeFolderName));

            }
            menuButtons.Add(MenuButton.create(Localization.Self.Get("Menu_Back"), hBackNEWGUI));

            menu = EvilGuiDefaultMenu.Create(Localization.Self.Get("Title_Select_Campaign"), menuButtons, true, false);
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

        /// <summary>
        /// Sets the level folder first, then starts the new game through the logic state; the cast
        /// needs logic to be a campaign selection state.
        /// </summary>
        public void hClickOnGameMode(Vector3 coords, EvilGuiComponent cmp)
        {
            SyderRetroDef.Self.SetLevelFolder(cmp.tagString);
            ((SyderRetroLogicState_MainMenu_CampaignSelection)logic).GoToNewGame();
        }

        public override void Update()
        {
            base.Update();
            frame++;
            // Runs once, on the second update, to remove the GUI named ShipSelectionTransition.
            if (frame == 2)
            {
                EvilGui.instance().destroyGui("ShipSelectionTransition");
            }
        }
    }
}
