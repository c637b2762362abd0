using System.Linq;
using SyderRetro;
using UnityEngine;
using Xunit;
using static Play;

// Weapons, bullets and hits: the player fires and bombs, the waves fire back, ships are hit and
// destroyed, lives are lost; the rules of damage, shields, bomb charge, hits and the bullet pools.
public class WeaponTests
{
	static float Stat(string name)
	{
		return SyderRetroStats.Self.GetLevelStat(name).floatValue;
	}

	static AttributeLogic Player(string attribute)
	{
		return Logic.player.ship.attributes.GetAttribute(attribute);
	}

	static float Health(GenericLogicShip ship)
	{
		return ship.attributes.GetAttribute("Health").floatValue;
	}

	static T[] Flying<T>()
	{
		return BulletFactory.Self._activeBullets.OfType<T>().ToArray();
	}

	// The Dart in the first level of the campaign, flown in.
	static void InLevel()
	{
		Start();
		ToLevel("2-Campaign", "Everyone has to die");
		RunUntil(() => !Ship.introRunning, 300);
	}

	// Up or down the arrows until the ship is that far across the level.
	static void Steer(float z)
	{
		for (int i = 0; i < 120 && Mathf.Abs(Ship.position.z - z) > 0.2f; i++)
		{
			Input.SetKey(KeyCode.UpArrow, Ship.position.z < z);
			Input.SetKey(KeyCode.DownArrow, Ship.position.z > z);
			Frames(1);
		}
		Input.SetKey(KeyCode.UpArrow, false);
		Input.SetKey(KeyCode.DownArrow, false);
	}

	static Bullet Shot(float damage)
	{
		return new Bullet { damage = damage, myDef = new BulletDef() };
	}

	[Fact]
	public void HoldingXFiresRaysAheadThatGoOffTheScreenAndZDropsABombForItsTwoSeconds()
	{
		InLevel();
		Input.SetKey(KeyCode.X, true);
		Frames(2);
		Bullet_GodRay ray = Assert.Single(Flying<Bullet_GodRay>());
		Vector3 from = ray.GetPosition();
		Assert.True(from.x > Ship.position.x);
		Frames(10);
		Assert.True(ray.GetPosition().x > from.x + 6);
		Frames(18);
		Input.SetKey(KeyCode.X, false);
		Frames(40);
		Assert.Empty(BulletFactory.Self._activeBullets);
		// Held half a second, the Dart's gun fires one every 0.2 s.
		Assert.Equal(3f, Stat("PlayerBulletsFired"));

		// The Dart's bomb is a blast round it, which shields it while it lasts.
		Press(KeyCode.Z);
		Assert.Single(Flying<Bullet_DartSpecial>());
		Assert.Equal("Bombs 2", Gui("HUD.bombs").text);
		Assert.Equal(1f, Stat("PlayerBombsFired"));
		Logic.player.ship.BulletHit(Shot(10));
		Assert.Equal(1f, Stat("PlayerAbsorbedBullets"));
		Frames(120);
		Assert.Empty(BulletFactory.Self._activeBullets);
		Logic.player.ship.BulletHit(Shot(10));
		Assert.Equal(50f, Player("Health").floatValue);
	}

	[Fact]
	public void ShotShipsAreDestroyedForPointsTheirBulletsAndBodiesCostHealthThenLivesThenTheLevel()
	{
		InLevel();
		// In the lane of the first wave (five fighters 2.8 up the level), whose bullets come first.
		Steer(2.8f);
		RunUntil(() => Level.waves.Count == 1, 60 * 6);
		WaveLogic fighters = Level.waves[0];
		RunUntil(() => Stat("PlayerHitsCount") == 1, 60 * 6);
		Assert.Equal("Health 50", Gui("HUD.health").text);

		// The rays take 4 a hit; the five go, 25 points each.
		Input.SetKey(KeyCode.X, true);
		RunUntil(() => fighters.shipLogics.Exists(s => Health(s) < 10), 60);
		Assert.Contains(6f, fighters.shipLogics.Select(Health));
		RunUntil(() => fighters.shipLogics.Count == 0, 60 * 4);
		Input.SetKey(KeyCode.X, false);
		Frames(1);
		Assert.Equal(5f, Stat("PlayerKills"));
		Assert.Equal("Points 125", Gui("HUD.points").text);

		// Hit at 10, the ship loses a life and is back at full health under the health shield.
		float lives = Player("LifeNumber").floatValue;
		Player("Health").floatValue = 10;
		RunUntil(() => Player("LifeNumber").floatValue == lives - 1, 60 * 20);
		Logic.player.ship.BulletHit(Shot(10));
		Assert.Equal(60f, Player("Health").floatValue);

		// The last life lost loses the level.
		Player("LifeNumber").floatValue = 1;
		Player("Health").floatValue = 10;
		RunUntil(() => LogicState is SyderRetroLogicState_LevelOutro_Lose, 60 * 30);
		Assert.IsType<SyderRetroViewState_LevelOutro_Lose>(ViewState);
	}

