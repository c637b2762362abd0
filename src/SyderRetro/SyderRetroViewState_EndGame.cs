using UnityEngine;
using z4g0Lib.Accessibiliy;

namespace SyderRetro
{
	/// <summary>
	/// The end of the game, after the last level of the folder: a closing text. OK (a click, or
	/// Return) goes on through the game over, which adds the run's stats to the global ones, to
	/// sending the score.
	/// </summary>
	public class SyderRetroViewState_EndGame : SyderRetroViewState
	{
		protected string _guiName = "EndGame";

		public SyderRetroViewState_EndGame(SyderRetroView parentGameView) : base(parentGameView)
		{
		}

		public override void Initialize()
		{
			AccessibilityManager.Self.Clear();
			base.Initialize();
			EvilGuiPanel panel = CreateTextScreen(_guiName, "PanelDark", "EndGame_Title", "EndGame_Text");
			EvilGuiButton ok = EvilGuiButton.create(_guiName + ".ok", Localization.Self.Get("OK"), 0, 32, 200, 96, panel, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Middle);
			ok.setSkin("ButtonSimple");
			ok.gameObject.AddComponent<SyderButtonNEWGUIScript>().firstSelected = true;
			ok.registerDelegate("onMouseUp", hOk);
			EvilGui.instance().destroyGui("LevelOutroTransition");
		}

		public void hOk(Vector3 coords, EvilGuiComponent cmp)
		{
			logic.Change(new SyderRetroLogicState_GameOver(SyderRetroGame.current.logic));
		}

		public override void Destroy()
		{
			EvilGui.instance().destroyGui(_guiName);
			base.Destroy();
		}
	}
}
