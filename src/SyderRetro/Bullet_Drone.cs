/*
 * Flies like the accelerating cannonball but builds the scatter bullet prefab, and returns itself
 * to BulletFactory on release.
 */
using UnityEngine;

namespace SyderRetro
{
    public class Bullet_Drone : Bullet_BeamTurretCannonBall
    {
        public Bullet_Drone()
            : base()
        {
        }


        protected override void CreateGameObjects()
        {
            CreateGameObjectFromSinglePrefab("scatter_bullet");
        }

        public override void ReleaseBullet()
        {
            BulletFactory.Self.ReleaseBullet(this);
        }
    }
}
