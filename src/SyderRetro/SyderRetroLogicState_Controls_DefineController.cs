/*
 * A controller-definition state that inherits all its behaviour from
 * SyderRetroLogicState_Controls_Define, passing only the parent game logic on.
 */
using UnityEngine;

namespace SyderRetro{
	public class SyderRetroLogicState_Controls_DefineController : SyderRetroLogicState_Controls_Define {
			
		//==================================================
		//         CONSTRUCTOR
		//==================================================
		public SyderRetroLogicState_Controls_DefineController(SyderRetroLogic parentGameLogic):base(parentGameLogic){}
		
	}
}
