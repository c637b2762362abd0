/*
 * Decides when one weapon fires and produces pooled, configured bullets for it. The constructor
 * looks up the bullet definition and its view class by name. Update advances a shot timer every
 * frame and, for enemy ships, scales the first period by the difficulty modifier. Fire asks
 * CheckFreq whether the timer has passed its threshold. If so, it takes a bullet from
 * BulletFactory, links it to this shooter and the weapon, spends one unit of ammo, plays the sound
 * and records stats. weaponOwner and transform must be set before Update or Fire runs.
 */
using System;
using System.Linq;
using UnityEngine;

namespace SyderRetro
{
	public class BulletShooterView
	{
		protected BulletShooterDef _def;
		protected BulletDef _bulletDef;
		protected Type _bulletViewClass;
		
		
		public UnityEngine.Transform transform;     //Set from weapon's view
		public WeaponView weaponOwner;
		
		
		protected float _freqTime;
		
		protected bool _alreadyFired;
		
		protected float _enemyMobileDelay;
		
		protected float _freqModifier = 1.0f;

        protected bool firstRun = true;
	
		public BulletShooterView(BulletShooterDef definition)
		{
			_def = definition;
			
			// Now the bullets are defined separately//
			_bulletDef = SyderRetroDef.Self.GetBulletDef(_def.bulletClassName);
            // If the definition is not found, _bulletViewClass stays null, and Fire then logs an
            // error and returns null instead of firing.
            if (_bulletDef == null)
            {
				return;
            }

            _bulletViewClass  = ReflectionUtils.GetTypeUsingAssembly("SyderRetro." +_bulletDef.viewClassName, this);

            _freqTime = _def.shotFrequency;

        }

        bool debug=true;

        protected float _frequencyError = -1;
		
		public void Update()
		{
            if (weaponOwner == null || weaponOwner.myShip == null)
            {
                return;
            }

            // Runs once, on the first Update that has a ship, because the difficulty modifier
            // depends on the ship type. Example: frequency 1, delay 0.5 and enemy modifier 2 give
            // a starting timer of 0.5 - 0.25 = 0.25. CheckFreq's threshold is then 0.5 + 0.5 = 1,
            // so the first shot comes after 0.75 s.
            if (firstRun)
            {
                if (weaponOwner.myShip is EnemyViewShip)
                {
                    _freqModifier = SyderRetroDef.Self.Config.DifficultyLevelsDefs[OptionsManager.difficulty].EnemyShootingFrequencyModifier;
                }
                else
                {
                    _freqModifier = 1;
                }

                _freqTime = _freqTime / _freqModifier - _def.delay / _freqModifier;
                firstRun = false;
            }

            _freqTime += UnityEngine.Time.deltaTime;

        }
        

		/// <summary>
		/// Returns null when the timer has not elapsed or no bullet could be obtained, so callers
		/// must check the result.
		/// </summary>
		public Bullet Fire(int shooterIndex)
		{
            if (!CheckFreq())
			{
				// not firing now, return;
				return null;
			}

			// Create bullet using factory
			Bullet bullet = _bulletViewClass == null ? null : BulletFactory.Self.GetBullet(_bulletViewClass) as Bullet; 

			if (bullet == null)
			{
				EvilLogger.log("Bullet not found in BulletFactory: " + _bulletViewClass, LogMode.error);
				return null;
			}

			bullet.owner = weaponOwner;

            bullet.shooter = this;
            
            bullet.UpdateShooter();
            
            // Each bullet has a lifetime, in the bullet, different for each type.
            bullet.SetBulletDef(_bulletDef, shooterIndex);

			bullet.collisionTag = weaponOwner.owner.collisionTag;
			bullet.AddCollider();

            //consume ammo of weapon        
            weaponOwner.logic.SubtractAmmo(1.0f);

            if (!string.IsNullOrEmpty(bullet.myDef.Sfx))
			{
                // alreadyPlayedSound is only read here; while it is set, the bullet fires
                // silently.
                if (!weaponOwner.alreadyPlayedSound)
                {
                    SyderRetroAudio.Self.PlaySound(bullet.myDef.Sfx, transform.position);
                }
			}
            else
            {
                if(debug)
                EvilLogger.log("Empty sound: vc=" + _bulletViewClass.ToString() + " name=" + _bulletDef.name, LogMode.info);
            }

            // Only the player's shots are counted, and any isBomb value other than the exact
            // string "false" counts as a bomb.
            if (weaponOwner.myShip is PlayerViewShip)
            {
                if(weaponOwner.def.isBomb == "false")
                    SyderRetroStats.Self.LevelStatAdd("PlayerBulletsFired", 1);
                else
                SyderRetroStats.Self.LevelStatAdd("PlayerBombsFired", 1);
            }

            return bullet;
		}
		
		protected bool CheckFreq()
		{
			float shotFrequency = _def.shotFrequency;
			float delay = _def.delay;
			
			if (weaponOwner.myShip is EnemyViewShip)
			{
				shotFrequency /= _freqModifier;
			}
			
			float err = 0;
			
			// -1 marks the FrequencyError attribute as not read yet.
			if (_frequencyError < 0)
			{
				//only read the attribute once
				_frequencyError = weaponOwner.logic.attributes.GetFloat("FrequencyError", 0);
			}
			
			if (_frequencyError != 0)
			{
				// The random offset shifts only the firing threshold, not the carry-over below, so
				// shot spacing jitters around the period. Example: error 0.1 lets a 1 s period
				// fire anywhere from 0.9 to 1.1 s.
				err = UnityEngine.Random.Range(-_frequencyError, _frequencyError);
			}
			
			if (_freqTime > shotFrequency + delay + err)
			{
				// Carries the overshoot over into the next period. Example: frequency 1, delay 0,
				// timer 1.2 gives 0.2, so the next shot comes 0.8s later.
				_freqTime = delay + (_freqTime - (shotFrequency + delay));
				
				// The timer runs while not firing, so after a stall of a period or more the next
				// period starts whole.
				if (_freqTime > delay + shotFrequency)
				{
					_freqTime = delay;
				}
				
				return true;
			}
			
			return false;
		}
		
	}
}
