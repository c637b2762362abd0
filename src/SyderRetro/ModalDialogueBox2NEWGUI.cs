/*
 * An EvilGui version of the two-choice modal. A window with a message label and two buttons is
 * built off-screen to the left with its renderers hidden. After a short delay it eases to the
 * centre and becomes visible on the first slide step. Every component name starts with "Modal", so
 * Destroy removes them all by that group.
 */
using System;
using UnityEngine;

namespace SyderRetro
{
	public class ModalDialogueBox2NEWGUI
	{
		public EvilGuiButton opt1Button;
		public EvilGuiButton opt2Button;
		public EvilGuiWindow window;
		public EvilGuiLabel text;
		
		public ModalDialogueBox2NEWGUI(string msg, string opt1, string opt2)
		{
			// On a 1280 wide screen xpos is -(640 + 320) = -960. If x offsets a middle-aligned 640
			// px window's centre, its right edge then sits at the screen's left edge.
			int xpos = -(Screen.width / 2+320);
			window = EvilGuiWindow.create("Modal.modalWindow", String.Empty, xpos, 0, 640, 280, true, null, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
			window.setSkin("ModalWindow");

			text = EvilGuiLabel.create("Modal.modalText", msg, 0, -80, window, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Middle);
			text.setSkin("ModalWindowText");

			opt1Button = EvilGuiButton.create("Modal.modalBt1", opt1, 32, 32, 200, 128, window, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Left);
			opt1Button.setSkin("ButtonSimple");
			opt1Button.gameObject.AddComponent<SyderButtonNEWGUIScript>().firstSelected = true;
			
			opt2Button = EvilGuiButton.create("Modal.modalBt2", opt2, 32, 32, 200, 128, window, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Right);
			opt2Button.setSkin("ButtonSimple");
			opt2Button.gameObject.AddComponent<SyderButtonNEWGUIScript>();
			
			window.Update();
			// Update runs first so the layout is built; the renderers stay off until the slide
			// starts.
			EnableRenderers(false);
			
			// This 0.1 ease from 0 to 1 only serves as a delay; its completion starts the 0.5
			// slide from xpos to 0.
			Easing.easeFloat(0, 1, 0.1f, EasingType.Linear)
				.setOnEasingComplete(()=>{
				
				Easing.easeFloat(xpos, 0, 0.5f, EasingType.InOutQuintic)
					.setOnEasingProgressFloat((Easing es, float val) => {
					if( window != null)
					{
						window.x = Mathf.RoundToInt(val);	
						// Re-enables the renderers on every step, and skips steps once the window
						// reads as null.
						EnableRenderers(true);
					}
				});
			});
		}

		protected void EnableRenderers(bool toggled)
		{
			window.panelScript.renderer.enabled = toggled;
			opt1Button.panelScript.renderer.enabled = toggled;
			opt1Button.labelScript.renderer.enabled = toggled;
			opt2Button.panelScript.renderer.enabled = toggled;
			opt2Button.labelScript.renderer.enabled = toggled;
			text.renderer.enabled = toggled;
		}

		
		public void Destroy()
		{
			// Removes the whole "Modal" group, which covers the window, label and both buttons.
			EvilGui.instance().destroyGui("Modal");
		}
		
	}
}
