/*
 * A bullet that travels along its negative local x axis and, on muzzle flash, spawns a separate
 * GodRayFX object given the same speed. Each Update moves it first, then lets the base class age
 * it. Activate and Release toggle the object hierarchy and the updater but leave the collider as
 * it is, unlike the other bullet types here.
 */
using UnityEngine;

namespace SyderRetro
{
    public class Bullet_GodRay : Bullet
    {
        protected GameObject _fxGO;

        public Bullet_GodRay()
        {
        }

        public override void Initialize()
        {
            CreateGameObjects();
            base.Initialize();
        }

        
        protected virtual void CreateGameObjects()
        {
            CreateGameObjectFromSinglePrefab("GodRay");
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
            // The negative sign moves it against its local x axis, the opposite direction from
            // Bullet_Generic.
            _bulletTransform.Translate(-speed * Time.deltaTime, 0, 0);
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

        public override void Activate()
        {
            base.Activate();

            updater.enabled = true;

            _bulletGO.active = true;
            _bulletGO.SetActiveRecursively(true);

            _lifeTime = 0;
            _mustDestroy = false;
        }

        public override void Release()
        {
            base.Release();

            updater.enabled = false;

            _bulletGO.active = false;
            _bulletGO.SetActiveRecursively(false);
        }

        public override void SetStartRotation(Quaternion rotation)
        {
            _bulletTransform.localRotation = rotation;
        }

        public override void SetStartPosition(Vector3 position)
        {
            _bulletTransform.localPosition = position;
        }

        public override void MuzzleFlash()
        {
            base.MuzzleFlash();
            // Only one effect object is kept per bullet: the previous one is destroyed before the
            // new one is loaded.
            if (_fxGO != null)
                GameObject.Destroy(_fxGO);
            _fxGO = ResourcesManager.Self.LoadViewBulletPrefab("GodRayFX");
            // The effect takes the bullet's local position and rotation as its own local values,
            // not its world ones.
            _fxGO.transform.localPosition = _bulletTransform.localPosition;
            _fxGO.transform.localRotation = _bulletTransform.localRotation;

            // The script added to the effect receives the bullet's current speed.
            GodRayFxScript sc = _fxGO.AddComponent<GodRayFxScript>();
            sc.speed = speed;
        }

        public override void CollidedWithShip()
        {
            
        }

        public override Vector3 GetPosition()
        {
            return _bulletTransform.position;
        }
    }
}
