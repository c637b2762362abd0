/*
 * Runs the options screen. It copies the saved settings from OptionsManager into local fields,
 * builds a menu of left/right selectors plus Back, and lets each handler step a value and relabel
 * its button. Volume changes are heard at once and difficulty is written straight into
 * OptionsManager, while resolution, fullscreen and quality stay local until saveAndClose writes
 * everything back. Back, Escape and the profile's Back button all go through back(), which asks
 * for confirmation through _applyModal only when resolution or fullscreen differ from their
 * starting values. Both answers end in saveAndClose and a return to the main menu state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using z4g0Lib.GUI3D;
using z4g0Lib.Accessibiliy;
using z4g0Lib.Tween;

namespace SyderRetro
{
    public class SyderRetroViewState_Options : SyderRetroViewState
    {
        private IEvilGuiDefaultMenu menu;

        private List<Resolution> availableResolutions;
        /// <summary>
        /// Index into availableResolutions; saveAndClose turns -1 into 0 before using it.
        /// </summary>
        private int selectedResolution;
        private int selectedQuality = -1;
        /// <summary>
        /// back() compares the starting values with the current ones to decide whether the apply
        /// dialog is needed.
        /// </summary>
        private bool startingFullScreenStatus;
        private bool fullScreenStatus;
        private int startingQuality = -1;
        private int startingRes = -1;
        private List<string> availableQuality;
        /// <summary>
        /// Volumes are steps from 0 to 10, where 0 is mute, and they also serve as indexes into
        /// volumeLabels.
        /// </summary>
        private int musicVolume;
        private int sfxVolume;
        string[] volumeLabels;
        /// <summary>
        /// Non-null only while the apply dialog is open.
        /// </summary>
        protected ModalDialogueBox2NEWGUI _applyModal;

        public SyderRetroViewState_Options(SyderRetroView parentGameView)
            : base(parentGameView)
        {

        }

        /// <summary>
        /// Builds the volume labels: "mute" followed by the levels 1 to 10
        /// </summary>
        /// <returns></returns>
        public string[] getVolumesArray()
        {
            string[] result = new string[11]; // 10+mute
            result[0] = "mute";
            for (int i = 1; i <= 10; i++)
            {
                // Each index holds its own number, so volumeLabels[v] is the label for volume v.
                result[i] = "" + i;
            }

            return result;
        }

        public void initResolutions()
        {
            availableResolutions = OptionsManager.getAvailableResolutions();
            // The chained assignment sets both the current and the starting resolution to the
            // saved one, so back() sees no change until a handler moves it.
            selectedResolution = startingRes = OptionsManager.startingRes;
            availableQuality = OptionsManager.getAvailableQualities();
            selectedQuality = OptionsManager.startingQuality; // store this one
            musicVolume = OptionsManager.musicVolume;
            sfxVolume = OptionsManager.sfxVolume;

            volumeLabels = getVolumesArray();

        }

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
            AccessibilityManager.Self.Clear();

            base.Initialize();

            initResolutions();

            string resString = Screen.width + "x" + Screen.height;
            string screenModeString = (Screen.fullScreen ? "fullscreen" : "windowed");

            startingFullScreenStatus = fullScreenStatus = Screen.fullScreen;
            string actualQualityLevelName = QualitySettings.names[QualitySettings.GetQualityLevel()];

            // The labels read volumeLabels, so initResolutions must run before this. Each selector
            // is given its right-step handler twice, along with the left-step one.
            List<MenuButton> menuButtons = new List<MenuButton>
            {
            MenuButton.create("difficulty: " + actualDifficultyName,
                                           hDifficultyCallbackRight,
                                           hDifficultyCallbackLeft,
                                           hDifficultyCallbackRight),
            MenuButton.create("music volume: " + volumeLabels[musicVolume],
                                           hMusicCallBackRight,
                                           hMusicCallBackLeft,
                                           hMusicCallBackRight),
            MenuButton.create("fx volume: " + volumeLabels[sfxVolume],
                                           hSfxCallBackRight,
                                           hSfxCallBackLeft,
                                           hSfxCallBackRight),
            MenuButton.create(Localization.Self.Get("Menu_Back"), hBackNEWGUI)
            };
            menu = EvilGuiDefaultMenu.Create(Localization.Self.Get("Options"), menuButtons, true, true);

        }

        public override void Destroy()
        {
            menu.Destroy();
        }

        public override void Update()
        {
            base.Update();

            // All back inputs share one path, so pressing again while the apply dialog is open
            // closes it through CreateApplyModal's toggle.
            if (InputProfileManager.Self.getButtonDown("Back") || Input.GetKeyDown(KeyCode.Escape))
            {
                back();
            }
        }

        /// <summary>
        /// Only resolution and fullscreen changes need confirmation; otherwise selectedResolution
        /// is reset to the starting one and everything is saved.
        /// </summary>
        public void back()
        {
            if (startingRes != selectedResolution || startingFullScreenStatus != fullScreenStatus)
            {
                CreateApplyModal();
            }
            else
            {
                selectedResolution = startingRes;
                saveAndClose();
            }
        }

        public void saveAndClose()
        {
            // Quality is applied first, then all values are saved together.
            OptionsManager.setQualityLevel(selectedQuality);

            if (selectedResolution == -1)
            {
                selectedResolution = 0;
            }
            // With no listed resolutions the current screen resolution is saved, so an empty list
            // is never indexed.
            if (availableResolutions.Count < 1)
            {
                OptionsManager.saveOptions(Screen.currentResolution, fullScreenStatus, selectedQuality, musicVolume, sfxVolume);
            }
            else
            {
                OptionsManager.saveOptions(availableResolutions[selectedResolution], fullScreenStatus, selectedQuality, musicVolume, sfxVolume);
            }
            // Always ends by returning to a fresh main menu logic state.
            logic.Change(new SyderRetroLogicState_MainMenu(SyderRetroGame.current.logic));
        }


        /// <summary>
        /// One timestamp shared by the difficulty and volume handlers, so any of them is ignored
        /// within 0.3 of Time.time after another one fired; with lasttime 5.0, a call at 5.2 is
        /// dropped and one at 5.31 goes through.
        /// </summary>
        float lasttime = 0;

        public void hDifficultyCallbackRight(Vector3 coords, EvilGuiComponent cmp)
        {
            if (Time.time - lasttime > 0.3f)
            {
                lasttime = Time.time;
                OptionsManager.difficulty++;
                // Wraps past the last difficulty definition back to 0; with three definitions the
                // steps go 0, 1, 2, 0.
                if (OptionsManager.difficulty >= SyderRetroDef.Self.Config.DifficultyLevelsDefs.Length)
                {
                    OptionsManager.difficulty = 0;
                }

                ((EvilGuiButton)cmp).labelScript.setText("difficulty: " + actualDifficultyName);
            }
        }

        public void hDifficultyCallbackLeft(Vector3 coords, EvilGuiComponent cmp)
        {
            if (Time.time - lasttime > 0.3f)
            {
                lasttime = Time.time;
                OptionsManager.difficulty--;
                if (OptionsManager.difficulty < 0)
                {
                    // Wraps below 0 to the last definition index.
                    OptionsManager.difficulty = SyderRetroDef.Self.Config.DifficultyLevelsDefs.Length - 1;
                }

                ((EvilGuiButton)cmp).labelScript.setText("difficulty: " + actualDifficultyName);
            }
        }

        /// <summary>
        /// Indexes the configured definitions with OptionsManager.difficulty, so that value must
        /// stay within their range, which the step handlers keep.
        /// </summary>
        public string actualDifficultyName
        {
            get { return SyderRetroDef.Self.Config.DifficultyLevelsDefs[OptionsManager.difficulty].Name; }
        }

        public void hBackNEWGUI(Vector3 coords, EvilGuiComponent cmp)
        {
            back();
        }

        public void hMusicCallBackRight(Vector3 coords, EvilGuiComponent cmp)
        {
            if (Time.time - lasttime > 0.3f)
            {
                lasttime = Time.time;
                musicVolume++;
                // Stepping right from 10 wraps to 0, which is mute; a step of 7 is sent to the
                // audio as 0.7.
                if (musicVolume > 10)
                {
                    musicVolume = 0;
                }
                ((EvilGuiButton)cmp).labelScript.setText("music volume: " + volumeLabels[musicVolume]);
                SyderRetroAudio.Self.setMusicVolume(musicVolume / 10f);
            }
        }

        public void hMusicCallBackLeft(Vector3 coords, EvilGuiComponent cmp)
        {
            if (Time.time - lasttime > 0.3f)
            {
                lasttime = Time.time;
                musicVolume--;
                // Stepping left from mute wraps to 10, full volume.
                if (musicVolume < 0)
                {
                    musicVolume = 10;
                }
                ((EvilGuiButton)cmp).labelScript.setText("music volume: " + volumeLabels[musicVolume]);
                SyderRetroAudio.Self.setMusicVolume(musicVolume / 10f);
            }
        }

        /// <summary>
        /// Same 0 to 10 cycle with wrap as the music handlers, applied to effects.
        /// </summary>
        public void hSfxCallBackRight(Vector3 coords, EvilGuiComponent cmp)
        {
            if (Time.time - lasttime > 0.3f)
            {
                lasttime = Time.time;
                sfxVolume++;
                if (sfxVolume > 10)
                {
                    sfxVolume = 0;
                }
                ((EvilGuiButton)cmp).labelScript.setText("fx volume: " + volumeLabels[sfxVolume]);
                SyderRetroAudio.Self.setSfxVolume(sfxVolume / 10f);
            }
        }

        public void hSfxCallBackLeft(Vector3 coords, EvilGuiComponent cmp)
        {
            if (Time.time - lasttime > 0.3f)
            {
                lasttime = Time.time;
                sfxVolume--;
                if (sfxVolume < 0)
                {
                    sfxVolume = 10;
                }
                ((EvilGuiButton)cmp).labelScript.setText("fx volume: " + volumeLabels[sfxVolume]);
                SyderRetroAudio.Self.setSfxVolume(sfxVolume / 10f);
            }
        }

        /// <summary>
        /// Right wraps from the end to index 1, and left also stops at 1, so stepping never selects
        /// index 0; with four qualities the cycle is 1, 2, 3, 1. Unlike the volume handlers, there
        /// is no time gate.
        /// </summary>
        public void hQualityCallbackRight(Vector3 coords, EvilGuiComponent cmp)
        {
            selectedQuality++;
            if (selectedQuality >= availableQuality.Count)
            {
                selectedQuality = 1;
            }

            string txt = "quality: " + availableQuality[selectedQuality];
            ((EvilGuiButton)cmp).labelScript.setText(txt);
        }

        public void hQualityCallbackLeft(Vector3 coords, EvilGuiComponent cmp)
        {
            selectedQuality--;
            if (selectedQuality < 1)
            {
                selectedQuality = availableQuality.Count - 1;
            }

            string txt = "quality: " + availableQuality[selectedQuality];
            ((EvilGuiButton)cmp).labelScript.setText(txt);
        }

        /// <summary>
        /// Only flips the local flag; hModalYes applies it and saveAndClose stores it.
        /// </summary>
        public void hFullscreenCallback(Vector3 coords, EvilGuiComponent cmp)
        {
            fullScreenStatus = !fullScreenStatus;
            string txt = fullScreenStatus ? "fullscreen" : "windowed";
            ((EvilGuiButton)cmp).labelScript.setText(txt);
        }

        public void hResCallbackRight(Vector3 coords, EvilGuiComponent cmp)
        {
            selectedResolution++;
            if (selectedResolution >= availableResolutions.Count)
            {
                selectedResolution = 0;
            }

            // After the wrap this holds whenever the list is non-empty; with an empty list the
            // label is left unchanged.
            if (selectedResolution < availableResolutions.Count)
            {
                string txt = "screen: " + availableResolutions[selectedResolution].width + "x" + availableResolutions[selectedResolution].height;

                ((EvilGuiButton)cmp).labelScript.setText(txt);
            }
        }

        public void hResCallbackLeft(Vector3 coords, EvilGuiComponent cmp)
        {
            // Wraps below 0 to the last index; with 5 entries, index 0 steps to 4.
            selectedResolution--;
            if (selectedResolution < 0)
            {
                selectedResolution = availableResolutions.Count - 1;
            }
            string txt = "screen: " + availableResolutions[selectedResolution].width + "x" + availableResolutions[selectedResolution].height;

            ((EvilGuiButton)cmp).labelScript.setText(txt);
        }

        /// <summary>
        /// Toggles the apply dialog the same way the main menu toggles its quit dialog: an open
        /// dialog is closed and the game resumed, a paused game opens nothing, and otherwise the
        /// game is paused and Yes and No are wired to mouse-up.
        /// </summary>
        protected void CreateApplyModal()
        {
            if (_applyModal != null)
            {
                _applyModal.Destroy();
                _applyModal = null;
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
            _applyModal = new ModalDialogueBox2NEWGUI(Localization.Self.Get("Modal_Resolution_msg"),
                Localization.Self.Get("Modal_Resolution_yes"),
                Localization.Self.Get("Modal_Resolution_no"));
            _applyModal.opt1Button.registerDelegate("onMouseUp", hModalYes);
            _applyModal.opt2Button.registerDelegate("onMouseUp", hModalNo);

        }

        /// <summary>
        /// Applies the chosen resolution at once, then uses a linear ease from 5 to 0 with duration
        /// 2 purely as a timer. Its completion runs saveAndClose and resumes the game, and the
        /// progress delegate is empty.
        /// </summary>
        public void hModalYes(Vector3 coords, EvilGuiComponent cmp)
        {
            menu.Destroy();
            _applyModal.Destroy();
            Resolution res = availableResolutions[selectedResolution];
            OptionsManager.setResolution(res.width, res.height, fullScreenStatus);

            Easing.easeFloat(5f, 0f, 2f, EasingType.Linear)
                .setOnEasingComplete(delegate() { // The returned Easing object from easeFloat is used to add delegates
                    saveAndClose();
                    SyderRetroGame.current.Resume();
                }).setOnEasingProgressFloat(delegate(Easing es, float val) {
                });
        }

        /// <summary>
        /// Discards the resolution choice by restoring the starting index before saving;
        /// fullScreenStatus is saved as it stands.
        /// </summary>
        public void hModalNo(Vector3 coords, EvilGuiComponent cmp)
        {
            _applyModal.Destroy();
            selectedResolution = startingRes;
            saveAndClose();
            SyderRetroGame.current.Resume();
        }
    }
}
