using UnityEngine;

namespace SyderRetro{
	/// <summary>
	/// The level selection state. Back first asks the OnQuit handlers whether to cancel; otherwise
	/// it goes to campaign selection and raises OnBack.
	/// </summary>
	public class SyderRetroLogicState_LevelSelection : SyderRetroLogicState {
		
		//==================================================
		//         DELEGATES
		//==================================================
		public delegate bool quitDelegate();
		/// <summary>
		/// When several handlers are attached, only the last one's return value decides.
		/// </summary>
		public event quitDelegate OnQuit;
		
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_LevelSelection(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
		//==================================================
		//         INITIALIZE
		//==================================================
		override public void Initialize(){
			base.Initialize();
			SyderRetroAudio.Self.PlayMusic("Finally On Earth FINAL 4");
		}
		
		//==================================================
		//         UPDATE											
		//==================================================
		override public void Update(){
			base.Update();
		}
		
		//==================================================
		//         BACKLOGIC
		//==================================================
		override public void Back(){
			// A true result cancels the back: there is no state change and OnBack is not raised.
			if(OnQuit != null && OnQuit()){
				return;
			}
			// Changes state before raising OnBack through the base.
			Change(new SyderRetroLogicState_MainMenu_CampaignSelection(_parentGamelogic));
			base.Back();
		}
	}
}
