namespace SyderRetro
{
	/// <summary>
	/// The result of a lost level. OK goes back to the same level's intro while the ship has a life
	/// left, else to the game over.
	/// </summary>
	public class SyderRetroViewState_LevelOutro_Lose : SyderRetroViewState_LevelOutro
	{
		public SyderRetroViewState_LevelOutro_Lose(SyderRetroView parentGameView) : base(parentGameView)
		{
		}

		protected override string titleKey
		{
			get { return "LevelOutro_Lose"; }
		}

		protected override void GoOn()
		{
			SyderRetroLogic gameLogic = SyderRetroGame.current.logic;
			if (gameLogic.player.ship.attributes.GetAttribute(AttributeDef.LIFEQTY).floatValue >= 1)
			{
				GUIGameFadeInScript.IsLose = true;
				logic.Change(new SyderRetroLogicState_LevelIntro(gameLogic));
			}
			else
			{
				logic.Change(new SyderRetroLogicState_GameOver(gameLogic));
			}
		}
	}
}
