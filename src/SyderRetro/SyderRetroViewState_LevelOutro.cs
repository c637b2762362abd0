using UnityEngine;
using z4g0Lib.Accessibiliy;

namespace SyderRetro
{
	/// <summary>
	/// The result of a level (SyderRetroLogicState_LevelOutro): the points the level gave, each
	/// badge earned with its value, and the run's new total. OK (a click, or Return) goes on to the
	/// screen GoOn chooses; going, the screen leaves the black LevelOutroTransition cover that the
	/// next screen removes.
	/// </summary>
	public abstract class SyderRetroViewState_LevelOutro : SyderRetroViewState
	{
		protected string _guiName = "LevelOutro";
		protected EvilGuiPanel _panel;

		protected SyderRetroViewState_LevelOutro(SyderRetroView parentGameView) : base(parentGameView)
		{
		}

		protected abstract string titleKey { get; }

		public override void Initialize()
		{
			AccessibilityManager.Self.Clear();
			base.Initialize();
			SyderRetroLogicState_LevelOutro outro = (SyderRetroLogicState_LevelOutro)logic;

			_panel = EvilGuiPanel.create(_guiName + ".panel", 0, 0, 800, 560, null, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
			_panel.setSkin("PanelDark");
			EvilGuiLabel title = EvilGuiLabel.create(_guiName + ".title", Localization.Self.Get(titleKey), 0, 32, _panel, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle);
			title.setSkin("menufont72");

			int y = 150;
			CreateRow("points", Localization.Self.Get("LevelOutro_Points"), outro.lastLevelPoints.ToString("N0"), y);
			foreach (SyderRetroBadgeLogic badge in SyderRetroStats.Self.lastBadges)
			{
				y += 48;
				string value = badge is SyderRetroBadgeLogic_MUL ? "x" + badge.GetValueToMul() : "+" + badge.GetValueToSum();
				CreateRow(badge.GetType().Name, Localization.Self.Get(badge.GetType().Name), value, y);
			}
			CreateRow("total", Localization.Self.Get("LevelOutro_Total"), SyderRetroGame.current.logic.player.currentGlobalScore.ToString("N0"), y + 80);

			EvilGuiButton ok = EvilGuiButton.create(_guiName + ".ok", Localization.Self.Get("OK"), 0, 32, 200, 96, _panel, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Middle);
			ok.setSkin("ButtonSimple");
			ok.gameObject.AddComponent<SyderButtonNEWGUIScript>().firstSelected = true;
			ok.registerDelegate("onMouseUp", hOk);
		}

		/// <summary>
		/// A line of the result: its name on the left, its value on the right.
		/// </summary>
		protected void CreateRow(string id, string name, string value, int y)
		{
			EvilGuiLabel nameLabel = EvilGuiLabel.create(_guiName + "." + id + ".name", name, 64, y, _panel, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Left);
			nameLabel.setSkin("geo32");
			EvilGuiLabel valueLabel = EvilGuiLabel.create(_guiName + "." + id + ".value", value, 64, y, _panel, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Right);
			valueLabel.setSkin("geo32");
		}

		public void hOk(Vector3 coords, EvilGuiComponent cmp)
		{
			GoOn();
		}

		protected abstract void GoOn();

		public override void Destroy()
		{
			EvilGui.instance().destroyGui(_guiName);
			EvilGuiPanel cover = EvilGuiPanel.create("LevelOutroTransition.plane", -4, -20, Screen.width + 8, Screen.height + 20);
			cover.setSkin("IntroFadeIn");
			cover.setColor(Color.black);
			cover.zorder = 1000;
			base.Destroy();
		}
	}
}
