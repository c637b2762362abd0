/*
 * Builds a mobile main menu with EvilGui: a logo image, a localized title, then one skinned button
 * per entry in buttonList. Everything is stacked downward from a running y offset that scales with
 * screen height. When there are more than four buttons they are split into two columns. After
 * layout the menu registers itself with ApplicationManager and, if tickerCreate is set, builds a
 * separate ticker bar whose panel slides in from the right between four link icons. Destroy
 * removes everything created under _guiName, plus the ticker group when tickerDestroy is set.
 */
using System;
using UnityEngine;
using z4g0Lib.Processes;
using z4g0Lib.GUI3D;

namespace SyderRetro
{
	public class EvilGuiDefaultMenu_MOBILE : EvilGuiDefaultMenu
	{
		public EvilGuiDefaultMenu_MOBILE() : base()
		{
		   
		}
		
		public override void Initialize()
		{
			//general setup
			int size = Screen.height / 8;
			// Every vertical measure derives from these two values. On an 800 px tall screen, size
			// is 100 and space is 12, because integer division drops the remainder.
			int space = size / 8;
			int startY = 0;

			// icon
			Texture2D logoTexture = ResourcesManager.Self.LoadGUITexture("syderarcadelogo");
			int imageHeight = size * 2 - space;
			// Keeps the logo's aspect ratio. With size 100 and space 12 the height is 188, so a
			// 2:1 texture is drawn 376 wide.
			int imageWidth = Mathf.RoundToInt(imageHeight * (logoTexture.width / (float)logoTexture.height));
			
			startY += space;
			EvilGuiImage logo = EvilGuiImage.create(_guiName + ".logo", logoTexture, 0, startY, imageWidth, imageHeight, null, EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle);
			logo.Update();
			
			
			// title
			startY += imageHeight + space;
			this.title = EvilGuiLabel.create(_guiName + ".mainPanelTitle", Localization.Self.Get(this.titleString), 0, startY);
			this.title.setSkin("menufont72");
			this.title.setAlignment(EvilGuiComponent.Align.Top, EvilGuiComponent.Align.Middle);
			this.title.Update();
			// The font size is set after Update and equals size minus three spaces; with size 100
			// and space 12 that is 64.
			this.title.setFontSize( size - space*3);
			this.title.appear(1, 0.3f);
			this.disappearingComponents.Add(this.title);
			
			//buttons
			startY += size - space;
			int xpos = 0;
			// Button width is 43% of screen width, kept within 230..900. A 1280 px wide screen
			// gives 550.
			int width = Mathf.Clamp(Mathf.RoundToInt(Screen.width*0.43f),230,900);
			int[] xcord = new int[2];
			// With more than four buttons the two columns sit at +width/2 and -width/2. Otherwise
			// columns keeps its inherited value and both x offsets stay 0.
			if(buttonList.Count > 4)
			{
				columns = 2;
				xpos = width/2;
				xcord = new int[]{xpos, -xpos};
			}


			for( int i = 0; i < this.buttonList.Count; i++)
			{
				int column = i%columns;
				// If the last button would start a row alone, it is centred by zeroing that
				// column's x. With five buttons in two columns, index 4 is column 0 and last, so
				// it lands at x 0.
				if(column == 0 && i == (buttonList.Count-1))
				{
					xcord[column] = 0;
				}
				EvilGuiButton bt = createButton(this.buttonList[i], xcord[column], startY, size, width, space, i);
				this.disappearingComponents.Add(bt);
				// y advances only after a row's last column, so buttons in one row share a y. Six
				// buttons in two columns make three rows.
				if( column == columns -1)
				{
					startY += size;
				}
			}
			ApplicationManager.Run(this);
			if( tickerCreate)
			{
				createTicker();
			}
		}
		
		/// <summary>
		/// Places the button space below starty with height size - space, which leaves a gap of
		/// space between rows. It adds edge detail images sized to the button, and a lock image
		/// when buttonLogic.locked is set. Entry is staggered by index: the button at index 2
		/// appears with a delay parameter of 0.3 + 0.4 = 0.7.
		/// </summary>
		public EvilGuiButton createButton(MenuButton buttonLogic, int startx, int starty, int size, int width, int space, int index)
		{
			EvilGuiButton bt = EvilGuiButton.create(_guiName + "." + buttonLogic.title, buttonLogic.title, startx, starty+space, width, size-space);
			bt.setSkin("ButtonSimpleMenuMobile");

			bt.horizontalAlign = EvilGuiComponent.Align.Middle;
			bt.verticalAlign = EvilGuiComponent.Align.Top;
			bt.tagString = buttonLogic.tagString;
			// The label font is 35% of the button height; with size 100 and space 12, that is
			// round(30.8) = 31.
			bt.labelScript.setFontSize(Mathf.RoundToInt((size - space)*0.35f));
			bt.labelScript.zorder += 2;
			bt.labelScript.Update();
			bt.registerDelegate("onMouseUp",buttonLogic.onMouseUp);

			// lefties
			Texture2D rightDetail = ResourcesManager.Self.LoadGUITexture("mobile_buttons_detail_r");
			// The "_r" detail sits on the right edge and the "_l" detail on the left.
			Texture2D leftDetail = ResourcesManager.Self.LoadGUITexture("mobile_buttons_detail_l");
			int imageHeight = bt.h;
			// Both detail images take their width from the right texture's aspect ratio applied to
			// the button height.
			int imageWidth = Mathf.RoundToInt(imageHeight * (rightDetail.width / (float)rightDetail.height));

			// Each detail image is parented to the button and offset by minus half its width from
			// the edge it is aligned to.
			EvilGuiImage.create(_guiName + "." + buttonLogic.title + "_right", rightDetail, -imageWidth/2, 0, imageWidth, imageHeight, bt, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Right);
			EvilGuiImage.create(_guiName + "." + buttonLogic.title + "_left", leftDetail, -imageWidth/2, 0, imageWidth, imageHeight, bt, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Left);

			if(buttonLogic.locked)
			{
				Texture2D lockimg = ResourcesManager.Self.LoadGUITexture("mobile_buttons_detail_lock");
				// The lock image is offset a quarter of the detail width from the left edge and
				// uses the detail's size.
				EvilGuiImage.create(_guiName + "." + buttonLogic.title + "_left", lockimg, imageWidth/4, 0, imageWidth, imageHeight, bt, EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Left);
			}

			bt.Update();
			bt.appear(1, 0.3f+0.2f*index);
			return bt;
		}

