/*
 * A special beam bullet held at its shooter's position for a fixed two-second life, which also
 * gives the player ship a shield each time it is activated. Each Update moves it onto the
 * shooter's transform, advances the animation timer, then lets the base class age it. Activate and
 * Release toggle the object, collider, animation and updater together for pool reuse. While the
 * bullet is out, the firing ship's UserShipMover has flipFlag cleared, and Release restores it.
 */
using UnityEngine;

namespace SyderRetro
{
    public class Bullet_DartSpecial : Bullet
    {
        protected GameObject _fxGO;

        /// <summary>
        /// Seconds since activation; it sets the window in which ships can be hit.
        /// </summary>
        protected float _animationTimer = 0;
        /// <summary>
        /// Margin outside the screen, in the units of pos2D and Screen.width, beyond which ships
        /// are ignored.
        /// </summary>
        protected float _screenOutBorder=10;

        public Bullet_DartSpecial()
        {
        }

        public override void Initialize()
        {
            CreateGameObjects();
            base.Initialize();
        }

        
        protected virtual void CreateGameObjects()
        {
            CreateGameObjectFromSinglePrefab("DartSpecial");
        }

        public override void Update()
        {
            if (!_active)
            {
                return;
            }

            Move();
            _animationTimer += Time.deltaTime;

            // Forced every frame before base.Update, so the life span is always 2 seconds here.
            _lifeSpan = 2f;
   

            base.Update();
        }

        protected virtual void Move()
        {
            if (shooter == null)
            {
                return;
            }
            if (shooter.transform == null)
            {
                return;
            }
            if (shooter.transform.transform == null)
            {
                return; 
            }
            _bulletTransform.position = shooter.transform.transform.position;
        }

        protected override void DestroyByDuration()
        {
            _mustDestroy = true;
            DestroyBullet();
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

            _bulletGO.collider.enabled = true;

            _bulletGO.animation.enabled = true;


            // Runs on every Activate, which BulletPool.GetOne calls each time this bullet is
            // handed out. The shield always goes to the current player ship, not to the shooter's
            // ship.
            new ShieldLogic_Base("Shield_DartBomb").AddToShip(PlayerViewShip.current.logic);

            // Reset because pooled instances carry over their previous timers and destroy flag.
            _lifeTime = 0;
            _animationTimer = 0;
            _mustDestroy = false;
        }

        public override void UpdateShooter()
        {
            base.UpdateShooter();

            SetOwnerShipFlip(false);
        }

        public override void Release()
        {
            base.Release();

            updater.enabled = false;

            _bulletGO.active = false;
            _bulletGO.SetActiveRecursively(false);

            _bulletGO.collider.enabled = false;
            _bulletGO.animation.enabled = false;

            _animationTimer = 0;

            // With no shooter assigned, as during pool filling, SetOwnerShipFlip returns early.
            SetOwnerShipFlip(true);
        }

        /// <summary>
        /// The empty body keeps the base class's on-screen check from running.
        /// </summary>
        protected override void CheckInScreen()
        {
            //dont check
        }

        protected void SetOwnerShipFlip(bool val)
        {
            if (shooter == null)
            {
                return;
            }
            if (shooter.transform == null)
            {
                return;
            }
            if (shooter.transform.transform == null)
            {
                return;
            }
            

            IMover mover = shooter.weaponOwner.myShip.GetCurrentMover();
            if (mover is UserShipMover)
            {
                ((UserShipMover)mover).flipFlag = val;
            }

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
        }

        public override void CollidedWithShip()
        {
            
        }

        /// <summary>
        /// The hit window runs from 0.4 to 2 s, so the bullet can hit for most of its 2-second
        /// life. Example: at a timer of 0.3 a ship on screen is still ignored; at 1.0 it is tested.
        /// </summary>
        public override bool IgnoreShipCollisionCheck(GenericViewShip collidedShip)
        {
            Vector2 sPos = collidedShip.pos2D;

            if (sPos.x < -_screenOutBorder  || sPos.x > Screen.width + _screenOutBorder)
            {
                return true;
            }

            if (_animationTimer < 0.4f || _animationTimer > 2f)
            {
                return true;
            }
            return false;
        }

        public override Vector3 GetPosition()
        {
            return _bulletTransform.position;
        }
    }
}
