/*
 * Checks the hero's gun: hitting, missing, aim sectors and turning, and the power gun and its
 * count. It also covers armour that breaks only outside an idle pose or after enough hits, and the
 * hero's death on contact. Taps go through Level.Tap or TapAt, which turns a world point into
 * screen pixels. Sound and ad events are read from console text captured by Game.Log.
 */
using UnityEngine;
using Xunit;

public class HeroTests
{
	[Fact]
	public void ATapOnAnEnemyShootsItDown () {
		Level level = Game.Start();
		GameObject enemy = Game.Spawn(level.enemyManager.enemyGyro, 3, 1);
		level.Frame();
		level.TapAt(enemy.transform.position);
		// 0.2 s lets the shot destroy the gyro. A hit counts one shot, one success, no item, and
		// the gyro's 15 points.
		level.Wait(0.2f);
		Assert.False(enemy);
		Assert.Equal((1, 1, 0), (Simulator.shots, Simulator.shotsSucces, Simulator.itemsSucces));
		Assert.Equal(15, Simulator.desireScore);
	}

	[Fact]
	public void AMissPlaysTheShotSoundEndsTheStreakAndDrawsTheLineFromTheGunForAMoment () {
		Level level = Game.Start();
		// Waiting past two seconds lets effects sound, so the shot sound reaches the log.
		level.Wait(2.1f);
		Simulator.greatShotCounter = 3;
		Simulator.greatShotAllowed = true;
		LineRenderer line = Game.Get<LineRenderer>(level.hero.gameObject);
		Vector3 aim = level.camera.ScreenPointToRay(new Vector3(600, 100, 0)).origin;
		aim.z = 0;
		// Frames are stepped until Simulator.shots rises, however long the hero takes to fire.
		string log = Game.Log(() => {
			level.Tap(600, 100);
			while (Simulator.shots == 0) level.Frame();
		});
		Assert.Contains("sound: shot", log);
		Assert.Equal(0, Simulator.greatShotCounter);
		Assert.False(Simulator.greatShotAllowed);
		Assert.True(line.enabled);
		Assert.Equal(level.hero.aimOrigin.position, line.positions[0]);
		// The miss line starts at aimOrigin and is 100 units long. It points within 0.1 degree of
		// the tapped point on the z = 0 plane.
		Assert.Equal(100, Vector3.Distance(line.positions[0], line.positions[1]), 3);
		Assert.True(Vector3.Angle(line.positions[1] - line.positions[0], aim - line.positions[0]) < 0.1f);
		level.Frame();
		level.Frame();
		// The line is shown for no more than two frames.
		Assert.False(line.enabled);
	}

	/// <summary>
	/// Each boundary falls between neighbouring integers: -78 is sector 0 but -77 is 1, 11 is 4 but
	/// 12 is 7, 101 is 8 but 102 is 9, and -169 is 12 but -168 is 15.
	/// </summary>
	[Theory]
	[InlineData(-100, 0)]
	[InlineData(-78, 0)]
	[InlineData(-77, 1)]
	[InlineData(-11, 3)]
	[InlineData(11, 4)]
	[InlineData(12, 7)]
	[InlineData(78, 5)]
	[InlineData(101, 8)]
	[InlineData(102, 9)]
	[InlineData(166, 11)]
	[InlineData(-169, 12)]
	[InlineData(-168, 15)]
	[InlineData(-101, 13)]
	public void AnAngleFallsInItsSector (int angle, int sector) {
		Assert.Equal(sector, new Gibson().GetSectorToAim(angle));
	}