		public override void Destroy()
		{
			EvilGui.instance().destroyGui(_guiName);
			if(tickerDestroy)
			{
				EvilGui.instance().destroyGui("MainMenuGuiTicker");
			}
		}
		
		// COMMON OPTIONS BELOW HERE
		
		public void createTicker()
		{
			// Does nothing when EvilGui already holds a component named "Ticker".
			if(EvilGui.instance().getComponent("Ticker") != null)
			{
				return;
			}

			int size = Screen.height / 8;
			// The ticker uses space = size/4 instead of size/8. At 800 px tall that gives size
			// 100, space 25 and boxHeight 75. boxX is then 75 + 150 = 225, leaving room for two
			// icons and their gaps on each side, and boxWidth is Screen.width - 450.
			int space = size / 4;
			
			int boxHeight = size - space;
			int boxX = space * 3 + boxHeight * 2;
			int boxWidth = Screen.width - boxX * 2;

			EvilGuiPanel tickerPanel = EvilGuiPanel.create("MainMenuGuiTicker.Ticker",
			                                    boxX, space, boxWidth, boxHeight, null,  EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Left);
			tickerPanel.setSkin("PanelDark");
			// Clips the label 16 px in from each side of the panel.
			tickerPanel.setClipArea(16, 0, tickerPanel.w-32, tickerPanel.h);
			
			
			// The label starts empty and at x -1000000; LabelTicker takes it over once the slide
			// finishes.
			EvilGuiLabel lbTicker = EvilGuiLabel.create("MainMenuGuiTicker.TickerLabel", String.Empty, -1000000, 0, tickerPanel);
			lbTicker.setSkin("geo32");
			lbTicker.setAlignment(EvilGuiComponent.Align.Middle, EvilGuiComponent.Align.Right);
			
			Texture2D tex = ResourcesManager.Self.LoadGUITexture("icons/facebook");
			// Two icons sit bottom-left at x = space and space*2 + boxHeight. Two more mirror them
			// bottom-right, so each pair fills the boxX margin.
			EvilGuiImage.create("MainMenuGuiTicker.Facebook", tex, space, space, boxHeight, boxHeight, null, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Left)
			.registerDelegate("onMouseUp", hFacebook);
			
			tex = ResourcesManager.Self.LoadGUITexture("icons/twitter");
			EvilGuiImage.create("MainMenuGuiTicker.Twitter", tex, space*2 + boxHeight, space, boxHeight, boxHeight, null, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Left)
			.registerDelegate("onMouseUp", hTwitter);
			
			tex = ResourcesManager.Self.LoadGUITexture("icons/greenlight");
			EvilGuiImage.create("MainMenuGuiTicker.Greenlight", tex, space, space, boxHeight, boxHeight, null, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Right)
			.registerDelegate("onMouseUp", hGreenlight);
			
			tex = ResourcesManager.Self.LoadGUITexture("icons/info");
			EvilGuiImage.create("MainMenuGuiTicker.Info", tex, space*2 + boxHeight, space, boxHeight, boxHeight, null, EvilGuiComponent.Align.Bottom, EvilGuiComponent.Align.Right)
			.registerDelegate("onMouseUp", hEvil);

			// Eases the panel's x from Screen.width down to boxX with a cubic curve. Each progress
			// step is skipped once the panel reference reads as null.
			Easing.easeFloat(Screen.width, boxX, 1, EasingType.InOutCubic)
				.setOnEasingProgressFloat((Easing es, float val) => {
				if( tickerPanel != null)
				{
					tickerPanel.x = Mathf.RoundToInt(val);
				}
			})
				.setOnEasingComplete(() => {	
				if( lbTicker != null)
				{
					// When the slide completes, a LabelTicker is attached to the label's object
					// and given both the panel and the label.
					lbTicker.gameObject.AddComponent<LabelTicker>().TickMe(tickerPanel, lbTicker);
				}
			});
		}
		
		/// <summary>
		/// The link handlers match the EvilGui onMouseUp delegate shape. They ignore their
		/// arguments and open a URL held in GameOptions.
		/// </summary>
		public void hFacebook(Vector3 coords, EvilGuiComponent cmp)
		{
			Application.OpenURL(GameOptions.Self.facebook_URL);
		}
		
		public void hTwitter(Vector3 coords, EvilGuiComponent cmp)
		{
			Application.OpenURL(GameOptions.Self.twitter_URL);
		}
		
		public void hGreenlight(Vector3 coords, EvilGuiComponent cmp)
		{
			Application.OpenURL(GameOptions.Self.greenlight_URL);
		}
		
		public void hEvil(Vector3 coords, EvilGuiComponent cmp)
		{
			Application.OpenURL(GameOptions.Self.evil_URL);
		}	
		
		public void hGCAch(Vector3 coords, EvilGuiComponent cmp)
		{
			// Shows the Game Center achievements view through GameCenterManager.
			GameCenterManager.Self.ShowAchievements();
		}
		
	}
}
