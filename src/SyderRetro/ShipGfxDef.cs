namespace SyderRetro
{
	/// <summary>
	/// An effect shown on a ship (a ship's BombChargeAnimation): PrefabName, a prefab of
	/// Prefabs/CommonMobile/SpecialEffects, shown for Duration seconds.
	/// </summary>
	public class ShipGfxDef
	{
		public string PrefabName;
		public float Duration;
	}
}
