/*
 * Gives one shared CollisionManager, created on the first read of Self, to which collidables are
 * passed through AddCollidable.
 */
using z4g0Lib.Senders;

namespace SyderRetro
{
	public class CollisionManager
	{
		public CollisionManager ()
		{
		}
		
		private static CollisionManager _instance = null;
		public static CollisionManager Self
		{
			get {
				if( _instance == null )
					_instance = new CollisionManager();
				return _instance;
			}
		}
		
		public void AddCollidable( ICollidable collidable ) {
		}
	}
}
