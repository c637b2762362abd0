namespace z4g0Lib.Senders
{
	/// <summary>
	/// What an object's ColliderScript tells of the trigger contacts of its collider.
	/// </summary>
	public interface ICollidable
	{
		/// <summary>
		/// The object touches the other one (on the first contact, then as often as the contact is
		/// checked while it lasts).
		/// </summary>
		void Collided( ICollidable other );
	}
}