	[Fact]
	public void DamageIsTimesTheDifficultysMultiplierForTheSideHitLessTheShipsReduction()
	{
		InLevel();
		GenericLogicShip fighter = GenericLogicShip.CreateFromFile<EnemyLogicShip>("Fighter");
		fighter.attributes.SetFloat("DamageReduction", 1);

		// Easy: the player's bullets hit one and a half times as hard, the waves' half as hard.
		OptionsManager.difficulty = 0;
		fighter.BulletHit(Shot(4));
		Assert.Equal(5f, Health(fighter));
		Logic.player.ship.BulletHit(Shot(10));
		Assert.Equal(55f, Player("Health").floatValue);

		// Hard: 0.8 and 1.5; a reduction above the hit leaves the health as it was.
		OptionsManager.difficulty = 2;
		fighter.BulletHit(Shot(1));
		Assert.Equal(5f, Health(fighter));
		Logic.player.ship.BulletHit(Shot(10));
		Assert.Equal(40f, Player("Health").floatValue);
	}

	[Fact]
	public void AShieldTakesTheHitsWhileItLastsAndALostLifeBringsTheHealthShield()
	{
		InLevel();
		PlayerLogicShip ship = Logic.player.ship;
		Player("Health").floatValue = 10;
		ship.BulletHit(Shot(10));

		// Under the health shield a body hit costs nothing either.
		ship.BodyHit(GenericLogicShip.CreateFromFile<EnemyLogicShip>("Fighter"));
		Assert.Equal(60f, Player("Health").floatValue);
		Assert.Equal(1f, Stat("PlayerBodyHits"));

		// A bullet that ignores shields goes through; after three seconds the shield is gone.
		Bullet through = Shot(10);
		through.myDef.ignoreShieldCollision = true;
		ship.BulletHit(through);
		Assert.Equal(50f, Player("Health").floatValue);
		Frames(181);
		ship.BulletHit(Shot(10));
		Assert.Equal(40f, Player("Health").floatValue);
	}

	[Fact]
	public void AFullBombChargeGivesABombUpToTheMostAndIsSpentEvenAtIt()
	{
		InLevel();
		Player("BombNumber").floatValue = 2;
		Player("BombCharge").floatValue = 80;

		// A fighter destroyed gives its 25 points to the level and to the charge; full at 100.
		GenericLogicShip.CreateFromFile<EnemyLogicShip>("Fighter").DestroyShip();
		Assert.Equal(105f, Player("BombCharge").floatValue);
		Frames(1);
		Assert.Equal(0f, Player("BombCharge").floatValue);
		Assert.Equal(3f, Player("BombNumber").floatValue);
		Assert.Equal("Bomb up!", Gui("HUD.bombUp").text);
		Assert.Equal("Points 25", Gui("HUD.points").text);
		Assert.NotNull(Ship.gameObject.GetComponentInChildren<ShipGfxScript>());
		Frames(61);
		Assert.Null(Ship.gameObject.GetComponentInChildren<ShipGfxScript>());

		// With the most bombs (3) a full charge is spent all the same.
		Player("BombCharge").floatValue = 99;
		GenericLogicShip.CreateFromFile<EnemyLogicShip>("Fighter").DestroyShip();
		Frames(1);
		Assert.Equal(0f, Player("BombCharge").floatValue);
		Assert.Equal(3f, Player("BombNumber").floatValue);
	}

	static AttributeDef Attribute(string name, string value)
	{
		return new AttributeDef { name = name, typeString = "Float", valueString = value };
	}

	[Fact]
	public void ABulletHitsAsOftenAsItMayThenGoesAndNeverHitsItsOwnSide()
	{
		InLevel();
		BulletDef def = new BulletDef { attributes = new AttributeGroupDef { attributeArray = new[] {
			Attribute("Damage", "1"), Attribute("BulletNumberOfHitsBeforeDestroy", "3"), Attribute("BulletDuration", "10") } } };
		Bullet bullet = (Bullet)BulletFactory.Self.GetBullet(typeof(Bullet_BeamTurretCannonBall));
		bullet.SetBulletDef(def, 0);
		bullet.SetStartPosition(new Vector3(0, 0, -100));
		bullet.collisionTag = "Player";
		bullet.Collided(Ship);
		Assert.Equal(0f, Stat("PlayerHitsCount"));

		bullet.collisionTag = "Enemy";
		bullet.Collided(Ship);
		bullet.Collided(Ship);
		Assert.Contains(bullet, BulletFactory.Self._activeBullets);
		bullet.Collided(Ship);
		Assert.DoesNotContain(bullet, BulletFactory.Self._activeBullets);
		bullet.Collided(Ship);
		Assert.Equal(3f, Stat("PlayerHitsCount"));
		Assert.Equal(57f, Player("Health").floatValue);
	}

	[Fact]
	public void AReleasedBulletIsTakenAgainFromItsPoolWhichGrowsOnlyWhenEmpty()
	{
		Start();
		Bullet[] bullets = Enumerable.Range(0, 20).Select(i => (Bullet)BulletFactory.Self.GetBullet(typeof(Bullet_Drone))).ToArray();
		Assert.Equal(20, bullets.Distinct().Count());
		bullets[7].ReleaseBullet();
		Assert.Same(bullets[7], BulletFactory.Self.GetBullet(typeof(Bullet_Drone)));
		Assert.DoesNotContain(BulletFactory.Self.GetBullet(typeof(Bullet_Drone)), bullets);
	}
}
