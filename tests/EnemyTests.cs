/*
 * Checks enemy behaviour in a running level: when waves appear and where, which enemy types the
 * play time allows, and what each kill adds to score and clock. It also covers how enemies move,
 * teleport and shoot, and how enemy shots end. Most tests build a fresh level with Game.Start,
 * place enemies with Game.Spawn, advance with Frame or Wait, and read the static Simulator state.
 * A few tests reach private EnemyManager members through Game.Call and Game.Field.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void WavesSpawnFromTheEdgesEveryFiveSecondsFacingTheHero () {
		Level level = Game.Start();
		// After 1.9 s there is no enemy, and 0.2 s more brings the first wave, so the first spawn
		// falls between those two marks.
		level.Wait(1.9f);
		Assert.Empty(Game.All<Enemy>());
		level.Wait(0.2f);
		Enemy[] wave = Game.All<Enemy>();
		// The first wave is three capsules. Each has a LookAt aimed at the hero's transform, and
		// its forward axis is already within one degree of the line to the hero.
		Assert.Equal(3, wave.Length);
		foreach (Enemy enemy in wave) {
			Assert.Equal("e_capsule", enemy.tag);
			Assert.Same(level.hero.transform, Game.Get<LookAt>(enemy.gameObject).target);
			Assert.True(Vector3.Angle(enemy.transform.forward, level.hero.transform.position - enemy.transform.position) < 1);
		}
		// Five seconds later the level has filled up to max_enemies_alive.
		level.Wait(5);
		Assert.Equal(EnemyManager.max_enemies_alive, Game.All<Enemy>().Length);
	}

	[Fact]
	public void SpawnZonesAreTopFortyBottomTenLeftAndRightTwentyFivePercent () {
		Level level = Game.Start();
		for (int i = 0; i < 1000; i++) {
			// Setting the counter one below the cap before every call lets each Generate add
			// exactly one enemy, so 1000 calls give 1000 samples.
			EnemyManager.enemies_alive = EnemyManager.max_enemies_alive - 1;
			Game.Call(level.enemyManager, "Generate");
		}
		Vector3[] spawned = Array.ConvertAll(Game.All<Enemy>(), enemy => enemy.transform.position);
		Assert.Equal(1000, spawned.Length);
		// With 1000 samples the ranges allow about ±50 around 400 at the top (y ≥ 7) and ±30
		// around 100 on the bottom line y = -7. Each side band allows ±50 around 250.
		Assert.InRange(spawned.Count(p => p.y >= 7 && p.x >= -8 && p.x < 8), 350, 450);
		Assert.InRange(spawned.Count(p => p.y == -7 && p.x >= -8 && p.x < 8), 70, 130);
		Assert.InRange(spawned.Count(p => p.x >= -11 && p.x < -9 && p.y >= -3 && p.y < 5), 200, 300);
		Assert.InRange(spawned.Count(p => p.x >= 9 && p.x < 11 && p.y >= -3 && p.y < 5), 200, 300);
	}

	[Theory]
	[InlineData(0, 100, 0, 0, 0, 0)]
	[InlineData(35, 30, 0, 0, 0, 100)]
	[InlineData(60, 70, 100, 0, 0, 0)]
	[InlineData(100, 20, 95, 100, 0, 0)]
	[InlineData(120, 70, 0, 100, 0, 0)]
	[InlineData(180, 0, 0, 60, 100, 0)]
	[InlineData(210, 25, 50, 0, 100, 0)]
	[InlineData(240, 50, 0, 0, 0, 0)]
	[InlineData(300, 17, 34, 51, 68, 85)]
	public void TheEnemyMixFollowsThePlayTimeBand (float time, int caps, int cube, int tele, int gyro, int rota) {
		EnemyManager manager = new EnemyManager();
		Simulator.timerContinuous = time;
		// Only Simulator.timerContinuous is set. UpdateEnemiesPercent runs by reflection, and the
		// five private PercentLimit fields are read back in caps, cube, tele, gyro, rota order.
		Game.Call(manager, "UpdateEnemiesPercent");
		int[] limits = Array.ConvertAll(new[] { "caps", "cube", "tele", "gyro", "rota" }, type => (int)Game.Field(typeof(EnemyManager), manager, type + "PercentLimit"));
		Assert.Equal(new[] { caps, cube, tele, gyro, rota }, limits);
	}

	[Theory]
	[InlineData("e_gyro", 15, 1f)]
	[InlineData("e_cube", 22, 2f)]
	[InlineData("e_tele", 25, 0.6f)]
	[InlineData("e_rotation", 15, 0.8f)]
	[InlineData("e_shot", 30, 3f)]
	[InlineData("e_capsule", 12, 0.6f)]
	public void AnExplosionAddsItsTypesScoreAndTime (string tag, int score, float bonus) {
		Level level = Game.Start();
		// The enemy is placed at (3, 1) and given a frame to start, then forced into its idle pose
		// before the kill.
		GameObject enemy = Game.Spawn(level.Prefab(tag), 3, 1);
		level.Frame();
		enemy.animation.Play("idle");
		float timer = Simulator.timer;
		Game.Get<Enemy>(enemy).Explosion();
		// For example, e_tele gives score 25, clock +0.6 and popup "+0.6'". The popup text is
		// built from the float bonus as C# prints it.
		Assert.Equal(score, Simulator.desireScore);
		Assert.Equal(timer + bonus, Simulator.timer, 3);
		Assert.Equal("+" + bonus + "'", Game.LastPopup());
		level.Frame();
		// The exploded object is gone one frame later; a destroyed UnityEngine object compares as
		// false.
		Assert.False(enemy);
	}

	[Fact]
	public void AQuickStreakMultipliesTheTimeWithAGreatShot () {
		Level level = Game.Start();
		GameObject first = Game.Spawn(level.enemyManager.enemyGyro, 3, 1), second = Game.Spawn(level.enemyManager.enemyGyro, -3, 1);
		level.Frame();
		// The first gyro kill starts the streak. The second, right after it, adds 2 seconds
		// instead of the gyro's usual 1 and labels the popup GREAT SHOT.
		Game.Get<Enemy>(first).Explosion();
		float timer = Simulator.timer;
		Game.Get<Enemy>(second).Explosion();
		Assert.Equal(timer + 2, Simulator.timer, 3);
		Assert.Equal("GREAT SHOT\n+2'", Game.LastPopup());
	}

	[Fact]
	public void ATeleporterJumpsBesideTheHeroAndActsOnlyWhileIdle () {
		Level level = Game.Start();
		GameObject enemy = Game.Spawn(level.enemyManager.enemyTeleport, 6, 4);
		level.Frame();
		// A new teleporter starts in teleport_mod. While that clip plays, a bomb frame neither
		// moves nor destroys it.
		Assert.True(enemy.animation.IsPlaying("teleport_mod"));
		Vector3 position = enemy.transform.position;
		Simulator.bombTime = true;
		level.Frame();
		Assert.Equal(position, enemy.transform.position);
		level.Wait(0.5f);
		position = enemy.transform.position;
		// After 0.5 s it has jumped to 1.4–2.8 units from x = 0 on either side and to -0.4–2.4 in
		// y. After another 0.5 s it is back in idle.
		Assert.InRange(System.Math.Abs(position.x), 1.4f, 2.8f);
		Assert.InRange(position.y, -0.4f, 2.4f);
		level.Wait(0.5f);
		Assert.True(enemy.animation.IsPlaying("idle"));

		float timer = Simulator.timer;
		// Killed mid-teleport it still gives its 25 points but adds no time, and the streak that
		// was set to 2 drops to 0.
		Simulator.greatShotCounter = 2;
		enemy.animation.Play("teleport_mod");
		Game.Get<Enemy>(enemy).Explosion();
		Assert.Equal((25, timer, 0), (Simulator.desireScore, Simulator.timer, Simulator.greatShotCounter));
	}

	[Fact]
	public void EnemiesHeadForTheHeroFasterLaterBounceOffEachOtherAndHoldStillWhenFrozen () {
		Level level = Game.Start();
		// Play time 150 sets the speed measured below. Two frames let the gyro start moving before
		// the start point is taken.
		Simulator.timerContinuous = 150;
		GameObject far = Game.Spawn(level.enemyManager.enemyGyro, 6, 1);
		level.Frame();
		level.Frame();
		Vector3 start = far.transform.position;
		level.Wait(0.5f);
		// At 150 s of play, 0.5 s covers 2 × 0.8 × 0.5 = 0.8 units, heading toward smaller x from
		// x = 6.
		Assert.Equal(2 * 0.8f * 0.5f, Vector3.Distance(start, far.transform.position), 2);
		Assert.True(far.transform.position.x < start.x);

		// Two gyros half a unit apart push away from each other along the line joining them, to
		// within one degree.
		GameObject low = Game.Spawn(level.enemyManager.enemyGyro, 2, 2.5f), high = Game.Spawn(level.enemyManager.enemyGyro, 2, 3);
		level.Frame();
		Vector3 lowAt = low.transform.position, highAt = high.transform.position;
		level.Frame();
		Assert.True(Vector3.Angle(low.transform.position - lowAt, lowAt - highAt) < 1);
		Assert.True(Vector3.Angle(high.transform.position - highAt, highAt - lowAt) < 1);

		// With frozenTime set, the gyro keeps its exact position through a frame.
		Simulator.frozenTime = true;
		start = far.transform.position;
		level.Frame();
		Assert.Equal(start, far.transform.position);
	}

	[Fact]
	public void AShooterSometimesFiresTwoShots () {
		Level level = Game.Start();
		GameObject shooter = Game.Spawn(level.enemyManager.enemyShot, 5, 3);
		level.Frame();
		Enemy enemy = Game.Get<Enemy>(shooter);
		// The loop stops at the first AnimShot that makes any projectile, so the assertion needs
		// that call to make exactly two. The seed set by Game.Start keeps the outcome the same on
		// every run.
		for (int i = 0; i < 100 && Game.All<EnemyProjectile>().Length == 0; i++) {
			shooter.animation.Play("idleShot");
			enemy.AnimShot();
		}
		Assert.Equal(2, Game.All<EnemyProjectile>().Length);
	}

	[Fact]
	public void AnEnemyShotSpawnsBesideItsShooterFliesAndExplodesWhenShot () {
		Level level = Game.Start();
		// The shot prefab comes from the shooter prefab's Enemy.shot. After one frame it sits
		// 0.45–0.55 units sideways of where it was placed.
		GameObject shot = Game.Spawn(Game.Get<Enemy>(level.enemyManager.enemyShot).shot, 3, 3);
		level.Frame();
		Assert.InRange(System.Math.Abs(shot.transform.position.x - 3), 0.45f, 0.55f);
		Vector3 position = shot.transform.position;
		level.Frame();
		// One frame moves it 1.5 × Level.FRAME, which is 1.5 units per second.
		Assert.Equal(1.5f * Level.FRAME, Vector3.Distance(position, shot.transform.position), 4);

		Simulator.frozenTime = true;
		position = shot.transform.position;
		level.Frame();
		Assert.Equal(position, shot.transform.position);
		// Frozen shots stay put but can still be shot. Tapping one destroys it, counts one
		// successful shot and starts a streak at 1.
		Simulator.greatShotCounter = 0;
		level.TapAt(position);
		level.Wait(0.2f);
		Assert.False(shot);
		Assert.Equal((1, 1), (Simulator.shotsSucces, Simulator.greatShotCounter));
	}

	[Fact]
	public void EnemyShotsExplodeOnABombAndVanishOffScreenOrAfterFortySeconds () {
		Level level = Game.Start();
		GameObject prefab = Game.Get<Enemy>(level.enemyManager.enemyShot).shot;
		GameObject bombed = Game.Spawn(prefab, 3, 3);
		level.Frame();
		// A shot caught by a bomb frame is gone after that frame.
		Simulator.bombTime = true;
		level.Frame();
		Assert.False(bombed);
		GameObject leaving = Game.Spawn(prefab, -3, 3), old = Game.Spawn(prefab, 3, -2);
		level.Frame();
		// A shot moved to y = 20 is removed on the next frame.
		leaving.transform.position = new Vector3(-3, 20, 0);
		level.Frame();
		Assert.False(leaving);
		// Freezing time for 60 s keeps the third shot from moving, so only its lifetime ends it:
		// it is still there at 39.9 s and gone by 40.1 s.
		Simulator.frozenTime = true;
		level.simulator.frozenTimeLength = 60;
		level.Wait(39.9f);
		Assert.True(old);
		level.Wait(0.2f);
		Assert.False(old);
	}
}
