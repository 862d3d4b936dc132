/*
 * Checks the level's scripts against Level1 by running frames, placing the car and delivering
 * contacts, then reading the shared statics, texts, animations and time scale. The base
 * constructor restarts the game before this constructor builds the level, so each test starts from
 * level 0 with full-speed time. Several tests set statics directly to reach an end state quickly.
 * They then check that loading the next level puts the statics back to 7 guards, 200 seconds and a
 * full tank.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : SceneTest
{
	readonly Scenes.Level l;

	public LevelTests() => l = Scenes.Level1();

	/// <summary>
	/// Puts the car on the object's x, with its z shifted by dz; negative dz is behind, south of
	/// it.
	/// </summary>
	void CarAt(GameObject o, float dz) =>
		l.car.transform.position = new Vector3(o.transform.position.x, 0, o.transform.position.z + dz);

	[Fact]
	public void TimerCountsScaledSecondsAndLoadsTheFailSceneAtOne()
	{
		// A second ticks at about 60 frames: after 58 frames the timer still reads 200, after 62
		// it reads 199. With timeScale 0 the frame time is zero, so 200 frames leave it unchanged.
		SceneHost.Frames(58);
		Assert.Equal("200", l.timer.text);
		SceneHost.Frames(4);
		Assert.Equal("199", l.timer.text);
		Time.timeScale = 0;
		SceneHost.Frames(200);
		Assert.Equal("199", l.timer.text);
		Time.timeScale = 1;
		FullGameTimer.mygametimer = 2;
		EnemyCount.ecount = 3;
		UIFuel.amount = 0.2f;
		SceneHost.Frames(58);
		// Loading is checked before and after the tick, because the timer should reach 1 near
		// frame 60 and only then load level 3.
		Assert.Equal(0, Application.loadedLevel);
		SceneHost.Frames(4);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal((7, 200, 1f), (EnemyCount.ecount, FullGameTimer.mygametimer, UIFuel.amount));
	}

	[Fact]
	public void GuardCountShowsAndLoadsGameOverAtZero()
	{
		SceneHost.Frame();
		Assert.Equal("7", l.count.text);
		EnemyCount.ecount = 1;
		FullGameTimer.mygametimer = 50;
		UIFuel.amount = 0.3f;
		// With one guard left, this catch empties the count, and level 2 loads on the next frame.
		SceneHost.Contact(l.car, l.guards[0]);
		SceneHost.Frame();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal((7, 200, 1f, 1f), (EnemyCount.ecount, FullGameTimer.mygametimer, UIFuel.amount, Time.timeScale));
	}

	[Fact]
	public void OnlyThePlayerCatchesAGuard()
	{
		SceneHost.Frame();
		var guard = l.guards[2];
		SceneHost.Contact(l.passengers[0], guard);
		// A passenger touching the guard changes nothing. The car touching it adds 3 seconds (200
		// to 203), drops the count to 6, sets check, and removes the guard, so a second contact is
		// refused.
		Assert.Equal((200, 7, 0), (FullGameTimer.mygametimer, EnemyCount.ecount, EnemyCollision.check));
		SceneHost.Contact(l.car, guard);
		Assert.Equal((203, 6, 1), (FullGameTimer.mygametimer, EnemyCount.ecount, EnemyCollision.check));
		Assert.Null(GameObject.Find("Guard3"));
		Assert.False(SceneHost.Contact(l.car, guard));
	}

	[Fact]
	public void BustedScreenFreezesPlayUntilItsButton()
	{
		var b = l.busted;
		var car = new Behaviour[] { l.car.GetComponent<RCCCarControllerV2>(), l.car.GetComponent<Radar>(), b };
		l.car.AddComponent<CarHealth>();
		SceneHost.Frame();
		Assert.False(b.bImage.activeSelf);
		SceneHost.Contact(l.car, l.guards[0]);
		// The tests use two frames because the busted screen shows on a later frame than the
		// catch.
		SceneHost.Frames(2);
		Assert.Equal((true, false, false), (b.bImage.activeSelf, b.fuel.activeSelf, b.sliderrr.activeSelf));
		Assert.All(car, c => Assert.False(c.enabled));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0, EnemyCollision.check);
		b.Bimagebtn();
		Assert.Equal((false, true, true), (b.bImage.activeSelf, b.fuel.activeSelf, b.sliderrr.activeSelf));
		Assert.All(car, c => Assert.True(c.enabled));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SceneryCostsTwoSecondsForEachPlayerContact()
	{
		SceneHost.Frame();
		// A guard touching the wall costs nothing. Each car contact costs 2 seconds, so two
		// contacts take the timer from 200 to 196.
		SceneHost.Contact(l.guards[0], l.scenery);
		Assert.Equal(200, FullGameTimer.mygametimer);
		SceneHost.Contact(l.car, l.scenery);
		SceneHost.Contact(l.car, l.scenery);
		Assert.Equal(196, FullGameTimer.mygametimer);
	}

	[Fact]
	public void PassengersPleadIdleAndCostTimeOncePerApproach()
	{
		SceneHost.Frame();
		foreach (var p in l.passengers)
		{
			var a = p.GetComponent<Animation>();
			// Animation by car position: 8 or 15 behind gives the pleading clip, 25 ahead gives
			// the idle clip.
			CarAt(p, -8);
			SceneHost.Frame();
			Assert.Equal("Please_Hands", a.playing);
			CarAt(p, -15);
			SceneHost.Frame();
			Assert.Equal("Please_Hands", a.playing);
			CarAt(p, 25);
			SceneHost.Frame();
			Assert.Equal("Idle_Combat_Neck", a.playing);
			CarAt(p, 2);
			SceneHost.Frame();
			// Stopping the sound first proves that this contact is the one that starts it.
			l.collisionSound.Stop();
			var time = FullGameTimer.mygametimer;
			SceneHost.Contact(p, l.car);
			Assert.Equal(time - 2, FullGameTimer.mygametimer);
			Assert.Equal("Falling_Back", a.playing);
			Assert.True(l.collisionSound.isPlaying);
			SceneHost.Frame();
			CarAt(p, -15);
			SceneHost.Frame();
			// After a hit the collider stays off with the car 15 behind, and is back on once the
			// car is 7 ahead.
			Assert.False(SceneHost.Contact(p, l.car));
			Assert.Equal(time - 2, FullGameTimer.mygametimer);
			CarAt(p, 7);
			SceneHost.Frame();
			Assert.True(SceneHost.Contact(p, l.car));
		}
	}

	[Fact]
	public void GuardWalksItsLoopAndSprintsWhenTheCarIsNear()
	{
		var g = l.guards[6];
		var e = g.GetComponent<EnemyBehaviour>();
		var a = g.GetComponent<Animation>();
		var start = g.transform.position;
		SceneHost.Frames(60);
		// A walk of 5 units per second covers 5 units in 60 frames, to 2 decimals.
		Assert.Equal(5f, Vector3.Distance(start, g.transform.position), 2);
		Assert.Equal("Move_Walk225", a.playing);
		Assert.False(e.inrange);
		foreach (var (next, reached) in new[] { (2, e.point1), (3, e.point2), (1, e.point3), (2, e.point1) })
		{
			var target = e.movepoint == 1 ? e.point1 : e.movepoint == 2 ? e.point2 : e.point3;
			var facing = g.transform.TransformDirection(new Vector3(0, 0, 1));
			// MoveTowards from the origin by at most 1 gives the unit vector toward the current
			// waypoint. The guard's forward should match it in x and z.
			var way = Vector3.MoveTowards(new Vector3(), new Vector3(target.transform.position.x - g.transform.position.x, 0,
				target.transform.position.z - g.transform.position.z), 1);
			Assert.Equal(way.x, facing.x, 3);
			Assert.Equal(way.z, facing.z, 3);
			for (int i = 0; i < 1000 && e.movepoint != next; i++) SceneHost.Frame();
			Assert.Equal(next, e.movepoint);
			// Reaching a point means being within 6 units of it, plus at most one frame of walking
			// (5/60).
			Assert.True(Vector3.Distance(g.transform.position, reached.transform.position) < 6 + 5f / 60);
		}
		CarAt(g, -15);
		var before = g.transform.position;
		SceneHost.Frame();
		Assert.True(e.inrange);
		Assert.Equal("Move_Sprint450", a.playing);
		// Sprinting covers 7 units per second, so 7/60 in this single frame.
		Assert.Equal(7f / 60, Vector3.Distance(before, g.transform.position), 3);
		Assert.Equal(Vector3.Distance(g.transform.position, l.car.transform.position), e.distance4, 0.2);
		Assert.Equal(1, e.movpt);
	}

	[Fact]
	public void ArmedGuardShootsAfterFourSecondsThenEverySecondWhileInRange()
	{
		var g = l.guards[6];
		int Shots() => SceneHost.Objects.Count(o => o.name == "Bullet(Clone)");
		void Chase(int frames)
		{
			for (int frame = 0; frame < frames; frame++)
			{
				CarAt(g, -15);
				SceneHost.Frame();
			}
		}
		// In range from the first frame, no bullet appears after 240 frames; one appears within
		// the next 2, about four seconds in.
		Chase(240); // the shooter comes first on its guard, so it reads the guard's last frame
		Assert.Equal(0, Shots());
		Chase(2);
		Assert.Equal(1, Shots());
		Assert.Equal(1, SceneHost.Objects.Count(o => o.name == "MuzzleFlash(Clone)"));
		var bullet = SceneHost.Objects.Last(o => o.name == "Bullet(Clone)");
		Assert.Equal(0f, Vector3.Distance(bullet.transform.position, l.shooter.point.transform.position));
		var velocity = bullet.GetComponent<Rigidbody>().velocity;
		var forward = g.transform.TransformDirection(new Vector3(0, 0, 10));
		// At 15 units the bullet speed is 10, so the velocity should be the guard's forward scaled
		// by 10.
		Assert.True(Vector3.Distance(velocity, forward) < 0.5f);
		// The next shot comes about one second later. With the car 100 away no more shots appear
		// over 300 frames.
		Chase(62);
		Assert.Equal(2, Shots());
		CarAt(g, -100);
		SceneHost.Frames(300);
		Assert.Equal(2, Shots());
	}

	[Fact]
	public void DistanceBandsSetTheBulletSpeed()
	{
		// Empties the level built by the constructor so that only this shooter runs. The guard
		// behaviour is disabled so that inrange and distance4 stay as the test sets them.
		SceneHost.Clear();
		var shooter = Scenes.Make<EnemyShoot>("Shooter");
		var guard = shooter.gameObject.AddComponent<EnemyBehaviour>();
		guard.enabled = false;
		guard.inrange = true;
		// The pairs mark band edges: 25 gives 10 but 25.5 gives 25; 40 and 60 give 48; 70 gives
		// 55; 85 and 86 give 75.
		foreach (var (distance, speed) in new[] { (25f, 10f), (25.5f, 25f), (40f, 48f), (60f, 48f), (70f, 55f), (85f, 75f), (86f, 75f) })
		{
			guard.distance4 = distance;
			SceneHost.Frame();
			Assert.Equal(speed, shooter.speed);
		}
		guard.distance4 = 10;
		guard.inrange = false;
		SceneHost.Frame();
		// Out of range, the last speed stays, even at distance 10.
		Assert.Equal(75f, shooter.speed);
	}

	[Fact]
	public void CarHealthDrainsFreezesAndTakesTheLevelsStep()
	{
		SceneHost.Clear();
		var car = Scenes.HealthLevel();
		Time.timeScale = 0;
		// With timeScale 0 two frames leave health at 226 and set time back to 1, so health must
		// be read before the first frame.
		SceneHost.Frames(2);
		Assert.Equal((226f, 1f), (car.health, Time.timeScale));
		foreach (var (level, step) in new[] { (1, 4.9f), (10, 8f), (12, 8f), (13, 0f) })
		{
			Application.LoadLevel(level);
			var before = car.health;
			car.HealthDecrease();
			Assert.Equal(before - step, car.health, 3);
		}
		car.health = 0.5f;
		// Health of 0.5 is low enough that a single frame stops time.
		SceneHost.Frame();
		Assert.Equal(0f, Time.timeScale);
	}
}
