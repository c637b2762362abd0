namespace z4g0Lib.Senders
{
	public interface ICollidable
	{
	}
}
