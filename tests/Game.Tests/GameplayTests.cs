using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Level 1's scripts wired as its scene would wire them; prefabs are inactive objects.
public class GameplayTests : SceneTest {
	/// <summary>
	/// The object is deactivated so that its scripts stay asleep and FindGameObjectsWithTag, which
	/// skips inactive objects, lists only the copies the scripts make from it. That is why
	/// Tagged(...).Single() finds just the spawned one.
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged") {
		var g = new GameObject(name);
		g.tag = tag;
		g.SetActive(false);
		return g;
	}

	static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	// Runs frames until the condition holds or the seconds run out.
	static bool Until(Func<bool> done, float seconds) {
		// Time.time has to advance in Host.Frame, or the loop ends only when done() holds. The
		// last done() call reports whether the condition was met before the deadline, so a timeout
		// returns false.
		for (float end = Time.time + seconds; !done() && Time.time < end; ) Host.Frame();
		return done();
	}

	static BarGraph Bar(GameObject g) {
		var b = g.AddComponent<BarGraph>();
		b.barTexture = b.barSurround = new Texture2D(512, 32);
		return b;
	}

	// The score object with its bar and menus, the gun it speeds up and the rage sound.
	static ScoreController Score() {
		var g = new GameObject("Score");
		g.tag = "ScoreController";
		Bar(g);
		var s = g.AddComponent<ScoreController>();
		g.AddComponent<InGameMenus>();
		s.gun = Make<FireControl>().transform;
		s.powerUpSoundObject = Make<AudioSource>().transform;
		return s;
	}

	// The main camera carries the player's health.
	static PlayerHealth Player() {
		// The health script sits on the object tagged MainCamera, with a Camera beside it so that
		// Camera.main finds it there. The Player-tagged object is a separate empty GameObject at
		// the origin, which LevelBomberDropsOneBombOverPlayer moves.
		var h = Make<PlayerHealth>("MainCamera");
		h.gameObject.AddComponent<Camera>();
		h.graph = Bar(h.gameObject);
		new GameObject("Player").tag = "Player";
		return h;
	}

	// An enemy plane woken once its waypoint box (all 80+ from the camera) is set.
	static plane Plane(float diveTimer, bool artful = false, int points = 8) {
		var g = Prefab("Plane", "enemy");
		g.transform.position = new Vector3(120, 50, 115);
		var p = g.AddComponent<plane>();
		p.pilot = g.AddComponent<PilotScript>();
		p.firecontrol = g.AddComponent<MGFireControl>();
		p.firecontrol.damage = 5;
		g.AddComponent<PlaneCollision>();
		// The box spans x -100..100, y 40..60 and z 80..150, while the plane starts at (120, 50,
		// 115), outside the box in x.
		p.minX = -100; p.maxX = 100; p.minY = 40; p.maxY = 60; p.minZ = 80; p.maxZ = 150;
		p.DiveTimer = diveTimer;
		p.artful = artful;
		// PathPoints sets how many waypoints the plane uses.
		// ArtfulPlaneUnderFireSkipsWaypointAndWraps passes 2, so its second skip wraps back to
		// waypoint 0.
		p.PathPoints = points;
		g.SetActive(true);
		return p;
	}

	[Fact]
	public void HeldMouseFiresWeaponsInTurnWithUpgradesAndReleasePlaysSound() {
		PlayerPrefs.SetInt("UpgradeROF", 3);
		PlayerPrefs.SetInt("UpgradePower", 2);
		PlayerPrefs.SetInt("UpgradeVelocity", 1);
		// Each frame lasts 0.01 s, so the Fire Rate 3 gap of 0.07 s leaves seven frames without a
		// shell, and the first shell appears on the eighth.
		Host.DeltaTime = 0.01f;
		var shell = Prefab("Shell", "shell");
		shell.AddComponent<Shell>().speed = 100;
		shell.AddComponent<shellCollision>().damage = 30;
		var flash = Prefab("Flash", "flash");
		var turret = new GameObject("Turret");
		turret.transform.rotation = Quaternion.Euler(0, 90, 0);
		var guns = new Transform[2];
		for (int i = 0; i < 2; i++) {
			var gun = Make<Shooter>();
			gun.bulletPrefab = shell.transform;
			gun.muzzleflashPrefab = flash.transform;
			gun.transform.parent = turret.transform;
			gun.transform.localPosition = new Vector3(0, i, 0);
			gun.transform.localRotation = Quaternion.identity;
			guns[i] = gun.transform;
		}
		var fire = Make<FireControl>();
		fire.weaponlist = guns;
		var sound = fire.gameObject.AddComponent<AudioSource>();
		Host.MouseHeld = true;
		Host.Frame(7);
		Assert.Empty(Tagged("shell"));
		// Fire Rate 3: 0.07 s apart; the first weapon fires, kicks back 0.2 and eases forward
		Host.Frame();
		var first = Tagged("shell").Single();
		// Power 2 raises the prefab's 30 damage to 42 (30 × 1.4), and Velocity 1 raises its speed
		// of 100 to 120 (100 × 1.2).
		Assert.Equal(42, first.GetComponent<shellCollision>().damage);
		Assert.Equal(120, first.GetComponent<Shell>().speed);
		Assert.Single(Tagged("flash"));
		Assert.Equal(-0.2f, guns[0].localPosition.z, 3);
		Host.Frame(2);
		// Two 0.01 s frames ease the gun from -0.2 to -0.16.
		Assert.Equal(-0.16f, guns[0].localPosition.z, 3);
		// The turret's 90° yaw points each gun along +x, so two frames at speed 120 carry the
		// shell 120 × 0.02 = 2.4 units.
		Assert.Equal(new Vector3(2.4f, 0, 0), first.transform.position);
		// then the second weapon, as the first is back in place
		Host.Frame(5);
		Assert.Equal(0f, guns[0].localPosition.z);
		Assert.Equal(2, Tagged("flash").Length);
		// The second shell leaves the gun at local height 1, so its y is 1.
		Assert.Equal(1f, Tagged("shell").Last().transform.position.y, 3);
		Host.MouseHeld = false;
		// With the mouse released no further shells appear, and the AudioSource has been played
		// exactly once.
		Host.Frame(10);
		Assert.Equal(1, sound.playCount);
		Assert.Equal(2, Tagged("shell").Length);
	}

	[Fact]
	public void ShellHitExplodesDamagesAreaAndDownedPlaneScoresOnce() {
		var score = Score();
		Host.Frame();
		var shell = Make<shellCollision>();
		shell.explosion = Prefab("Boom", "boom").transform;
		PlaneCollision Enemy(float x) {
			var e = Make<PlaneCollision>("enemy");
			e.transform.position = new Vector3(x, 0, 0);
			e.health = 10;
			return e;
		}
		PlaneCollision hit = Enemy(1), near = Enemy(4), far = Enemy(6);
		// The enemies at x 4 and x 6 are 3 and 5 units from the one hit at x 1. The nearer loses 5
		// of its 10 health, the farther loses none, and downing the hit plane adds 100 to the
		// score.
		shell.SendMessage("OnTriggerEnter", hit.gameObject.AddComponent<Collider>());
		Assert.Single(Tagged("boom"));
		Assert.Equal(100, score.playerScore);
		Assert.Equal(5, near.health);
		Assert.Equal(10, far.health);
		// The downed plane and the spent shell read as false only after this frame, while the
		// damaged near enemy survives.
		Host.Frame();
		Assert.False(hit);
		Assert.False(shell);
		Assert.True(near);

		// a power-up takes the shell; anything else lets it fly on
		int before = score.playerScore;
		var other = Make<shellCollision>();
		// The score is only bounded from below: hitting the 10-health box pays at least its
		// powerUpValue of 50.
		other.SendMessage("OnTriggerEnter", Make<Collider>());
		var box = Make<PowerUp>();
		box.health = 10;
		box.powerUpValue = 50;
		other.SendMessage("OnTriggerEnter", box.gameObject.AddComponent<Collider>());
		Host.Frame();
		Assert.False(box);
		Assert.False(other);
		Assert.True(score.playerScore >= before + 50);
	}

	[Fact]
	public void ScoreFillsGaugeAndRageRunsForUpgradedTime() {
		PlayerPrefs.SetInt("UpgradeCooling", 2);
		var score = Score();
		Host.Frame();
		score.addScore(1000);
		Assert.Equal(1000, score.playerScore);
		// 1000 points fill the gauge to 0.6 and are saved under playerScore.
		Assert.Equal(0.6f, score.scoreGauge, 4);
		Assert.Equal(1000, PlayerPrefs.GetInt("playerScore"));
		score.addScore(1000);
		// The second 1000 adds 1600, bringing the score to 2600, and sets the gauge to 2. The
		// gun's interval drops from 0.15 to 0.042, and the rage sound plays once.
		Assert.Equal(2600, score.playerScore);
		Assert.Equal(2600, PlayerPrefs.GetInt("playerScore"));
		var gun = score.gun.GetComponent<FireControl>();
		Assert.Equal(0.042f, gun.interval);
		Assert.Equal(1, score.powerUpSoundObject.GetComponent<AudioSource>().playCount);
		Assert.Equal(2f, score.scoreGauge);
		// 10 + 2 x 2 seconds
		Host.Seconds(13.8f);
		Assert.Equal(2f, score.scoreGauge);
		Host.Seconds(0.4f);
		Assert.Equal(0.15f, gun.interval);
		Assert.Equal(0f, score.scoreGauge);
	}

	[Fact]
	public void HitsScaleByDifficultyAndDeathBanksScoreOnce() {
		PlayerPrefs.SetInt("Difficulty", 2);
		PlayerPrefs.SetInt("Money", 500);
		var score = Score();
		var player = Player();
		Host.Frame();
		player.Hit(15);
		// At Difficulty 2 the hit of 15 costs 30, leaving 70 of 100.
		Assert.Equal(70, player.health);
		score.addScore(1234);
		// The hit of 40 kills the player. Within three frames the 1234 score is added to the 500
		// Money (1734), and level 0 is loaded exactly once.
		player.Hit(40);
		Host.Frame(3);
		Assert.Equal(1734, PlayerPrefs.GetInt("Money"));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Single(Host.Log, "LoadLevel 0");
	}

	[Fact]
	public void PowerUpsSpawnAndGivePointsOrHealUpToMaxHealth() {
		var score = Score();
		var player = Player();
		var spawner = Make<PowerUpSpawnController>();
		spawner.PowerUps = new[] { Prefab("Box", "powerup").AddComponent<PowerUp>().transform };
		spawner.delay = 1;
		// With delay 1 nothing spawns within 0.9 s, and by 1.1 s exactly one power-up copy exists.
		Host.Seconds(0.9f);
		Assert.Empty(Tagged("powerup"));
		Host.Seconds(0.2f);
		var points = Tagged("powerup").Single().GetComponent<PowerUp>();
		points.powerUpValue = 50;
		// 60 damage leaves the points box standing; 40 more destroys it and pays its 50.
		points.takeHit(60);
		Host.Frame();
		Assert.True(points);
		points.takeHit(40);
		Host.Frame();
		Assert.False(points);
		Assert.Equal(50, score.playerScore);

		player.health = 60;
		// one armour upgrade raises the cap to 120
		foreach (var (armour, expected) in new[] { (1f, 85), (1f, 100), (1.2f, 120) }) {
			player.armorUpgrade = armour;
			var heal = Make<PowerUp>();
			heal.powerupType = PowerUp.type.Health;
			heal.powerUpValue = 25;
			heal.takeHit(100);
			Host.Frame();
			Assert.False(heal);
			Assert.Equal(expected, player.health);
		}
	}

	[Fact]
	public void EnemyFliesWaypointsDivesFiresAndPullsUp() {
		var player = Player();
		var p = Plane(20);
		Host.Frame();
		// After the first frame the pilot heads for waypoint 0, and later for waypoint 1.
		Assert.Equal(p.path_Points[0], p.pilot.target);
		Assert.True(Until(() => p.pilot.target == p.path_Points[1], 19));
		// DiveTimer 20 starts the dive within 21 s. The next frame retargets the pilot to the
		// origin, where the player camera sits.
		Assert.True(Until(() => p.diveBomb, 21));
		Host.Frame();
		Assert.Equal(Vector3.zero, p.pilot.target);
		Assert.True(Until(() => p.firecontrol.firing, 20));
		// Firing begins below height 15. The plane pulls up only after dropping below 5, and then
		// it stops firing; by that time the machine gun, at damage 5, has cost the player health.
		Assert.True(p.transform.position.y < 15);
		Assert.True(Until(() => !p.diveBomb, 20));
		Assert.True(p.transform.position.y < 5);
		Assert.False(p.firecontrol.firing);
		Assert.True(player.health < 100);
	}

	[Fact]
	public void LevelBomberDropsOneBombOverPlayer() {
		Player();
		// a player above the ground
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(0, 10, 0);
		var p = Plane(1);
		p.levelBomber = true;
		p.bomb = Prefab("Bomb", "bomb").transform;
		// A level bomber with DiveTimer 1 drops its bomb within 30 s without diving. The bomb
		// appears within 5 units, measured horizontally, of the player at (0, 10, 0), and above
		// height 30.
		Assert.True(Until(() => Tagged("bomb").Length > 0, 30));
		var at = Tagged("bomb").Single().transform.position;
		Assert.True(Vector3.Distance(new Vector3(at.x, 0, at.z), Vector3.zero) < 5);
		Assert.True(at.y > 30);
		Assert.False(p.diveBomb);
	}

	[Fact]
	public void ArtfulPlaneUnderFireSkipsWaypointAndWraps() {
		Player();
		var p = Plane(100, true, 2);
		Host.Frame();
		var hull = p.GetComponent<PlaneCollision>();
		// Each hit under fire moves the artful plane's target on by one waypoint. With two
		// waypoints the second hit wraps to waypoint 0, and the two 1-point hits leave health at
		// 28.
		hull.hit(1);
		Host.Frame();
		Assert.Equal(p.path_Points[1], p.pilot.target);
		hull.hit(1);
		Host.Frame();
		Assert.Equal(p.path_Points[0], p.pilot.target);
		Assert.Equal(28, hull.health);
	}

	[Fact]
	public void BomberPicksFarWaypointsAndArtfulOneSkipsAndWraps() {
		Make<Camera>("MainCamera").transform.position = new Vector3(10, 0, 0);
		var g = Prefab("Bomber");
		var b = g.AddComponent<BomberScript>();
		b.minX = b.minZ = -60; b.maxX = b.maxZ = 60; b.maxY = 10;
		b.PathPoints = 3;
		g.SetActive(true);
		// Every waypoint is at least 50 units from the camera at (10, 0, 0), inside a box of ±60
		// on x and z.
		Assert.All(b.path_Points, w => Assert.True(Vector3.Distance(w, new Vector3(10, 0, 0)) >= 50));
		// pos is private, so reflection reads it. A plain bomber stays on index 0 when fired on,
		// while an artful one steps to 1, then 2, then wraps to 0 with three waypoints.
		FieldInfo pos = typeof(BomberScript).GetField("pos", BindingFlags.NonPublic | BindingFlags.Instance);
		b.UnderFire();
		Assert.Equal(0, pos.GetValue(b));
		b.artful = true;
		foreach (int expected in new[] { 1, 2, 0 }) {
			b.UnderFire();
			Assert.Equal(expected, pos.GetValue(b));
		}
	}

	[Fact]
	public void PlaneGenMakesOnePlanePerWaitOnThePathUpToFive() {
		var prefab = Prefab("Plane", "enemy");
		prefab.AddComponent<PathFollow>();
		var path = Make<MegaShape>();
		var g = Prefab("Gen");
		var gen = g.AddComponent<PlaneGenV2>();
		gen.plane = prefab;
		gen.path = path;
		gen.waitTime = 1;
		g.SetActive(true);
		// With waitTime 1 the first plane appears between 0.9 s and 1.1 s. Ten more seconds stop
		// at five planes, each listed in planes and sent along the given path.
		Host.Seconds(0.9f);
		Assert.Empty(Tagged("enemy"));
		Host.Seconds(0.2f);
		Assert.Single(Tagged("enemy"));
		Host.Seconds(10);
		Assert.Equal(5, Tagged("enemy").Length);
		Assert.Equal(5, gen.planes.Count);
		Assert.All(gen.planes.Cast<GameObject>(), t => Assert.Same(path, t.GetComponent<PathFollow>().target));
	}
}
