using System;

namespace SyderRetro
{
	public abstract class StateScriptableObjectDef
	{
		public void Initialize() {
			throw new NotImplementedException("issue 8");
		}

		protected abstract StateScriptableObjectDef GetDefOfSameType(string defName);
	}
}
