/*
 * Xunit tests that drive the game's scripts through the stub engine, either in the scene
 * Program.Build makes or with objects put together by hand, and assert on positions, counts of
 * tagged objects, texts and saved prefs. The engine's scene, clock and input are static, so the
 * constructor resets them before each test and the assembly attribute keeps tests from running in
 * parallel. Time passes only in whole frames of 0.02 s, so 50 frames are one second at timeScale
 * 1, and most expected numbers below are frame counts read that way.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine; the runner plays in the example's scene.
public class GameTests
{
	/// <summary>
	/// The reset also restarts time at 0 with timeScale 1, so nothing from an earlier test runs or
	/// counts here.
	/// </summary>
	public GameTests() { Engine.Reset(); }

	/// <summary>
	/// Returns a runner already in play: the full scene without its spawner so no enemy or box
	/// appears, one frame for Start, then Play and 60 frames (1.2 s), by which the first test
	/// expects the title gone.
	/// </summary>
	static PlayerController Run()
	{
		Program.Build(false);
		// The destroy is queued for time 0 and carried out at the end of the next Step.
		Object.Destroy(Program.spawner);
		Engine.Step();
		Program.camera.GetComponent<GameController>().MenuBotoes.GetComponent<MenuButtons>().Play();
		Engine.Step(60);
		return Program.runner.GetComponent<PlayerController>();
	}

	/// <summary>
	/// The button is down only on the first of the frames, since the stub clears presses at the end
	/// of each frame, but it stays held through all of them.
	/// </summary>
	static void Press(string button, int frames = 1)
	{
		CrossPlatformInputManager.SetButtonDown(button);
		Engine.Step(frames);
		CrossPlatformInputManager.SetButtonUp(button);
	}

	/// <summary>
	/// Each key press lasts one frame, so the presses reach the scripts as separate key-downs.
	/// </summary>
	static void Key(KeyCode key, int times = 1)
	{
		for (int i = 0; i < times; i++)
		{
			Input.PressKey(key);
			Engine.Step();
		}
	}

	/// <summary>
	/// The new object is named after the script type. With body it also gets a unit, solid Collider
	/// but no Rigidbody, and the script is added last so its Awake already sees the collider.
	/// </summary>
	static T Add<T>(string tag = "Untagged", int layer = 0, bool body = false) where T : Component, new()
	{
		var g = new GameObject(typeof(T).Name) { tag = tag, layer = layer };
		if (body) g.AddComponent<Collider>();
		return g.AddComponent<T>();
	}

	/// <summary>
	/// Prefab templates are outside Engine.all and never count.
	/// </summary>
	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	[Fact]
	public void PlayLeavesTheTitleAndStartsTheRun()
	{
		Program.Build(false);
		Engine.Step();
		var anim = Program.runner.GetComponent<Animation>();
		Assert.True(Program.title.active && !Program.spawner.active && !Program.score.gameObject.active);
		Assert.True(anim.IsPlaying("inicialAnim1") && anim["inicialAnim1"].speed == 0.3f);
		var gc = Program.camera.GetComponent<GameController>();
		gc.MenuBotoes.GetComponent<MenuButtons>().Play();
		Engine.Step(45);
		Assert.True(Program.title.active && gc.controles.active && gc.PauseMenu.active && Program.score.gameObject.active && !gc.MenuBotoes.active);
		Engine.Step(15);
		Assert.True(!Program.title.active && Program.spawner.active);
		// (0, 5, -8) and the origin are the loc2 points Build gave movecamera and movePlayer.
		Assert.True(Program.camera.transform.position == new Vector3(0, 5, -8) && Program.runner.transform.position == Vector3.zero);
		Assert.False(Program.runner.GetComponent<movePlayer>().enabled);
		Assert.True(gc.rua.GetComponent<groundmoves>().mat.mainTextureOffset.y < 0);
	}

	[Fact]
	public void AReplayedLevelStartsTheRunItself()
	{
		Program.Build(true);
		Engine.Step(60);
		Assert.True(Program.spawner.active && !Program.title.active);
	}

	[Fact]
	public void GroundScrollsAtLeastAtItsLeastSpeedAndWraps()
	{
		var ground = Add<groundmoves>();
		ground.mat = new Material { mainTextureOffset = new Vector2(0, -0.9995f) };
		Engine.Step();
		// Nothing sets speed, and the offset starts just above -1. One frame later the offset is
		// expected at exactly 1.
		Assert.Equal(0.06f, ground.speed);
		Assert.Equal(1, ground.mat.mainTextureOffset.y);
	}

	[Fact]
	public void TheRunnerSteersWhileAButtonIsHeld()
	{
		var runner = Run().transform;
		// 25 frames of Right are half a second, and two more let the motion settle. The runner
		// should then rest between x 1.6 and 1.8 for 10 idle frames, and 50 frames of Left should
		// bring it past 0.
		Press("Right", 25);
		Engine.Step(2);
		var x = runner.position.x;
		Assert.InRange(x, 1.6f, 1.8f);
		Engine.Step(10);
		Assert.Equal(x, runner.position.x);
		Press("Left", 50);
		Assert.True(runner.position.x < 0);
	}

	[Fact]
	public void HoldingJumpShootsAtTheWeaponsPace()
	{
		var pc = Run();
		Press("Jump");
		Assert.True(pc.Target[0].Find("Muzzle") && GameObject.Find("Capsule").GetComponent<Rigidbody>().velocity != Vector3.zero);
		Press("Jump", 13);
		var bullet = Assert.Single(GameObject.FindGameObjectsWithTag("Bullet"));
		// 30 along z is the speed Build gave the pistol's shot in Bullet(1, 30, 1).
		Assert.True(bullet.GetComponent<Rigidbody>().velocity == new Vector3(0, 0, 30));
		Press("Jump", 5);
		// Fourteen frames of holding (0.28 s) give one shot and nineteen (0.38 s) give two. These
		// counts lie on either side of weapon 0's 0.3 s in WeaponShotTime.
		Assert.Equal(2, Count("Bullet"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void BulletsHurtWhatTheyHitByItsTag(bool enemyBullet)
	{
		// Targets stand 10 apart in x, each with a shot 0.5 ahead in z. Unit boxes overlap when
		// twice the gap is at most the sum of their sizes, here 1 against 2.
		var effect = Engine.Prefab(new GameObject("Effect") { tag = "Effect" });
		var hit = new Component[] { Add<ObjectsLife>("Objetos", 0, true), Add<WeaponBox>("WeaponBox", 0, true), Add<PlayerController>("Player", 0, true), Add<EnemyController>("Enemy", 0, true), Add<Rigidbody>("Bullet", 0, true) };
		for (int i = 0; i < hit.Length; i++)
		{
			hit[i].transform.position = new Vector3(i * 10, 0, 0);
			// Disabled targets never Start or Update, but they still get OnCollisionEnter, because
			// the stub sends it to every behaviour on the object.
			if (hit[i] is Behaviour b) b.enabled = false;
			var shot = new GameObject("Shot");
			shot.transform.position = new Vector3(i * 10, 0, 0.5f);
			shot.AddComponent<Collider>();
			if (enemyBullet) (shot.AddComponent<BulletHitEnemy>().Dano, shot.GetComponent<BulletHitEnemy>().effect) = (2, effect);
			else (shot.AddComponent<BulletHit>().Dano, shot.GetComponent<BulletHit>().effect) = (2, effect);
		}
		Engine.Step();
		Assert.Null(GameObject.Find("Shot"));
		// The four scripted targets share only a field named life, so it is read through dynamic,
		// and each is expected at -2 after one hit of Dano 2.
		for (int i = 0; i < 4; i++) Assert.Equal(-2, (int)((dynamic)hit[i]).life);
		// The stub places the contact at the midpoint, so target 3 at (30, 0, 0) hit from (30, 0,
		// 0.5) gives (30, 0, 0.25).
		Assert.Contains(GameObject.FindGameObjectsWithTag("Effect"), e => e.transform.position == new Vector3(30, 0, 0.25f));
		Assert.Equal(5, Count("Effect"));
	}

	[Fact]
	public void ShotsVanishAfterASecondWhenUnsetOrOnAHit()
	{
		var shots = new Component[] { Add<Destroy>(), Add<BulletForce>(), Add<Projectil>() };
		shots[1].gameObject.AddComponent<Rigidbody>();
		// All three stand at 49 frames (0.98 s) and are gone at 52 (1.04 s), although none was
		// given a time.
		Engine.Step(49);
		Assert.All(shots, s => Assert.True(s.gameObject));
		Engine.Step(3);
		Assert.All(shots, s => Assert.False(s.gameObject));
		var rocket = Add<Projectil>("Untagged", 0, true);
		rocket.CollisionEffect = Engine.Prefab(new GameObject("Boom") { tag = "Effect" });
		// A solid body at the same origin touches the rocket on the next physics step.
		Add<Rigidbody>("Untagged", 0, true);
		Engine.Step();
		Assert.False(rocket.gameObject);
		Assert.Equal(1, Count("Effect"));
	}

	[Fact]
	public void ChangeWeaponCyclesTheFiveWeaponsWithTheirClips()
	{
		var pc = Run();
		var anim = pc.GetComponent<Animation>();
		var clips = new[] { "OnePShotAnim_001", "SniperShotAnim_001", "MiniGunShotAnim_001", "BazookaShotAnim_001", "TwoPShotAnim_001" };
		// Each change is held two frames. The index should run 1, 2, 3, 4 and wrap to 0, with the
		// model named as Build named it and that weapon's clip at speed 3.
		for (int i = 1; i <= 5; i++)
		{
			Press("ChangeWeapon", 2);
			Assert.Equal(i % 5, pc.ArmaEmUso);
			Assert.Equal("Weapon" + i % 5, pc.armaEquipada.name);
			Assert.True(anim.IsPlaying(clips[i % 5]) && anim[clips[i % 5]].speed == 3);
		}
	}

	static GameObject Item(int weapon, float time)
	{
		var item = new GameObject("Item" + weapon) { tag = "WeaponIten" };
		item.AddComponent<Collider>().isTrigger = true;
		(item.AddComponent<WeaponIten>().weaponNumber, item.GetComponent<WeaponIten>().weapontimer) = (weapon, time);
		return Engine.Prefab(item);
	}

	[Fact]
	public void ABrokenBoxDropsAWeaponThatRunsOut()
	{
		var pc = Run();
		var box = Add<WeaponBox>();
		(box.life, box.weaponsquant, box.Weapon) = (0, 1, new[] { Item(2, 1), Item(3, 1) });
		box.transform.position = pc.transform.position;
		Engine.Step(2);
		Assert.False(box.gameObject);
		Assert.Equal(2, pc.ArmaEmUso);
		Assert.True(Program.weaponTimer.enabled && Program.weaponTimer.text == "1");
		Engine.Step(55);
		Assert.Equal(0, pc.ArmaEmUso);
		Assert.False(Program.weaponTimer.enabled);
	}

	[Fact]
	public void PickingUpWeaponZeroStartsNoTimer()
	{
		var pc = Run();
		Press("ChangeWeapon");
		// The press first moves the runner to weapon 1. The copy lands on the runner, so the boxes
		// overlap on the next physics step.
		Object.Instantiate(Item(0, 5), pc.transform.position, Quaternion.identity);
		Engine.Step(2);
		Assert.Equal(0, pc.ArmaEmUso);
		Assert.False(pc.weaponactive || Program.weaponTimer.enabled);
	}

	static Score NewScore(float speed)
	{
		var score = Add<Score>();
		// The score object is named the way Build names its score object. Its two Texts are set
		// directly because GetComponent<Text> would return only the first.
		score.gameObject.name = "ScoreText";
		(score.metrosSpeed, score.TextObj, score.TextObjM) = (speed, score.gameObject.AddComponent<Text>(), score.gameObject.AddComponent<Text>());
		return score;
	}

	[Fact]
	public void SpawnedEnemiesAdvanceFireAndScoreWhenKilled()
	{
		var score = NewScore(0);
		var enemy = new GameObject("Enemy") { tag = "Enemy" };
		enemy.AddComponent<Animation>();
		enemy.AddComponent<Moveojs>().speed = -1;
		var ec = enemy.AddComponent<EnemyController>();
		(ec.life, ec.tempoDispararMin, ec.tempoDispararMax, ec.mov) = (1, 0.2f, 0.2f, new Vector3(0, 0, -1));
		(ec.animate, ec.bullet, ec.target) = (new AnimationClip { name = "Run" }, Engine.Prefab(new GameObject("Shot") { tag = "Bullet" }), new GameObject("Target").transform);
		// The target is parented before Engine.Prefab, which also removes children from the scene.
		// Instantiate then points each copy's target field at its own copied child.
		ec.target.parent = enemy.transform;
		var spawner = Add<RandomSpawner>();
		spawner.transform.position = new Vector3(0, 0, 20);
		(spawner.obj, spawner.min, spawner.max) = (new[] { Engine.Prefab(enemy) }, 0.5f, 0.5f);
		Engine.Step(30);
		var first = GameObject.FindGameObjectWithTag("Enemy");
		Assert.Equal(2, Count("Enemy"));
		Assert.InRange(first.transform.position.z, 18.8f, 18.9f);
		Assert.Equal(2, Count("Bullet"));
		Assert.True(first.GetComponent<Animation>().IsPlaying("Run") && first.GetComponent<Animation>()["Run"].speed == 3);
		first.GetComponent<EnemyController>().life = 0;
		Engine.Step();
		Assert.False(first);
		Assert.Equal(1, score.score);
	}

	[Fact]
	public void LostLivesHideTheirHeartsAndTheLastEndsTheRunner()
	{
		var pc = Run();
		Assert.Equal(3, Program.hearts.Count(h => h.active));
		// Life 2 should hide the third heart. Life -1 should hide all three and destroy the
		// runner.
		pc.life = 2;
		Engine.Step();
		Assert.False(Program.hearts[2].active);
		Assert.Equal(2, Program.hearts.Count(h => h.active));
		pc.life = -1;
		Engine.Step();
		Assert.Equal(0, Program.hearts.Count(h => h.active));
		Assert.False(Program.runner);
	}

	[Fact]
	public void TheRunnerIgnoresEnemyShotsForItsFirstFiveSeconds()
	{
		var pc = Run();
		// Play came 60 frames earlier, so after 2 frames the run is 1.24 s old and life stays 3.
		// After 200 more frames the run is 5.24 s old and one life is gone.
		var shot = new GameObject("Shot") { layer = 10 };
		shot.transform.position = pc.transform.position;
		shot.AddComponent<Collider>();
		shot.AddComponent<BulletHitEnemy>().Dano = 1;
		Engine.Step(2);
		Assert.Equal(3, pc.life);
		Engine.Step(200);
		Assert.Equal(2, pc.life);
	}

	[Fact]
	public void IgnoreTurnsOffItsLayerPairs()
	{
		Add<Ignore>();
		// Ignore's Start runs in this frame, before any pair is placed.
		Engine.Step();
		// Each pair holds enemy and shot layers, and the pairs stand 10 apart in x. Only (8, 9)
		// should land, giving life -1, while the ignored pairs stay at 0.
		var pairs = new[] { (8, 8), (9, 10), (10, 10), (8, 9) };
		var enemies = pairs.Select((p, i) =>
		{
			var enemy = Add<EnemyController>("Enemy", p.Item1, true);
			var shot = Add<BulletHit>("Untagged", p.Item2, true);
			(enemy.enabled, shot.Dano) = (false, 1);
			enemy.transform.position = shot.transform.position = new Vector3(i * 10, 0, 0);
			return enemy;
		}).ToList();
		Engine.Step();
		Assert.Equal(new[] { 0, 0, 0, -1 }, enemies.Select(e => e.life));
	}

	[Fact]
	public void ScoreCountsMetresAndKillsAndSavesTheBest()
	{
		var score = NewScore(50);
		// 50 frames at metrosSpeed 50 are one second. A frame after two kills the texts should
		// read 51m and 2, and a Scoreresult made later should show the saved best of 2 and 50m.
		Engine.Step(50);
		score.AddScore();
		score.AddScore();
		Engine.Step();
		Assert.Equal("51m", score.TextObjM.text);
		Assert.Equal("2", score.TextObj.text);
		var result = Add<Scoreresult>();
		(result.TextObj, result.TextObjM) = (result.gameObject.AddComponent<Text>(), result.gameObject.AddComponent<Text>());
		Engine.Step();
		Assert.Equal("2", result.TextObj.text);
		Assert.Equal("50m", result.TextObjM.text);
	}

	[Fact]
	public void ScoreKeepsABetterSavedBestAndCapsAt9999()
	{
		// A saved best of 10 kills and 100 m beats a run of 5, so both prefs should stay. Then
		// 20000 of each should display as 9999 and 9999m.
		PlayerPrefs.SetInt("HighScore", 10);
		PlayerPrefs.SetFloat("HighMetros", 100);
		var score = NewScore(0);
		score.score = 5;
		Engine.Step();
		Assert.Equal(10, PlayerPrefs.GetInt("HighScore"));
		Assert.Equal(100, PlayerPrefs.GetFloat("HighMetros"));
		(score.score, score.metros) = (20000, 20000);
		Engine.Step(2);
		Assert.Equal("9999", score.TextObj.text);
		Assert.Equal("9999m", score.TextObjM.text);
	}

	[Fact]
	public void LosingTheRunnerStopsTimeAndTheMenuLoadsALevel()
	{
		Object.Destroy(Run().gameObject);
		// Within two frames time should stop and the menu show. menu(0) sets level 0 at once,
		// while refresh(4) should give level 4 after a frame, by which the old camera is gone.
		Engine.Step(2);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Program.gameOverMenu.active);
		var menu = Program.gameOverMenu.GetComponent<GameOverMenu>();
		menu.menu(0);
		Assert.Equal("0", Application.level);
		menu.refresh(4);
		Engine.Step();
		Assert.Equal("4", Application.level);
		Assert.False(Program.camera);
	}

	[Fact]
	public void PauseStopsTimeAndShowsItsMenuUntilResumed()
	{
		Run();
		var pause = Program.camera.GetComponent<GameController>().PauseMenu.GetComponent<PauseControl>();
		// The first call stops time and freezes metres over 10 frames, and the second resumes.
		// back also resumes, and Menu(0) loads level 0 with time restored to 1.
		pause.Pause();
		Engine.Step();
		var metres = Program.score.metros;
		Engine.Step(10);
		Assert.True(Time.timeScale == 0 && Program.pauseMenu.active && Program.score.metros == metres);
		pause.Pause();
		Engine.Step();
		Assert.True(Time.timeScale == 1 && !Program.pauseMenu.active);
		pause.Pause();
		Engine.Step();
		pause.back();
		Engine.Step();
		Assert.True(Time.timeScale == 1 && !Program.pauseMenu.active);
		pause.Pause();
		Engine.Step();
		pause.Menu(0);
		Assert.True(Time.timeScale == 1 && Application.level == "0");
		Add<Social>();
		// Broadcast reaches every live behaviour whether or not it has started, so the Social just
		// added receives the message without a frame passing.
		Engine.Broadcast("OnApplicationPause", true);
		Assert.Equal(0, Time.timeScale);
		Engine.Broadcast("OnApplicationPause", false);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SocialOpensTheStudioPagesQuitsAndKeepsTheScreenOn()
	{
		var output = new StringWriter();
		// Console output is captured because the stub's OpenURL prints each address.
		System.Console.SetOut(output);
		var social = Add<Social>();
		social.youT();
		social.Face();
		social.Twit();
		social.PlayS();
		social.Quit();
		Assert.Equal(-1, Screen.sleepTimeout);
		Assert.True(Application.quit);
		foreach (var site in new[] { "youtube.com", "facebook.com", "twitter.com", "play.google.com" }) Assert.Contains(site, output.ToString());
	}

	[Fact]
	public void BurstsFireTheirShotsOneByOne()
	{
		var shot = Engine.Prefab(new GameObject("Shot") { tag = "Bullet" });
		// The targets are three aim points at x 0, 1 and 2. The minigun fires 3 shots and the
		// pistols 2, both 0.1 s apart.
		var targets = Enumerable.Range(0, 3).Select(i => new GameObject("Target") { transform = { position = new Vector3(i, 0, 0) } }.transform).ToArray();
		var minigun = Add<MinigunShoot>();
		(minigun.targets, minigun.shots, minigun.timeshoots, minigun.bullet, minigun.audios) = (targets, 3, 0.1f, shot, minigun.gameObject.AddComponent<AudioSource>());
		var pistols = Add<TwoPistolShoot1>();
		(pistols.targets, pistols.shots, pistols.timeshoots, pistols.bullet) = (targets, 2, 0.1f, shot);
		Engine.Step();
		Assert.True(minigun.audios.isPlaying);
		Engine.Step(3);
		Assert.Equal(2, Count("Bullet"));
		Engine.Step(20);
		Assert.Equal(5, Count("Bullet"));
		// After 24 frames all five shots exist. One shot from each script should sit at the middle
		// point, x 1.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Bullet").Count(b => b.transform.position == new Vector3(1, 0, 0)));
	}

	[Fact]
	public void AnExplosionShakesTheCameraThenItStandsStill()
	{
		var shake = Add<CameraShake>("MainCamera");
		(shake.shakeTime, shake.shakeDist) = (0.2f, 0.5f);
		// The shake lasts 0.2 s with a reach of 0.5. After 14 frames (0.28 s) the camera should be
		// back where it started.
		shake.transform.position = new Vector3(1, 2, 3);
		Add<explosionshake>();
		Engine.Step(2);
		var moved = (shake.transform.position - new Vector3(1, 2, 3)).magnitude;
		Assert.True(moved > 0 && moved <= 0.5f);
		Engine.Step(12);
		Assert.True(shake.transform.position == new Vector3(1, 2, 3));
	}

	[Fact]
	public void LoadersRemoveTheirAdAndLoadTheirLevel()
	{
		Add<LoadScene>().levelnumber = 2;
		// 45 frames (0.9 s) are too early for LoadScene's level, and 55 frames (1.1 s) are late
		// enough.
		Engine.Step(45);
		Assert.Null(Application.level);
		Engine.Step(10);
		Assert.Equal("2", Application.level);
		// Each loader is paired with the name of the ad object it should remove and the level it
		// should load within 55 frames.
		foreach (var (name, loader, level) in new (string, System.Action, string)[] { ("GoogleMobileAdsPuglin", () => Add<loadtogame>(), "3"), ("Intersti", () => Add<LoadTowaveScene>(), "b 2") })
		{
			var ad = Add<DontDestroy>().gameObject;
			ad.name = name;
			loader();
			Engine.Step(55);
			Assert.Equal(level, Application.level);
			Assert.False(ad);
		}
	}

	[Fact]
	public void KeptObjectsOutliveALoadAndTheRestIsCleanedUp()
	{
		var kept = Add<DontDestroy>().gameObject;
		var life = Add<ObjectsLife>();
		life.life = 1;
		Add<DestroyOutScene>("Untagged", 0, true).GetComponent<Collider>().isTrigger = true;
		// The runaway moves 0.2 per frame from z 3. The unit boxes overlap once it comes within 1
		// of the trigger, after about 10 frames, and life 1 keeps the other object alive
		// meanwhile.
		var runaway = Add<Rigidbody>("Untagged", 0, true);
		(runaway.transform.position, runaway.velocity) = (new Vector3(0, 0, 3), new Vector3(0, 0, -10));
		Engine.Step(15);
		Assert.False(runaway.gameObject);
		Assert.True(life.gameObject);
		life.life = 0;
		Engine.Step();
		Assert.False(life.gameObject);
		// LoadLevel queues every unkept root object, which is destroyed at the end of the next
		// frame.
		Application.LoadLevel(1);
		Engine.Step();
		Assert.True(kept && GameObject.Find("DestroyOutScene") == null);
	}

	/// <summary>
	/// The Player-tagged rig aims from itself at all four points. Its weapons alternate between the
	/// two hand scripts, and its four shot templates have bodies.
	/// </summary>
	static Disparar Brawler()
	{
		var g = new GameObject("Brawler") { tag = "Player" };
		g.AddComponent<Rigidbody>();
		g.AddComponent<Animation>();
		var d = g.AddComponent<Disparar>();
		(d.speed, d.BulletSpeed, d.dispararcooldown, d.targets) = (4, 10, 1, new[] { g, g, g, g });
		d.armas = Enumerable.Range(0, 4).Select(i =>
		{
			var arma = new GameObject("Arma" + i);
			if (i % 2 == 0) arma.AddComponent<ArmanaHand>(); else arma.AddComponent<ArmanaHand1>();
			return Engine.Prefab(arma);
		}).ToArray();
		d.Bullets = Enumerable.Range(0, 4).Select(i => { var b = new GameObject("Hit" + i) { tag = "Bullet" }; b.AddComponent<Rigidbody>(); return Engine.Prefab(b); }).ToArray();
		new GameObject("WeaponPOS").transform.parent = g.transform;
		new GameObject("WeaponPOS2").transform.parent = g.transform;
		return d;
	}

	[Fact]
	public void TheBrawlerRunsSwapsWeaponsAndShoots()
	{
		var d = Brawler();
		var anim = d.GetComponent<Animation>();
		var follower = Add<Parentiador>();
		follower.rot = true;
		Input.SetAxis("Horizontal", 1);
		// Full right input should give velocity (4, 0, 0) and a facing of +x. X then mounts weapon
		// 1 under WeaponPOS2, and Z fires along the facing at BulletSpeed 10.
		Engine.Step(2);
		Assert.True(d.GetComponent<Rigidbody>().velocity == new Vector3(4, 0, 0) && d.transform.forward == new Vector3(1, 0, 0));
		Assert.True(anim.IsPlaying("RunAnim") && anim["RunAnim"].speed == 2);
		Input.SetAxis("Horizontal", 0);
		Key(KeyCode.X);
		Engine.Step();
		Assert.Equal(1, d.ArmaEmUso);
		Assert.Equal("WeaponPOS2", d.armaEquipada.transform.parent.gameObject.name);
		Assert.True(follower.transform.position == d.transform.position && follower.transform.forward == d.transform.forward);
		Key(KeyCode.Z);
		var shot = Assert.Single(GameObject.FindGameObjectsWithTag("Bullet"));
		Assert.True(shot.GetComponent<Rigidbody>().velocity == new Vector3(10, 0, 0) && anim.IsPlaying("PistolShoot"));
	}

	[Fact]
	public void ThePunchLungesAndTheNextWaitsForTheCooldown()
	{
		var d = Brawler();
		var body = d.GetComponent<Rigidbody>();
		// The punch should lunge at 30 along z and stop within 6 frames. A second Z inside the 1 s
		// cooldown adds no hit, while one 58 frames (1.16 s) after the first does.
		Key(KeyCode.Z);
		Assert.True(body.velocity == new Vector3(0, 0, 30));
		Engine.Step(6);
		Assert.True(body.velocity == Vector3.zero);
		Key(KeyCode.Z);
		Assert.Equal(1, Count("Bullet"));
		Engine.Step(50);
		Key(KeyCode.Z);
		Assert.Equal(2, Count("Bullet"));
	}

	[Fact]
	public void WeaponsWrapAfterTheBatAndTheGrenadeFliesAfterHalfASecond()
	{
		var d = Brawler();
		// Four X presses wrap back to 0, and two more reach Arma2. No shot exists 21 frames (0.42
		// s) after Z, but one does by 31 frames (0.62 s).
		Key(KeyCode.X, 4);
		Assert.Equal(0, d.ArmaEmUso);
		Key(KeyCode.X, 2);
		Engine.Step();
		Assert.Equal("Arma2", d.armaEquipada.name);
		Key(KeyCode.Z);
		Engine.Step(20);
		Assert.Equal(0, Count("Bullet"));
		Engine.Step(10);
		var grenade = Assert.Single(GameObject.FindGameObjectsWithTag("Bullet"));
		Assert.True(grenade.GetComponent<Rigidbody>().velocity == new Vector3(0, 0, 10));
	}
}
