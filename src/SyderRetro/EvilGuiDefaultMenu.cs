/*
 * Holds a start menu's settings (columns, buttons, title, ticker flags, panel and label) and
 * offers Create as its factory. Create always builds an EvilGuiDefaultMenu_MOBILE and fills its
 * buttons, title and ticker flags. It calls Initialize only after that, so Initialize can use
 * them. The process methods here are empty virtual hooks, and the menu does not ignore pause.
 */
using System.Collections.Generic;
using UnityEngine;
using z4g0Lib.Processes;

namespace SyderRetro
{
	/// <summary>
	/// Simple standard start menu with flexible number of columns.
	/// </summary>
	public class EvilGuiDefaultMenu : IEvilGuiDefaultMenu , IProcess
	{
		public int columns = 1;
		public List<MenuButton> buttonList;
		public string titleString;

		public bool tickerCreate = false;
		public bool tickerDestroy = false;
		
		public EvilGuiPanel mainPanel;
		public EvilGuiLabel title;
		
		public List<EvilGuiComponent> disappearingComponents=new List<EvilGuiComponent>();
		protected string _guiName="mainGUI";
		
		public static IEvilGuiDefaultMenu Create(string titleString, List<MenuButton> buttonList, bool tickerCreate, bool tickerDestroy)
		{
			EvilGuiDefaultMenu_MOBILE menu=new EvilGuiDefaultMenu_MOBILE();
			menu.buttonList=buttonList;
			menu.titleString = titleString;
			menu.tickerCreate=tickerCreate;
			menu.tickerDestroy=tickerDestroy;
			menu.Initialize();
			return menu;
		}
		
		#region IProcess Interface
		public bool ignorePause {get { return false; }}
		public virtual void Initialize()
		{
		}
		public virtual void Update()
		{
		}
		public virtual void Destroy()
		{
		}

		#endregion
	}
}
