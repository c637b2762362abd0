namespace SyderRetro
{
	public abstract class StateScriptableObjectDef
	{
		/// <summary>
		/// Prepares the definition once it is read; a definition with nothing but attributes (the
		/// achievements') needs nothing.
		/// </summary>
		public void Initialize() {
		}

		protected abstract StateScriptableObjectDef GetDefOfSameType(string defName);
	}
}
