/*
 * A straight-flying bullet that speeds up over its life. Each Update moves it along its local
 * forward axis, then lets the base class age it. Activate shows it and turns on its collider and
 * updater; Release hides it and turns them off, so pooled instances can be reused.
 */
using UnityEngine;

namespace SyderRetro
{
	public class Bullet_BeamTurretCannonBall : Bullet
	{
		public Bullet_BeamTurretCannonBall()
		{}

		public override void Initialize()
		{
			CreateGameObjects();
			base.Initialize();
		}
		

		protected virtual void CreateGameObjects()
		{
			CreateGameObjectFromSinglePrefab("bullet_blobbing_biobullet");
		}

		public override void Update()
		{
			if (!_active)
			{
				return;
			}
			
			Move();

			base.Update();
		}

        protected virtual void Move()
        {
            // Speed grows linearly with age. Example: speed 5 and acceleration 2 give 8 units per
            // second after 1.5 s.
            float accChange = acceleration * _lifeTime;

            _bulletTransform.Translate(0, 0, (speed + accChange) * Time.deltaTime);
        }

		public override void ReleaseBullet()
		{
			BulletFactory.Self.ReleaseBullet(this);
		}
        
		protected override void CreateCollider()
		{
			if (_colliderScript == null)
			{
				_colliderScript = _bulletGO.AddComponent<ColliderScript>();
				_colliderScript.collidable = this;
			}
		}

		public override void Activate ()
		{
			base.Activate ();

			updater.enabled = true;


            Show();
            _bulletGO.collider.enabled = true;

			// Reset so a reused instance accelerates again from its base speed.
			_lifeTime = 0;
			_mustDestroy = false;
		}

		public override void Release ()
		{
			base.Release ();
			
            updater.enabled = false;
			
			Hide();
			_bulletGO.collider.enabled = false;
		}

		public override void SetStartRotation(Quaternion rotation)
		{
			_bulletTransform.localRotation = rotation;
		}

		public override void SetStartPosition(Vector3 position)
		{
			_bulletTransform.localPosition = position;
		}

		public override Vector3 GetPosition()
		{
			return _bulletTransform.position;
		}
		
	}
}
