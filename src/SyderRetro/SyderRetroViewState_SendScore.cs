/*
 * Collects a name for the leaderboard after a level. It shows the last global score, an
 * insert-name label and a text field prefilled with the saved player name. Pressing Enter with a
 * non-blank name opens a confirmation in _sendScoreModal and slides the panel. Yes submits the
 * score through the leaderboard data provider and slides the panel away, and the response callback
 * then moves to the leaderboard state. No, or Escape at any time, drops the submission and returns
 * to the main menu state; the dialog pauses the game while open, and each path that closes it
 * resumes.
 */
using System;
using UnityEngine;

namespace SyderRetro
{
    public class SyderRetroViewState_SendScore : SyderRetroViewState
    {
        /// <summary>
        /// Parent of the score, label and text field; the tweens animate its y and check it for
        /// null on each step.
        /// </summary>
        protected EvilGuiPanel _mainPanel;
        protected EvilGuiLabel _scoreLabel;
        protected EvilGuiLabel _insertNameLabel;
        protected EvilGuiText _insertNameTextField;
        protected ModalDialogueBox2NEWGUI _sendScoreModal;
        /// <summary>
        /// Prefix for each widget name, and the name Destroy passes to destroyGui.
        /// </summary>
        protected string _guiName = "SendScore";

        public SyderRetroViewState_SendScore(SyderRetroView parentGameView)
                            : base(parentGameView)
        {
        }

        /// <summary>
        /// Builds the name entry right after the base container, then removes the GUI named
        /// LevelOutroTransition.
        /// </summary>
        protected override void SetUpViewContainer()
        {
            base.SetUpViewContainer();
            CreateInsertNameGUI();

            EvilGui.instance().destroyGui("LevelOutroTransition");
        }

        public override void Update()
        {
            base.Update();
            // Reacts on key release: closes any dialog, resumes and returns to the main menu,
            // dropping the score whether or not a dialog was open.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                if (_sendScoreModal != null)
                {
                    _sendScoreModal.Destroy();
                }
                _sendScoreModal = null;
                SyderRetroGame.current.Resume();
                logic.Change(new SyderRetroLogicState_MainMenu(SyderRetroGame.current.logic));
            }
        }
        #region INSERT_NAME

