namespace SyderRetro
{
	/// <summary>
	/// The result of a won level. OK goes on as the win outro's NEXTSTATENAME says: to the intro of
	/// NEXTLEVELNAME, or to the end of the game.
	/// </summary>
	public class SyderRetroViewState_LevelOutro_Win : SyderRetroViewState_LevelOutro
	{
		public SyderRetroViewState_LevelOutro_Win(SyderRetroView parentGameView) : base(parentGameView)
		{
		}

		protected override string titleKey
		{
			get { return "LevelOutro_Win"; }
		}

		protected override void GoOn()
		{
			if (SyderRetroLogicState_LevelOutro_Win.NEXTLEVELNAME != string.Empty)
			{
				SyderRetroLogicState_Game.LEVELNAME = SyderRetroLogicState_LevelOutro_Win.NEXTLEVELNAME;
			}
			GUIGameFadeInScript.IsLose = false;
			System.Type next = ReflectionUtils.GetTypeUsingAssembly("SyderRetro." + SyderRetroLogicState_LevelOutro_Win.NEXTSTATENAME, this);
			logic.Change((SyderRetroLogicState)System.Activator.CreateInstance(next, SyderRetroGame.current.logic));
		}
	}
}
