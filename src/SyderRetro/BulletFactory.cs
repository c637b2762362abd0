/*

BulletFactory is singleton.

CREATION 
init. each BulletPool (for each Type, Type is the Type of the implementation class, for example BulletC)

USAGE
get bullet ready to be used
release back a used bullet so that can be used again

*/

using System;
using System.Collections.Generic;
using System.Linq;


namespace SyderRetro
{
	/// <summary>
	/// Singleton holding one BulletPool per concrete bullet type; every pooled bullet is handed out
	/// and taken back through it.
	/// </summary>
	public class BulletFactory
	{
		private static BulletFactory _instance;
		/// <summary>
		/// Mirrors the used lists of all pools so callers can see every bullet currently out.
		/// </summary>
		public List<IBullet> _activeBullets = new List<IBullet>();
		// dictionary that contains the BulletPools divided by Type
		private Dictionary<Type, BulletPool> _pools = new Dictionary<Type, BulletPool>();
    
        private UnityEngine.GUIText myLabel;

		public BulletFactory()
		{
		}

		public static BulletFactory Self
		{
			get
			{
				if (_instance == null)
				{
					_instance = new BulletFactory();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Builds per-type counts of available, used and total items for each pool.
		/// </summary>
		public void onScreenDebug ()
		{
            foreach (KeyValuePair<Type, BulletPool> kvp in _pools)
            {
                string totalsText = "Type: " + kvp.Key + "\n";
                totalsText += "-Available: " + kvp.Value._available.Count + "\n";
                totalsText += "-Used:     " + kvp.Value._used.Count + "\n";
                totalsText += "-TOTAL: " + (kvp.Value._available.Count + kvp.Value._used.Count);
            }
		}

		/// This is used to get a Bullet, 
		/// it will create the correct BulletPool (if not already created)
		/// and get an available instance Bullet from the correct BulletPool 
		/// 
		/// <param name="type">Implementation class type</param>
		public IBullet GetBullet(Type type)
		{
			// Creates a default pool of 20 on first request for a type that was not preloaded.
			InitializeIfNeeded(type);

			BulletPool pool = _pools[type];
			
			IBullet bullet = pool.GetOne();
            _activeBullets.Add(bullet);

            onScreenDebug();
			
			return bullet;
		}

        /// <summary>
        /// Put back in the BulletPool a bullet that is no more used
        /// </summary>
        /// 
        public void ReleaseBullet(IBullet bulletToRelease)
		{
			
			// The pool is looked up by the runtime type, so a bullet always returns to the pool of
			// its own concrete class.
			Type type = bulletToRelease.GetType();
			InitializeIfNeeded(type);

			BulletPool pool = _pools[type];
			
			pool.ReleaseOne(bulletToRelease);
			_activeBullets.Remove(bulletToRelease);

            onScreenDebug();
		}


        /// <summary>
        /// Releases bullets through IBullet.Release only; the pools' used lists and _activeBullets
        /// are not updated here.
        /// </summary>
        public void ReleaseAllBulletsOfAllTypes()
		{
			foreach (KeyValuePair<Type, BulletPool> kvp in _pools)
			{
				kvp.Value.ReleaseAll();
			}

            onScreenDebug();
		}

		/// <summary>
		/// Destroys every pooled object and drops all pools, so the next GetBullet for any type
		/// builds a fresh pool.
		/// </summary>
		public void freePool()
		{
			foreach (KeyValuePair<Type, BulletPool> kvp in _pools)
			{
				kvp.Value.freePool ();
			}
			_pools.Clear ();
			_activeBullets.Clear();

            onScreenDebug();
		}

        private void InitializeIfNeeded(Type type)
		{
			if (!_pools.ContainsKey(type))
			{
				Trace.LogError("*** CREATE POOL FOR " + type);
				_pools[type] = new BulletPool(20, type);

			}
		}

        /// <summary>
        /// Pool types are looked up as "SyderRetro.Bullet_" plus the class name; names that do not
        /// resolve are skipped. NumberOfInstance must parse as an int or int.Parse throws.
        /// </summary>
        public void PreloadPools(SyderRetroPreloadList preload)
        {
			if (preload.BulletPools != null)
			{
				foreach (PoolDef poolDef in preload.BulletPools)
				{
					Type t = ReflectionUtils.GetTypeUsingAssembly("SyderRetro." + "Bullet_"+ poolDef.className, this);
					// A type that already has a pool keeps it, with the bullets it handed out.
					if (t != null && !_pools.ContainsKey(t))
					{
						int count = int.Parse(poolDef.NumberOfInstance);
						_pools[t] = new BulletPool(count, t);
					}
				}
			}
        }
    }
}