        protected void CreateInsertNameGUI()
        {
            int paddingTop = 0;
            
            // Shifts all three widgets by -64 on y from their base offsets.
            paddingTop = -64;

            _mainPanel = EvilGuiPanel.create(_guiName + ".mainPanel", 0, 0, Screen.width, Screen.height);
            _mainPanel.setSkin("Empty");


            // The score is zero-padded to eight digits, so 1234 shows as 00001234.
            _scoreLabel = EvilGuiLabel.create(_guiName + ".score", String.Format("{0:00000000}", GetLastGlobalScore()),
                0, -264 + paddingTop,
                _mainPanel, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
            _scoreLabel.setSkin("karnivore64Middle");
            _scoreLabel.setColor(new Color(1, 1, 1, 1));
            _scoreLabel.setFontSize(48);
            _scoreLabel.zorder = 1001;

            _insertNameLabel = EvilGuiLabel.create(_guiName + ".label", Localization.Self.Get("InsertName"),
                0, -128 + paddingTop,
                _mainPanel, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
            _insertNameLabel.setSkin("karnivore64Middle");
            _insertNameLabel.setColor(new Color(1, 1, 1, 1));
            _insertNameLabel.setFontSize(48);
            _insertNameLabel.zorder = 1001;

            _insertNameTextField = EvilGuiText.create(_guiName + ".textField", OptionsManager.getPlayerName(),
                0, 0 + paddingTop, 800, 64,
                _mainPanel, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
            _insertNameTextField.setSkin("StandardTextField");
            // Names are limited to 14 characters at entry.
            _insertNameTextField.maxChars = 14;
            _insertNameTextField.zorder = 1001;
            _insertNameTextField.registerDelegate("onPressEnter", hTextField);
            _insertNameTextField.setFocus();
            _insertNameTextField.hasfocus = true;
            _insertNameTextField.focus(_insertNameTextField); // WEBPLAYER WORKAROUND
        }


        /// <summary>
        /// A blank or whitespace-only name only puts focus back on the field. A valid name opens
        /// the confirmation, or closes it if it is already open. It also starts easing the panel's
        /// y from 0 to -Screen.height/3 over 1, which is -240 on a 720-pixel-high screen.
        /// </summary>
        public void hTextField(Vector3 pos, EvilGuiComponent cmp)
        {
            if (System.String.IsNullOrEmpty(_insertNameTextField.getText().Trim()))
            {
                _insertNameTextField.setFocus();
                _insertNameTextField.hasfocus = true;
                _insertNameTextField.focus(_insertNameTextField); // WEBPLAYER WORKAROUND
                return;
            }

            CreateSureToQuitModal();

            z4g0Lib.Tween.Easing.easeFloat(0f, -Screen.height / 3f, 1f, z4g0Lib.Tween.EasingType.Linear).setOnEasingProgressFloat(delegate(z4g0Lib.Tween.Easing es, float val)
            {
                if (_mainPanel != null) _mainPanel.y = (int)val;
            });
        }


        /// <summary>
        /// Builds the submission from the field text, the level's leaderboard table, the last
        /// global score and the ship's full name. The name is trimmed, then passed through
        /// myFilterDoubleString. The connecting feedback stays up until ResponseSaveScore removes
        /// it.
        /// </summary>
        protected void RequestSaveScore()
        {
            SyderRetroViewState.CreateConnectingFeedback();
            string levelName = (SyderRetroLogicState_Game.LEVELNAME);
            LeaderBoardScore lbs = new LeaderBoardScore();
            lbs.playerName = _insertNameTextField.getText().Trim();
            lbs.table = this.GetLeaderBoardName();
            lbs.points = this.GetLastGlobalScore();
            lbs.shipName = GetLastShipName();
            lbs.playerName = myFilterDoubleString(lbs.playerName);

            LeaderBoardManager.Self.dataProvider.Save(lbs, ResponseSaveScore);
        }

        /// <summary>
        /// Halves a name made of the same half typed twice. For an even length, it compares each
        /// character with the one middle places later and returns the first half only if all pairs
        /// match. For example, abcabc gives abc, abcabd comes back unchanged because c differs from
        /// d, and an odd-length name such as abcab is returned as is.
        /// </summary>
        private string myFilterDoubleString(string _inputstr)
        {
            bool openBool = true;
            bool closeBool = false;
            if (_inputstr.Length % 2 != 0)
            {
                return _inputstr; //simmetric allowed only...
            }

            int middle = _inputstr.Length / 2;
            bool resultDecode = true; //it is optimistic...
            for (int i = 0; i < middle; i++)
            {
                if (_inputstr[i] == _inputstr[i + middle])
                {
                    // ANDing true into the flag keeps it as it was, while a mismatch sets it
                    // false, so a single mismatch decides the result.
                    resultDecode &= openBool;
                }
                else
                {
                    resultDecode = closeBool;
                }
            }

            //now that I know it: try if return half of string...
            if (resultDecode)
            {
                return _inputstr.Substring(0, middle);
            }
            else
            {
                return _inputstr;
            }
        }


        /// <summary>
        /// Stores the response and the level name in static fields before the state change, so both
        /// are set when the leaderboard state starts.
        /// </summary>
        public void ResponseSaveScore(LeaderBoardResponse lbr)
        {
            SyderRetroViewState.DestroyConnectingFeedback();
            SyderRetroLogicState_LeaderBoard.LastScoreSubmissionResponse = lbr;
            SyderRetroViewState_LeaderBoard.LEVELNAME = SyderRetroLogicState_Game.LEVELNAME;
            logic.Change(new SyderRetroLogicState_LeaderBoard(SyderRetroGame.current.logic));
        }

        /// <summary>
        /// Takes the leaderboard table from the level definition of the level just played.
        /// </summary>
        protected string GetLeaderBoardName()
        {
            return SyderRetroDef.Self.GetLevelDef(SyderRetroLogicState_Game.LEVELNAME).LeaderBoardTable;
        }

        protected int GetLastGlobalScore()
        {
            return (int)SyderRetroGame.current.logic.player.currentGlobalScore;
        }

        protected string GetLastShipName()
        {
            return SyderRetroGame.current.logic.player.ship.shipDef.Info.FullName;
        }

        #endregion

        public override void Destroy()
        {
            EvilGui.instance().destroyGui(_guiName);
            base.Destroy();
        }


        /// <summary>
        /// Toggles the send confirmation like the menus do: an open dialog is closed and the game
        /// resumed, a paused game opens nothing, and otherwise it plays the back sound, pauses and
        /// shows the question with Yes and No on mouse-up. The message key is its own, but the
        /// answer labels reuse the quit dialog's keys.
        /// </summary>
        protected void CreateSureToQuitModal()
        {
            if (_sendScoreModal != null)
            {
                _sendScoreModal.Destroy();
                _sendScoreModal = null;
                SyderRetroGame.current.Resume();
                return;
            }

            if (SyderRetroGame.current.paused)
            {
                return;
            }


            SyderRetroAudio.Self.PlaySound("Menu_Back");

            z4g0Lib.Accessibiliy.AccessibilityManager.Self.Clear();
            SyderRetroGame.current.Pause_Resume();
            _sendScoreModal = new ModalDialogueBox2NEWGUI(Localization.Self.Get("Modal_SendScore_msg"), 
                Localization.Self.Get("Modal_SureToQuit_yes"), 
                Localization.Self.Get("Modal_SureToQuit_no"));
            _sendScoreModal.opt1Button.registerDelegate("onMouseUp", hModalYes);
            _sendScoreModal.opt2Button.registerDelegate("onMouseUp", hModalNo);

        }

        /// <summary>
        /// Clears the dialog and resumes before submitting, then eases the panel's y from its
        /// current value to -Screen.height over 1 while the request is pending.
        /// </summary>
        public void hModalYes(Vector3 coords, EvilGuiComponent cmp)
        {
            _sendScoreModal.Destroy();
            _sendScoreModal = null;
            SyderRetroGame.current.Resume();
            RequestSaveScore();
            if (_mainPanel != null)
            {
                z4g0Lib.Tween.Easing.easeFloat(_mainPanel.y, -Screen.height, 1f, z4g0Lib.Tween.EasingType.Linear).setOnEasingProgressFloat(delegate(z4g0Lib.Tween.Easing es, float val)
                {
                    if (_mainPanel != null) _mainPanel.y = (int)val;
                });
            }
        }

        /// <summary>
        /// Drops the submission and returns to the main menu state.
        /// </summary>
        public void hModalNo(Vector3 coords, EvilGuiComponent cmp)
        {
            _sendScoreModal.Destroy();
            _sendScoreModal = null;
            SyderRetroGame.current.Resume();
            logic.Change(new SyderRetroLogicState_MainMenu(SyderRetroGame.current.logic));
        }
    }
}
