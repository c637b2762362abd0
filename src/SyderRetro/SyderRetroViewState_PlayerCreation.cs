/*
 * Waits until more than 0.5 of view time has passed, then moves on to ship selection on Return,
 * any touch or a left click.
 */
using UnityEngine;
using z4g0Lib.Tween;

namespace SyderRetro
{
    public class SyderRetroViewState_PlayerCreation : SyderRetroViewState
    {
        public SyderRetroViewState_PlayerCreation(SyderRetroView parentGameView)
            : base(parentGameView)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Update()
        {
            base.Update();
            if (_viewTime > .5f)
            {
                if (Input.GetKeyDown(KeyCode.Return) || Input.touchCount > 0 || Input.GetMouseButtonDown(0))
                {
                    ((SyderRetroLogicState_PlayerCreation)logic).GoToShipSelection();
                }
            }
        }
    }
}