	[Fact]
	public void LeftAndRightSectorsPickTheirSideAndTopAndBottomKeepIt () {
		Gibson hero = new Gibson();
		Assert.Equal(Gibson.DIR_RIGHT, hero.GetSectorToAimDirection(Gibson.AIM_ANGLE_RIGHT_DOWN_45));
		Assert.Equal(Gibson.DIR_LEFT, hero.GetSectorToAimDirection(Gibson.AIM_ANGLE_LEFT_UP_67));
		// A top or bottom angle keeps horizontalDirection: left by default, right once the private
		// field is set to DIR_RIGHT.
		Assert.Equal(Gibson.DIR_LEFT, hero.GetSectorToAimDirection(Gibson.AIM_ANGLE_TOP));
		typeof(Gibson).GetField("horizontalDirection", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(hero, Gibson.DIR_RIGHT);
		Assert.Equal(Gibson.DIR_RIGHT, hero.GetSectorToAimDirection(Gibson.AIM_ANGLE_BOTTOM));
	}

	[Fact]
	public void ATapOnTheOtherSideTurnsBeforeTheShotAndOneOnTheSameSideSnapsTheYaw () {
		Level level = Game.Start();
		Animation clips = level.hero.animation;
		// x = 100 is on the screen's other side from where the hero faces, so the hero plays
		// turn_180_mod first and shoots only afterwards.
		level.Tap(100, 264);
		Assert.True(clips.IsPlaying("turn_180_mod"));
		level.Wait(0.3f);
		Assert.True(clips.IsPlaying("shot_0"));
		Assert.Equal(1, Simulator.shots);
		level.Wait(0.3f);
		// A second tap on the same side skips the turn, sets the yaw straight to 90 degrees and
		// shoots.
		level.Tap(150, 264);
		Assert.Equal(90, level.hero.transform.eulerAngles.y, 3);
		Assert.True(clips.IsPlaying("shot_0"));
	}

	[Fact]
	public void ThePowerPickupGivesThePowerGunThatBreaksArmour () {
		Level level = Game.Start();
		Item pickup = System.Array.Find(Game.All<Item>(), item => item.tag == "item_shot");
		pickup.transform.position = new Vector3(3, 3, 0);
		GameObject cube = Game.Spawn(level.enemyManager.enemyCube, 3, -1);
		level.Frame();
		level.TapAt(pickup.transform.position);
		level.Wait(0.3f);
		// Shooting the item_shot pickup turns on the power gun, shown as x10. Killing the armoured
		// cube uses one shot and leaves x9.
		Assert.True(Gibson.onShotPower);
		Assert.Equal("x10", level.hero.shotPowerText.text);
		Assert.Equal(1, Simulator.itemsSucces);
		level.TapAt(cube.transform.position);
		level.Wait(0.3f);
		Assert.False(cube);
		Assert.Equal("x9", level.hero.shotPowerText.text);
	}

	[Fact]
	public void ThePowerGunFallsBackToTheNormalGunAfterTenShots () {
		Level level = Game.Start();
		// Each ShotFlash uses one of the ten power shots. After the tenth, the normal gun is back.
		level.hero.ActivateShotPower();
		for (int i = 0; i < 10; i++) {
			Assert.True(Gibson.onShotPower);
			level.hero.ShotFlash();
			level.Frame();
		}
		Assert.False(Gibson.onShotPower);
	}

	[Theory]
	[InlineData("e_rotation", "idleRot", false)]
	[InlineData("e_rotation", "rotation_c", true)]
	[InlineData("e_shot", "idleShot", false)]
	[InlineData("e_shot", "shot_c", true)]
	[InlineData("e_gyro", "idle", false)]
	public void TheNormalGunKillsArmourOnlyOutsideItsIdlePose (string tag, string pose, bool dies) {
		Level level = Game.Start();
		GameObject enemy = Game.Spawn(level.Prefab(tag), 3, 1);
		level.Frame();
		enemy.animation.Play(pose);
		// A kill raises the streak from 2 to 3, and armour that holds leaves it at 2. A gyro in
		// idle survives this hit and its streak drops to 0.
		Simulator.greatShotCounter = 2;
		Game.Get<Enemy>(enemy).Armored(enemy.transform.position);
		level.Frame();
		Assert.Equal(dies, !enemy);
		Assert.Equal(dies ? 3 : tag == "e_gyro" ? 0 : 2, Simulator.greatShotCounter);
	}

	[Fact]
	public void ACubeOpensAsItsEnduranceWearsDownThenExplodes () {
		Level level = Game.Start();
		GameObject cube = Game.Spawn(level.enemyManager.enemyCube, 3, 1);
		level.Frame();
		Enemy enemy = Game.Get<Enemy>(cube);
		// Each hit plays the next open clip, two hits per stage, up to open_3 on the seventh. The
		// cube survives those seven, and the eighth hit destroys it.
		foreach (string clip in new[] { "open_0", "open_0", "open_1", "open_1", "open_2", "open_2", "open_3" }) {
			enemy.Armored(cube.transform.position);
			Assert.True(cube.animation.IsPlaying(clip), clip);
		}
		level.Frame();
		Assert.True(cube);
		enemy.Armored(cube.transform.position);
		level.Frame();
		Assert.False(cube);
	}

	[Fact]
	public void AnEnemyTouchingTheHeroKillsHimShowsTheAdAndStopsTheMusic () {
		Level level = Game.Start();
		level.Wait(2.1f);
		// An enemy shot and a distant gyro are placed to show what the hero's death does to each.
		GameObject shot = Game.Spawn(Game.Get<Enemy>(level.enemyManager.enemyShot).shot, -5, -3);
		GameObject far = Game.Spawn(level.enemyManager.enemyGyro, 5, 4);
		string log = Game.Log(() => {
			// A gyro spawned at (0, 1) reaches the hero within two frames.
			Game.Spawn(level.enemyManager.enemyGyro, 0, 1);
			level.Frame();
			level.Frame();
		});
		Assert.Contains("sound: die", log);
		Assert.Contains("ad: interstitial shown", log);
		Assert.Contains("stop: music", log);
		Assert.False(Gibson.alive);
		Assert.False(level.hero.enabled);
		Assert.True(level.hero.animation.IsPlaying("die"));
		Assert.False(Simulator.IsPlaying());
		// Death removes enemy shots, and the remaining enemies move upward afterwards.
		Assert.False(shot);
		float y = far.transform.position.y;
		level.Frame();
		Assert.True(far.transform.position.y > y);
	}
}
