/*
 * Covers level-wide rules: pickup effects and movement, the countdown clock, frozen time and
 * bombs, and the start of sound and music. It also covers the floor and platform movers, the
 * camera height and the weapon's projectile. Each test starts a fresh level and steps it with
 * Frame or Wait, reading static Simulator, EffectManager and MusicManager state.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Theory]
	[InlineData("item_shot", "SHOT POWER!!!", 0f)]
	[InlineData("item_clock", "EXTRA TIME!!!", 10f)]
	[InlineData("item_freez", "FROZEN TIME!!!", 10f)]
	[InlineData("item_bomb", "SHOCK WAVE!!!", 10f)]
	public void AShotPickupGivesItsEffect (string tag, string text, float time) {
		Level level = Game.Start();
		GameObject enemy = Game.Spawn(level.enemyManager.enemyGyro, 4, -2);
		level.Frame();
		Item item = Array.Find(Game.All<Item>(), i => i.tag == tag);
		float timer = Simulator.timer;
		// Each pickup adds its time and shows its popup. Only item_freez sets frozenTime, and only
		// item_bomb destroys the gyro at (4, -2). The item itself is gone after the next frame.
		item.Explosion();
		Assert.Equal(timer + time, Simulator.timer, 3);
		Assert.Equal(text, Game.LastPopup());
		Assert.Equal(tag == "item_freez", Simulator.frozenTime);
		level.Frame();
		Assert.False(item);
		Assert.Equal(tag != "item_bomb", (bool)enemy);
	}

	[Fact]
	public void PickupsDriftDownWhilePlayingFaceTheCameraRiseAfterTheEndAndGoOffScreen () {
		Level level = Game.Start();
		Item item = Array.Find(Game.All<Item>(), i => i.tag == "item_clock");
		float y = item.transform.position.y;
		level.Frame();
		// Pickups fall one unit per second and are turned 90 degrees about x.
		Assert.Equal(y - Level.FRAME, item.transform.position.y, 4);
		Assert.InRange(item.transform.eulerAngles.x, 89.9f, 90.1f);
		item.transform.position = new Vector3(4, 2, 0);
		level.Frame();
		// Once Gibson.alive is false, the pickup moves upward instead.
		Gibson.alive = false;
		y = item.transform.position.y;
		level.Frame();
		Assert.True(item.transform.position.y > y);
		item.transform.position = new Vector3(4, 20, 0);
		level.Frame();
		Assert.False(item);
	}

	[Fact]
	public void TheClockRunsDownWhilePlayingAndEndsPlayAtZeroWithTheScore () {
		Level level = Game.Start();
		Assert.True(Simulator.IsPlaying());
		level.Wait(1);
		// One second of play takes about a second off the countdown and adds it to
		// timerContinuous.
		Assert.InRange(Simulator.timer, 10.95f, 11.01f);
		Assert.InRange(Simulator.timerContinuous, 0.99f, 1.05f);
		Simulator.desireScore = 40;
		// A countdown of 0.01 runs out in one frame. timeOver is set, play stops, and the 40
		// desired points become currentScore.
		Simulator.timer = 0.01f;
		level.Frame();
		Assert.True(Simulator.timeOver);
		Assert.False(Simulator.IsPlaying());
		Assert.Equal(40, GameManager.currentScore);
		float timer = Simulator.timerContinuous;
		level.Frame();
		// timerContinuous no longer advances once time is over.
		Assert.Equal(timer, Simulator.timerContinuous);
	}

	[Fact]
	public void FrozenTimeWearsOffAndABombLastsOneFrame () {
		Level level = Game.Start();
		Simulator.frozenTime = true;
		// Frozen time lasts five seconds: still on at 4.95 s and off by 5.05 s.
		level.Wait(4.95f);
		Assert.True(Simulator.frozenTime);
		level.Wait(0.1f);
		Assert.False(Simulator.frozenTime);

		GameObject first = Game.Spawn(level.enemyManager.enemyGyro, 4, 3), second = Game.Spawn(level.enemyManager.enemyGyro, -4, 3);
		level.Frame();
		Simulator.bombTime = true;
		// The bomb destroys every enemy present during its frame and is cleared by the next one,
		// so a gyro spawned afterwards survives.
		level.Frame();
		Assert.False(first || second);
		GameObject late = Game.Spawn(level.enemyManager.enemyGyro, 4, 3);
		level.Frame();
		Assert.False(Simulator.bombTime);
		Assert.True(late);
	}

	[Fact]
	public void SoundComesOnAfterTheLongestClipAndTheMusicLoopsFromTheStart () {
		Level level = null;
		string log = Game.Log(() => level = Game.Start());
		// Start plays no sound effects but does start the music, looped.
		Assert.DoesNotContain("sound:", log);
		Assert.Contains("play: music (looped)", log);
		Assert.True(MusicManager.audioSource.isPlaying);
		// Effects stay silent for about two seconds after start: SFX_SHOT at 1.9 s prints nothing,
		// while SFX_DIE at 2.1 s prints.
		level.Wait(1.9f);
		Assert.Equal("", Game.Log(() => EffectManager.Play(EffectManager.SFX_SHOT)));
		level.Wait(0.2f);
		Assert.Equal("sound: die", Game.Log(() => EffectManager.Play(EffectManager.SFX_DIE)).Trim());
		EffectManager.isSoundEnabled = false;
		Assert.Equal("", Game.Log(() => EffectManager.Play(EffectManager.SFX_DIE)));
		MusicManager.Stop();
		Assert.False(MusicManager.audioSource.isPlaying);
	}

	[Fact]
	public void SceneMoversRiseSinkAndFallAwayAndTheLiteCameraSitsLower () {
		Level level = Game.Start();
		// At the default width the camera sits at y = 0.5.
		Assert.Equal(0.5f, level.camera.transform.position.y, 4);
		Floor floor = Game.All<Floor>()[0];
		// A floor at y = -9.999 is removed after one frame.
		floor.transform.position = new Vector3(0, -9.999f, 0);
		level.Frame();
		Assert.False(floor);

		VerticalMovement platform = Game.All<VerticalMovement>()[0];
		// A platform below -6 is brought to -6 and stops moving.
		platform.transform.position = new Vector3(0, -6.1f, 0);
		level.Wait(0.5f);
		Assert.Equal(-6, platform.transform.position.y);
		Assert.False(platform.allowMovement);
	}

	[Fact]
	public void ATapOnAnEnemyFiresTheWeaponsProjectileTowardIt () {
		Level level = Game.Start();
		// A tap with no enemy under it fires no projectile.
		level.Tap(700, 400);
		Assert.Empty(Game.All<Projectile>());
		GameObject enemy = Game.Spawn(level.enemyManager.enemyGyro, 3, 3);
		level.Frame();
		Vector3 target = enemy.transform.position;
		level.TapAt(target);
		Projectile projectile = Game.All<Projectile>()[0];
		Vector3 position = projectile.transform.position;
		level.Frame();
		// The projectile flies from the weapon toward the target point pushed to z = -1, at 10
		// units per second.
		Vector3 toward = new Vector3(target.x, target.y, -1) - level.weapon.transform.position;
		Assert.True(Vector3.Angle(projectile.transform.position - position, toward) < 1);
		Assert.Equal(10 * Level.FRAME, Vector3.Distance(position, projectile.transform.position), 4);
	}
}
