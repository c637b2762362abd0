namespace SyderRetro
{
	public class WeaponOwner
	{
		public string collisionTag;
	}
}
