/*
 * Flies like the accelerating cannonball but uses a spike prefab; its Initialize only builds the
 * prefab and does not run base.Initialize.
 */
using UnityEngine;

namespace SyderRetro
{
	public class Bullet_BullTurretCannonBall : Bullet_BeamTurretCannonBall
	{
        protected Transform _spike;

		public Bullet_BullTurretCannonBall() : base()
		{
            

        }

		public override void Initialize()
		{
			CreateGameObjects();
		}


		protected override void CreateGameObjects()
		{
			CreateGameObjectFromSinglePrefab("bullet_bio_spike");
		}

		public override void ReleaseBullet()
		{
			BulletFactory.Self.ReleaseBullet(this);
		}

        protected override void Move()
		{
			base.Move();
		}
	}
}
