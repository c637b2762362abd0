/*
 * Plays a level's intro. It sets the localized level title on the scene's text mesh, starts a
 * white fade-in capped at half alpha, and loads the intro from the level's file. Update ticks the
 * intro each frame. When the intro ends, hIntroEnd moves the logic to the game state.
 */
using UnityEngine;

namespace SyderRetro
{
	public class SyderRetroViewState_LevelIntro : SyderRetroViewState
	{
		protected TextMesh _titleTextMesh;
		protected IntroView _introView;

		public SyderRetroViewState_LevelIntro(SyderRetroView parentGameView):base(parentGameView)
		{
		}
		
		public override void Initialize()
		{
			base.Initialize();
			
			string levelTitle = SyderRetroDef.Self.GetLevelDef(SyderRetroLogicState_Game.LEVELNAME).Title;
			levelTitle = Localization.Self.Get(levelTitle);
			
			GameObject go = GameObject.Find("LevelNameText");
			_titleTextMesh = go.GetComponent<TextMesh>();
			_titleTextMesh.text = levelTitle;
			
			QuadFaderScript quadFader = QuadFaderScript.CreateFadeIn();
			quadFader.color = Color.white;
			quadFader.maxAlpha = 0.5f;
			
			string introFileName = SyderRetroDef.Self.GetLevelDef(SyderRetroLogicState_Game.LEVELNAME).IntroFileName;
			_introView = IntroView.CreateFromFile(introFileName);
			_introView.OnEnd += hIntroEnd;
		}
		
		int frame = 0;
		
		public override void Update()
		{
			base.Update();
			_introView.Update();
			
			frame++;
			
			// On the second Update, the transition GUIs from ship selection and the level outro
			// are removed. They stay visible through the first frame of this state.
			if (frame == 2)
			{
				
				EvilGui.instance().destroyGui("ShipSelectionTransition");
				EvilGui.instance().destroyGui("LevelOutroTransition");
			}
		}
		
		public override void Destroy()
		{
			_introView.DestroyAll();
			base.Destroy();
		}
		
		public void hIntroEnd()
		{
			// The fade-in script is fetched before the switch, and the game state's Initialize
			// then hooks its OnEnd.
			GUIGameFadeInScript.Get();
			Playtomic.Log.Play();
			logic.Change (typeof(SyderRetroLogicState_Game) );
		}
	}
}
