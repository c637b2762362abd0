/*
 * Drives the title menu view. On entry it reuses or builds the menu container, applies the saved
 * volumes, hooks the logic state's quit event and builds a four-button menu. Its handlers switch
 * the logic state to campaign selection, options, credits or leaderboards. The menu object is
 * shared by Initialize and the teardown paths, so handlers that leave through DisableButtons or
 * DestroyButtons destroy it before changing state. The quit confirmation lives in _backToMenuModal
 * and pauses the game while open, and a second call to CreateSureToQuitModal closes it and
 * rebuilds the main menu state.
 */
using System.Collections.Generic;
using UnityEngine;
using z4g0Lib.GUI3D;
using z4g0Lib.Utils;
using z4g0Lib.Tween;
using z4g0Lib.Accessibiliy;

namespace SyderRetro
{
    public class SyderRetroViewState_MainMenu : SyderRetroViewState
    {
        /// <summary>
        /// Created in Initialize and destroyed through DisableButtons, so the handlers and Destroy
        /// assume Initialize has already run.
        /// </summary>
        protected IEvilGuiDefaultMenu menu;
        /// <summary>
        /// Counts Update calls made on this view state; it is only used to run a cleanup once, on
        /// the second update.
        /// </summary>
        private int frame = 0;
        /// <summary>
        /// Non-null while the quit confirmation is open, and CreateSureToQuitModal reads it to
        /// choose between opening and closing.
        /// </summary>
        protected ModalDialogueBox2NEWGUI _backToMenuModal;

        public SyderRetroViewState_MainMenu(SyderRetroView parentGameView)
            : base(parentGameView)
        {
        }

        protected override void SetUpViewContainer()
        {
            SyderRetroGame.current.Garbaggia();

            // if not created in preloading phase
            if (GameObject.Find("MainMenu(Clone)") == null)
            {
                base.SetUpViewContainer();
            }
        }

        /// <summary>
        /// Overridden with an empty body, so leaving this state does not run the base teardown of
        /// the view container.
        /// </summary>
        protected override void UnSetViewContainer()
        {
        }

        public override void Initialize()
        {

            // The menu is used with the pointer, so the cursor is made visible and unlocked before
            // anything is built.
            Screen.showCursor = true;
            Screen.lockCursor = false;
            // Drops any level prefab left from a previous level before the menu is set up.
            ResourcesManager.Self.DestroyViewLevelPrefab();

            AccessibilityManager.Self.Clear();

            base.Initialize();

            // Saved volumes are integer steps from 0 to 10 and the audio takes a fraction, so a
            // step of 7 becomes 0.7 and a step of 0 mutes.
            SyderRetroAudio.Self.setMusicVolume(OptionsManager.musicVolume/10f);
            SyderRetroAudio.Self.setSfxVolume(OptionsManager.sfxVolume/10f);

            ((SyderRetroLogicState_MainMenu)logic).OnQuit += CreateSureToQuitModal;

            // Each label is looked up through Localization once, here, and each handler receives
            // the click position and the clicked component.
            List<MenuButton> menuButtons = new List<MenuButton>();
            menuButtons.Add(MenuButton.create(Localization.Self.Get("Menu_NewGame"), hNewGameNEWGUI));
            menuButtons.Add(MenuButton.create(Localization.Self.Get("Menu_Options"), hOptionsNEWGUI));
            menuButtons.Add(MenuButton.create(Localization.Self.Get("Menu_Credits"), hCreditsNEWGUI));
            menuButtons.Add(MenuButton.create(Localization.Self.Get("Menu_Leaderboards"), hLeaderBoard));
            menu = EvilGuiDefaultMenu.Create(Localization.Self.Get("MainMenu"), menuButtons, true, false);
        }

        public override void Update()
        {
            base.Update();
            frame++;
            // frame equals 2 only once, so the GUIs named ShipSelectionTransition and
            // LevelOutroTransition are destroyed a single time, on the second update.
            if (frame == 2)
            {
                EvilGui.instance().destroyGui("ShipSelectionTransition");
                EvilGui.instance().destroyGui("LevelOutroTransition");
            }
        }

        public override void Destroy()
        {
            // Removes the menu buttons first, then the GUI named MainMenuGui, then runs the base
            // teardown.
            DestroyButtons();
            EvilGui.instance().destroyGui("MainMenuGui");
            base.Destroy();
        }

        /// <summary>
        /// Builds a clickable 3D text button on a named placeholder: text of size 16 is parented to
        /// it with zero local offset and unit scale, so it sits exactly on the placeholder. The
        /// placeholder must exist, because GameObject.Find returns null and the parenting line
        /// would then throw. The collider keeps its fitted width and height but gets a depth of 4
        /// on z, so clicks can hit the flat text.
        /// </summary>
        protected GUI3DTextPrefab CreateButtonAt(string placeHolderGOName, string txt)
        {
            GameObject aCenterGO = GameObject.Find(placeHolderGOName);
            GUI3DTextPrefab buttonBT = GUI3DCommonFactory.TextCenter(0, 0, 16, txt);
            buttonBT.GameObject.transform.parent = aCenterGO.gameObject.transform;
            buttonBT.GameObject.transform.localPosition = Vector3.zero;
            buttonBT.GameObject.transform.localScale = Vector3.one;
            buttonBT.GameObject.AddComponent<SyderButtonScript>();
            BoxCollider boxColl = buttonBT.GameObject.AddComponent<BoxCollider>();
            boxColl.size = new Vector3(boxColl.size.x, boxColl.size.y, 4);
            return buttonBT;
        }

