/*
 * Shows a full-screen black panel with a "Game Over" label. The label fades in over one second and
 * then fades out during a second ease. After one second, OK, Back or Escape moves the logic to the
 * score-sending state. With no input, the move happens once three seconds have passed. Destroy
 * starts a generic fade-in and removes every GUI created under the GameOver name.
 */
using UnityEngine;
using z4g0Lib.Accessibiliy;

namespace SyderRetro
{
	public class SyderRetroViewState_GameOver : SyderRetroViewState
	{
		protected EvilGuiPanel blackScreen;
		protected EvilGuiLabel textLabel;
		protected float time;
		protected string _guiName = "GameOver";
		
		
		public SyderRetroViewState_GameOver(SyderRetroView parentGameView):base(parentGameView)
		{

		}
		
		public override void Initialize()
		{
			base.Initialize();
			
			ResourcesManager.Self.DestroyViewLevelPrefab();
			
			// The panel overhangs the screen by a few pixels on each side and the top, so no edge
			// stays uncovered.
			blackScreen = EvilGuiPanel.create(_guiName + ".blackScreen", -4, -20, Screen.width + 8, Screen.height + 20);
			blackScreen.setSkin("IntroFadeIn");
			
			blackScreen.setColor(new Color(0, 0, 0, 1.0f));
			blackScreen.zorder = 1000;
			
			textLabel = EvilGuiLabel.create(_guiName + ".label", Localization.Self.Get("Game Over"), 0, 0,
			                                             null,
			                                             EvilGuiComponent.Align.Middle,
			                                             EvilGuiComponent.Align.Middle);
			
			
			textLabel.setSkin("karnivore64Middle");
			textLabel.setColor(new Color(1, 1, 1, 0.0f));
			textLabel.setFontSize(48);
			// zorder 1001 draws the label above the panel's 1000.
			textLabel.zorder = 1001;
			
			Easing.easeFloat(0f, 1f, 1f, EasingType.InOutCubic).setOnEasingProgressFloat((es, val) => {
				if (textLabel != null)
				{
					textLabel.setColor(new Color(1f, 1f, 1f, val));
				}
			}).setOnEasingComplete(() => {
				// This eases from 0 to 2 over two seconds, and only values above 1 change the
				// alpha. The label therefore stays opaque for one second, then fades as 1-(val-1);
				// for example, val 1.5 gives alpha 0.5.
				Easing.easeFloat(0f, 2f, 2f, EasingType.InOutCubic).setOnEasingProgressFloat((es, val) => {
					if (val > 1 && textLabel != null)
					{
						textLabel.setColor(new Color(1f, 1f, 1f, 1f - (val-1f)));
					}
				});
			});
			
			EvilGui.instance().destroyGui("LevelOutroTransition");
		}
		
		public override void Update()
		{
			base.Update();
			time += Time.deltaTime;
			// Input is ignored for the first second, so a press held from gameplay does not skip
			// the screen.
			if (time > 1.0f)
			{
				if(AccessibilityManager.currentKeyb.OnOk() || InputProfileManager.Self.getButtonDown("Back") || Input.GetKeyDown (KeyCode.Escape) || time > 3.0f)
				{
					logic.Change (new SyderRetroLogicState_SendScore (SyderRetroGame.current.logic));
				}
			}
		}
		
		public override void Destroy()
		{
			GenericFadeIn();
			base.Destroy();
			// Both components were named with the _guiName prefix, and this call removes them.
			EvilGui.instance().destroyGui(_guiName);
		}
	}
}
