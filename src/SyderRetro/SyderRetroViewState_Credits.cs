using UnityEngine;
using z4g0Lib.Accessibiliy;

namespace SyderRetro
{
	/// <summary>
	/// Credits screen: the localized credits text on a panel. Back, Escape, OK or a click go back to
	/// the main menu through the logic state's OnBack.
	/// </summary>
	public class SyderRetroViewState_Credits : SyderRetroViewState
	{
		protected string _guiName = "Credits";

		public SyderRetroViewState_Credits(SyderRetroView parentGameView) : base(parentGameView)
		{
		}

		protected override void SetUpViewContainer()
		{
			// The main menu's container stays, as for the other menu screens.
			if (GameObject.Find("MainMenu(Clone)") == null)
			{
				_viewContainer = ResourcesManager.Self.LoadViewStatePrefab("MainMenu");
			}
		}

		public override void Initialize()
		{
			AccessibilityManager.Self.Clear();
			base.Initialize();
			CreateTextScreen(_guiName, "PanelCredits", "Menu_Credits", "Credits_Text");
			logic.OnBack += hBack;
		}

		public override void Update()
		{
			base.Update();
			if (AccessibilityManager.currentKeyb.OnOk() || Input.GetMouseButtonDown(0))
			{
				logic.Back();
			}
		}

		public void hBack()
		{
			logic.Change(new SyderRetroLogicState_MainMenu(SyderRetroGame.current.logic));
		}

		public override void Destroy()
		{
			logic.OnBack -= hBack;
			EvilGui.instance().destroyGui(_guiName);
			base.Destroy();
		}
	}
}