        protected void EnableButtons()
        {
        }

        /// <summary>
        /// Destroys the menu outright, so it comes back only when a later Initialize builds it
        /// again.
        /// </summary>
        protected void DisableButtons()
        {
            menu.Destroy();
        }

        protected void DestroyButtons()
        {
            DisableButtons();
        }

        public void hGCLb(Vector3 coords, EvilGuiComponent cmp){
            GameCenterManager.Self.ShowLeaderboard();
        }
        /// <summary>
        /// Sets the level folder and the leaderboard view's static LEVELNAME before changing state,
        /// so both are in place when the leaderboard state starts.
        /// </summary>
        public void hLeaderBoard(Vector3 coords, EvilGuiComponent cmp){
            AccessibilityManager.Self.Clear();
            SyderRetroDef.Self.SetLevelFolder("2-Campaign");
            SyderRetroViewState_LeaderBoard.LEVELNAME = "E1-everyonehastodie";
            logic.Change(new SyderRetroLogicState_LeaderBoard(SyderRetroGame.current.logic));
        }

        /// <summary>
        /// Removes the menu and the accessibility entries, then hands control to campaign
        /// selection.
        /// </summary>
        public void hNewGameNEWGUI(Vector3 coords, EvilGuiComponent cmp){
            DestroyButtons();
            AccessibilityManager.Self.Clear();
            ((SyderRetroLogicState_MainMenu)logic).Change(new SyderRetroLogicState_MainMenu_CampaignSelection(SyderRetroGame.current.logic));
        }



        public void hOptionsNEWGUI(Vector3 coords, EvilGuiComponent cmp)
        {
            DisableButtons();
            ((SyderRetroLogicState_MainMenu)logic).Change(new SyderRetroLogicState_Options(SyderRetroGame.current.logic));
        }


        public void hControlsNEWGUI(Vector3 coords, EvilGuiComponent cmp)
        {
            DisableButtons();
            ((SyderRetroLogicState_MainMenu)logic).Change(new SyderRetroLogicState_Controls(SyderRetroGame.current.logic));
        }

        /// <summary>
        /// Cycles to the next camera setup and writes its name onto the pressed button; the cast
        /// needs the component to be an EvilGuiButton.
        /// </summary>
        public void hGfxNEWGUI(Vector3 coords, EvilGuiComponent cmp)
        {
            CameraManager.Self.ChooseNext();
            ((EvilGuiButton)cmp).labelScript.setText("gfx: " + CameraManager.Self.selectedName);
        }

        public void hCreditsNEWGUI(Vector3 coords, EvilGuiComponent cmp)
        {
            DisableButtons();
            GameCenterManager.Self.ReportAchievement("tst001"); //just for testing purpouse
            ((SyderRetroLogicState_MainMenu)logic).Change(new SyderRetroLogicState_Credits(SyderRetroGame.current.logic));
        }

        public void hQuitNEWGUI(Vector3 coords, EvilGuiComponent cmp)
        {
            CreateSureToQuitModal();
        }

        /// <summary>
        /// Toggles the quit confirmation. On the WebKongregate platform it does nothing. If the
        /// dialog is already open, it closes it, changes to a fresh main menu state and resumes. If
        /// the game is already paused, it opens nothing; otherwise it plays the back sound, pauses
        /// through Pause_Resume and shows the dialog, with Yes and No wired to mouse-up.
        /// </summary>
        protected void CreateSureToQuitModal()
        {
            if (OptionsManager.getPlatform() == SyderPlatform.WebKongregate)
            {
                return;
            }

            if (_backToMenuModal != null)
            {
                _backToMenuModal.Destroy();
                logic.Change(new SyderRetroLogicState_MainMenu(SyderRetroGame.current.logic));
                // Cleared so that the next call opens a new dialog instead of closing one again.
                _backToMenuModal = null;
                SyderRetroGame.current.Resume();
                return;
            }

            if (SyderRetroGame.current.paused)
            {
                return;
            }

            SyderRetroAudio.Self.PlaySound("Menu_Back");

            AccessibilityManager.Self.Clear();
            SyderRetroGame.current.Pause_Resume();
            _backToMenuModal = new ModalDialogueBox2NEWGUI(Localization.Self.Get("Modal_SureToQuit_msg"),
                Localization.Self.Get("Modal_SureToQuit_yes"),
                Localization.Self.Get("Modal_SureToQuit_no"));
            _backToMenuModal.opt1Button.registerDelegate("onMouseUp", hModalYes);
            _backToMenuModal.opt2Button.registerDelegate("onMouseUp", hModalNo);

        }

        public void hModalYes(Vector3 coords, EvilGuiComponent cmp)
        {
            _backToMenuModal.Destroy();
            Application.Quit();
        }

        /// <summary>
        /// Closes the dialog, undoes the pause taken when it opened, and restarts the main menu
        /// logic state.
        /// </summary>
        public void hModalNo(Vector3 coords, EvilGuiComponent cmp)
        {
            _backToMenuModal.Destroy();
            SyderRetroGame.current.Resume();
            logic.Change(new SyderRetroLogicState_MainMenu(SyderRetroGame.current.logic));
        }
    }
}
