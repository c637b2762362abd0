/*
 * A bullet whose prefab comes from its definition and that flies along its local x axis at
 * constant speed. Each Update moves it, then lets the base class age it. Activate shows it and
 * enables its collider and updater; Release undoes both so the pooled instance can be reused.
 */
using UnityEngine;

namespace SyderRetro
{
    public class Bullet_Generic : Bullet
    {
        public Bullet_Generic()
        {
        }

        public override void Initialize()
        {
            CreateGameObjects();
            base.Initialize();
        }

        protected virtual void CreateGameObjects()
        {
            // The prefab name is read from myDef, so the definition must already be set when
            // Initialize runs.
            CreateGameObjectFromSinglePrefab(myDef.bulletPrefab);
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
            // The distance each frame is speed times frame time; at speed 10 and 0.02 s per frame
            // the bullet moves 0.2 units.
            _bulletTransform.Translate(speed * Time.deltaTime, 0, 0);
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

            Show();
            _bulletGO.collider.enabled = true;

            // Reset so a reused instance starts its life from zero.
            _lifeTime = 0;
            _mustDestroy = false;
        }

        public override void Release()
        {
            base.Release();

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
