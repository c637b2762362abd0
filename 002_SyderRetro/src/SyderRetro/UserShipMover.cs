namespace SyderRetro
{
	public class UserShipMover
	{
		public bool flipFlag;
	}
}
