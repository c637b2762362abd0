using System;
using System.Collections.Generic;
using System.Linq;

namespace SyderRetro
{
	/// <summary>
	/// Holds ready items in _available and handed-out items in _used; an item is in one list at a
	/// time.
	/// </summary>
	public class BulletPool
    {
        public List<IBullet> _available = new List<IBullet>();
		public List<IBullet> _used = new List<IBullet>();
		
		protected int _maxNumberOfPoolableItem;
		protected Type _ipoolableImplementationClass;
		
		public BulletPool(int maxNumberOfPoolableItem, Type bulletType)
		{
			// Using reflection to construct object of type _ipoolableImplementationClass (es. new BulletC())
			_ipoolableImplementationClass = bulletType;
			
			_maxNumberOfPoolableItem = maxNumberOfPoolableItem;
			
			// creation of _available and _used
			_available = new List<IBullet>();
			_used = new List<IBullet>();
			
			// fill the pool of poolableItems
			increasePool(maxNumberOfPoolableItem);

        }


		
		// this is just an increase of the pool, once done the pool will remain of this increased size
		// if 'count' is 2 for example, then 2 objects will be created
		public void increasePool(int count)
		{
			// Each new item is initialized and then released, so it enters the pool inactive.
			for(int i=0; i<count; i++)
			{
				IBullet createdObject = Activator.CreateInstance(_ipoolableImplementationClass) as IBullet;
				createdObject.Initialize();
				createdObject.Release();
				_available.Add(createdObject);
			}
		}
		
		
		/// <summary>
		/// Returns an available item and marks it as used.
		/// If none are available, 10 new items are added to the pool first.
		/// </summary>
		
		public IBullet GetOne()
		{
            // Growth happens only while debug is true; with it false, an empty pool makes
            // _available[0] throw.
            if (debug)
            {
                if(_available.Count <= 0)
                {
                    if(debug)
                    UnityEngine.Debug.LogError("Adding 10 bullets to: " + _ipoolableImplementationClass.ToString());

                    increasePool(10);
                }
            }
            // Takes the oldest available item, so items cycle first in, first out.
            IBullet item = _available[0];
			_available.RemoveAt(0);
			_used.Add(item);
			item.Activate();
			return item;
		}
		
		
		/// <summary>
		/// Sets the specified item as 'not used' and adds back
		/// it to the available items
		/// </summary>

        bool debug = true;
		
		public void ReleaseOne(IBullet itemToRelease)
		{
            // Releasing an item that is not in use does nothing, so double releases are ignored.
            if (debug && !_used.Contains(itemToRelease))
            {
                return;
            }


            if (_used.Contains(itemToRelease))
			{
				_used.Remove(itemToRelease);
				_available.Add(itemToRelease);
				itemToRelease.Release();
			}
		}

		/// <summary>
		/// Destroys all available and used items and empties the pool
		/// </summary>
		public void freePool()
		{
			foreach (IBullet bullet in this._available)
			{
				// Every pooled item must derive from Bullet, otherwise this cast throws.
				Bullet b = (Bullet)bullet;
				b.Destroy();
			}
			_available.Clear();

			
			foreach (IBullet bullet in this._used)
			{
				Bullet b = (Bullet)bullet;
				b.Destroy();
			}
			_used.Clear();
		}
		
		/// <summary>
		/// Iterates a copy because Release on a bullet may route back into ReleaseOne and change
		/// _used.
		/// </summary>
		public void ReleaseAll()
		{
			IBullet[] usedBullets = _used.ToArray();
			
			foreach(IBullet bullet in usedBullets)
			{
				bullet.Release();
			}
		}
	}
}
