/*
 * Builds an empty, named container and at once switches the logic to the main menu state, using
 * the logic's parent game logic.
 */
using UnityEngine;

namespace SyderRetro
{
    public class SyderRetroViewState_PreLoader : SyderRetroViewState
    {

        public SyderRetroViewState_PreLoader(SyderRetroView parentGameView)
            : base(parentGameView)
        {
        }

        protected override void SetUpViewContainer()
        {
            _viewContainer = new GameObject();
            _viewContainer.name = "Prelaoder";

            logic.Change(new SyderRetroLogicState_MainMenu(logic.parentGamelogic));
        }
    }
}
