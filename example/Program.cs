// Plays the host's part that Unity plays for the game: builds the game's scene out of its
// own scripts, as the editor would set them, feeds the player's input a command a line
// ("play", "right 30", "fire 120", ...), and prints what the screen shows after each.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
	public static GameObject camera, runner, title, pauseMenu, gameOverMenu, spawner;
	public static GameObject[] hearts;
	public static Score score;
	public static Text weaponTimer;
	/// <summary>
	/// Maps each command word that presses a button to its CrossPlatformInput name, so "fire" holds
	/// Jump and "weapon" holds ChangeWeapon. A word that is neither here nor a fixed case below
	/// prints the help line.
	/// </summary>
	static readonly Dictionary<string, string> buttons = new Dictionary<string, string> { ["left"] = "Left", ["right"] = "Right", ["fire"] = "Jump", ["weapon"] = "ChangeWeapon" };

	public static void Main()
	{
		// One frame runs before the first status line so that each script's Start has already run.
		Build(false);
		Run(1);
		Show();
		string line;
		// Input ends at end of stream, where ReadLine gives null, or once Application.quit is set,
		// which the stub's Application.Quit does.
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			// Empty entries are dropped so extra spaces give no blank words. A blank line gives no
			// words and is skipped without running frames.
			var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			// The camera is looked up again for each command, since Build replaces it whenever a
			// level is rebuilt.
			var gc = camera.GetComponent<GameController>();
			switch (w[0])
			{
				case "play": gc.MenuBotoes.GetComponent<MenuButtons>().Play(); break;
				case "pause": gc.PauseMenu.GetComponent<PauseControl>().Pause(); break;
				case "back": gc.PauseMenu.GetComponent<PauseControl>().back(); break;
				case "replay": gameOverMenu.GetComponent<GameOverMenu>().refresh(4); break;
				case "quit": gc.MenuBotoes.GetComponent<Social>().Quit(); break;
				case "wait": break;
				default:
					// An unknown word prints the help and skips both Run and Show, so no game time
					// passes.
					if (!buttons.ContainsKey(w[0])) { Console.WriteLine("commands, each with a count of frames: play left right fire weapon wait pause back replay quit"); continue; }
					// The stub marks the button both held and down. Down is cleared at the end of
					// every frame, so the press is seen once and the button stays held until it is
					// released below.
					CrossPlatformInputManager.SetButtonDown(buttons[w[0]]);
					break;
			}
			// The optional second word is the frame count, 50 by default. At the stub's 0.02 s a
			// frame that is one second when timeScale is 1, so "right 30" holds Right for 0.6 s.
			Run(w.Length > 1 ? int.Parse(w[1]) : 50);
			// Only button commands are released, and only after all their frames have run.
			if (buttons.TryGetValue(w[0], out var b)) CrossPlatformInputManager.SetButtonUp(b);
			Show();
		}
	}

	// Runs frames; a level that the game loads is built anew (4: replayed, the run starts at once).
	public static void Run(int frames)
	{
		for (int i = 0; i < frames && !Application.quit; i++)
		{
			Engine.Step();
			// Application.level stays null until a script loads a level. The stub's LoadLevel also
			// queues every unkept root object for destruction.
			if (Application.level == null) continue;
			Console.WriteLine("level " + Application.level);
			// Only levels 3 and 4 have a scene here. Any other level is printed and nothing is
			// built, so only kept objects remain.
			if (Application.level == "3" || Application.level == "4") Build(Application.level == "4");
			// It is cleared so the same load is not built again on the next frame.
			Application.level = null;
		}
	}

	static void Show()
	{
		var s = new List<string>();
		if (score.gameObject.active) s.Add(score.TextObjM.text + ", score " + score.TextObj.text);
		// Hearts are counted by their own active flag, so a heart the game hides drops out even
		// while its parent shows.
		s.Add("hearts " + hearts.Count(h => h.active));
		if (weaponTimer.enabled) s.Add("weapon time " + weaponTimer.text);
		if (title.active) s.Add("title");
		if (pauseMenu.active) s.Add("pause menu");
		if (gameOverMenu.active) s.Add("game over menu");
		// Tag searches see only live objects in Engine.all, so the enemy, box and bullet prefabs
		// that Build made are never counted.
		s.Add("enemies " + GameObject.FindGameObjectsWithTag("Enemy").Length + ", boxes " + GameObject.FindGameObjectsWithTag("WeaponBox").Length);
		// A destroyed runner converts to false through the stub's Object bool operator, so once it
		// is gone the line reads "no runner".
		s.Add(runner ? "runner at x " + runner.transform.position.x.ToString("0.0") : "no runner");
		Console.WriteLine(string.Join("; ", s));
	}

	/// <summary>
	/// The parent is set through Transform.parent, which keeps the world position, so x, y, z are
	/// world coordinates even for a child. For example, Targets at z -3.5 under the runner at z -5
	/// sits 1.5 ahead of it.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged", int layer = 0)
	{
		var g = new GameObject(name) { tag = tag, layer = layer };
		g.transform.position = new Vector3(x, y, z);
		if (parent) g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// The collider is a cube of side size. A solid body also gets a Rigidbody so the stub's
	/// physics moves it by its velocity, while a trigger gets none and stays where it is put.
	/// </summary>
	static void Body(GameObject g, float size, bool trigger = false)
	{
		g.AddComponent<Collider>().size = new Vector3(size, size, size);
		g.GetComponent<Collider>().isTrigger = trigger;
		if (!trigger) g.AddComponent<Rigidbody>();
	}

	/// <summary>
	/// The shot's lifetime goes to both BulletForce and Destroy. Engine.Prefab takes the shot out
	/// of the scene so it serves only as a template.
	/// </summary>
	static GameObject Bullet(int dano, float speed, float time)
	{
		var g = Obj("Bullet", 0, 0, 0, null, "Bullet", 8);
		Body(g, 0.3f);
		var f = g.AddComponent<BulletForce>();
		f.BulletSpeed = speed;
		f.time = time;
		g.AddComponent<BulletHit>().Dano = dano;
		g.AddComponent<Destroy>().time = time;
		return Engine.Prefab(g);
	}

	// A burst from several muzzles: the minigun's (with its sound) or the two pistols'.
	static GameObject Burst(int shots, GameObject bullet, bool minigun)
	{
		var g = Obj("Burst", 0, 0, 0);
		// Muzzles alternate sides, since x is (i % 2 - 0.5) * 0.4: shot 0 sits at -0.2, shot 1 at
		// +0.2, and shot 2 at -0.2 again.
		var targets = Enumerable.Range(0, shots).Select(i => Obj("Muzzle" + i, (i % 2 - 0.5f) * 0.4f, 0, 0, g).transform).ToArray();
		g.AddComponent<Destroy>().time = 2;
		if (minigun)
		{
			// The minigun spaces its shots 0.05 s apart and gets an AudioSource on the burst. The
			// pistols below use 0.1 s and no sound.
			var m = g.AddComponent<MinigunShoot>();
			(m.targets, m.shots, m.timeshoots, m.bullet, m.audios) = (targets, shots, 0.05f, bullet, g.AddComponent<AudioSource>());
		}
		else
		{
			var t = g.AddComponent<TwoPistolShoot1>();
			(t.targets, t.shots, t.timeshoots, t.bullet) = (targets, shots, 0.1f, bullet);
		}
		return Engine.Prefab(g);
	}

	/// <summary>
	/// Run calls this again when level 3 or 4 loads, after LoadLevel has queued the old root
	/// objects for removal. The replayed flag only adds the Refresh object.
	/// </summary>
	public static void Build(bool replayed)
	{
		// movecamera starts disabled and holds (0, 5, -8), the place the tests expect the camera
		// to reach once the run has begun.
		camera = Obj("MainCamera", 0, 4, -12, null, "MainCamera");
		var gc = camera.AddComponent<GameController>();
		var mc = camera.AddComponent<movecamera>();
		(mc.enabled, mc.loc2) = (false, Obj("CameraLoc2", 0, 5, -8).transform);
		(camera.AddComponent<CameraShake>().shakeTime, camera.GetComponent<CameraShake>().shakeDist) = (0.3f, 0.3f);
		camera.AddComponent<Ignore>();

		// The runner is on layer 11. Player shots use layer 8, enemies layer 9 and enemy shots
		// layer 10.
		runner = Obj("Player", 0, 0, -5, null, "Player", 11);
		Body(runner, 1);
		runner.AddComponent<Animation>();
		var pc = runner.AddComponent<PlayerController>();
		var bullet = Bullet(1, 30, 1);
		var rocket = Bullet(3, 20, 1);
		var explosion = Obj("Explosion", 0, 0, 0);
		explosion.AddComponent<explosionshake>();
		explosion.AddComponent<Destroy>().time = 0.5f;
		// Projectil is added after Bullet has already made the rocket a prefab. That still works
		// because a prefab is an ordinary object that is only kept out of the scene.
		var projectil = rocket.AddComponent<Projectil>();
		projectil.CollisionEffect = Engine.Prefab(explosion);
		var targets = Obj("Targets", 0, 0, -3.5f, runner);
		var muzzle = Obj("Muzzle", 0, 0, 0);
		muzzle.AddComponent<Destroy>().time = 0.05f;
		var capsule = Obj("Capsule", 0, 0, 0);
		capsule.AddComponent<Rigidbody>();
		capsule.AddComponent<Destroy>().time = 1;
		(pc.enabled, pc.life, pc.PlayerSpeed, pc.ivencivel, pc.Muzlle, pc.capsule) = (false, 3, 3.4f, true, Engine.Prefab(muzzle), Engine.Prefab(capsule));
		pc.armas = Enumerable.Range(0, 5).Select(i => { var a = Obj("Weapon" + i, 0, 0, 0); a.AddComponent<Parentiador>().rot = true; return Engine.Prefab(a); }).ToArray();
		// The arrays line up by weapon index. Index i goes with Target name i (TargetPistol to
		// TargetTwoPistols): a single shot at 0 and 1, a 6-shot minigun burst at 2, the rocket at
		// 3 and a 2-shot pistol burst at 4.
		pc.Bullets = new[] { bullet, bullet, Burst(6, bullet, true), rocket, Burst(2, bullet, false) };
		pc.WeaponShotTime = new[] { 0.3f, 0.8f, 0.6f, 1.2f, 0.4f };
		pc.Target = new[] { "TargetPistol", "TargetSniper", "TargetMinigun", "TargetBazooka", "TargetTwoPistols" }.Select(n => Obj(n, 0, 0, -3.5f, targets).transform).ToArray();
		var mp = runner.AddComponent<movePlayer>();
		(mp.enabled, mp.loc1, mp.loc2, mp.speed, mp.speedrot) = (false, Obj("PlayerLoc1", 0, 0, -5).transform, Obj("PlayerLoc2", 0, 0, 0).transform, 0.1f, 2);
		runner.AddComponent<InicialAnim>();

		(gc.Player, gc.tim, gc.rua, gc.calcada) = (runner, 1, Obj("Rua", 0, -1, 10), Obj("Calcada", 4, -1, 10));
		foreach (var ground in new[] { gc.rua, gc.calcada }) (ground.AddComponent<groundmoves>().mat, ground.GetComponent<groundmoves>().enabled) = (new Material(), false);
		title = gc.inicio = Obj("Inicio", 0, 0, 0);
		gc.MenuBotoes = Obj("Menu", 0, 0, 0);
		gc.MenuBotoes.AddComponent<MenuButtons>();
		gc.MenuBotoes.AddComponent<Social>();
		gc.controles = Obj("Controles", 0, 0, 0);
		gc.controles.active = false;
		gc.Score = Obj("ScoreText", 0, 0, 0);
		score = gc.Score.AddComponent<Score>();
		(score.metrosSpeed, score.TextObj, score.TextObjM) = (5, gc.Score.AddComponent<Text>(), gc.Score.AddComponent<Text>());
		weaponTimer = Obj("WeaponTimer", 0, 0, 0).AddComponent<Text>();
		weaponTimer.enabled = false;
		var life = Obj("Hearts", 0, 0, 0).AddComponent<LifeSistem>();
		hearts = life.heartsimgs = Enumerable.Range(0, 3).Select(i => Obj("Heart" + i, i, 0, 0, life.gameObject)).ToArray();
		gameOverMenu = Obj("GameOverMenu", 0, 0, 0);
		gameOverMenu.AddComponent<GameOverMenu>();
		Obj("GameOver", 0, 0, 0).AddComponent<GameOverWatcher>().gameOverMenu = gameOverMenu;
		gc.PauseMenu = Obj("PauseButton", 0, 0, 0);
		pauseMenu = gc.PauseMenu.AddComponent<PauseControl>().pauseMenu = Obj("PauseMenu", 0, 0, 0);
		pauseMenu.active = false;

		var enemyBullet = Obj("EnemyBullet", 0, 0, 0, null, "Bullet", 10);
		Body(enemyBullet, 0.3f);
		(enemyBullet.AddComponent<BulletForce>().BulletSpeed, enemyBullet.GetComponent<BulletForce>().time) = (12, 3);
		enemyBullet.AddComponent<BulletHitEnemy>().Dano = 1;
		var enemy = Obj("Enemy", 0, 0, 0, null, "Enemy", 9);
		Body(enemy, 1);
		enemy.AddComponent<Animation>();
		enemy.AddComponent<Moveojs>().speed = -2;
		var ec = enemy.AddComponent<EnemyController>();
		(ec.life, ec.tempoDispararMin, ec.tempoDispararMax, ec.mov) = (2, 1, 2.5f, new Vector3(0, 0, -1));
		(ec.animate, ec.bullet, ec.target) = (new AnimationClip { name = "EnemyRun" }, Engine.Prefab(enemyBullet), Obj("Target", 0, 0, 1, enemy).transform);
		var box = Obj("WeaponBox", 0, 0, 0, null, "WeaponBox");
		Body(box, 1);
		box.AddComponent<Moveojs>().speed = -4;
		var wb = box.AddComponent<WeaponBox>();
		(wb.life, wb.weaponsquant) = (3, 4);
		// Four pickup templates cover weapons 1 to 4. Each is a trigger with an 8 s weapon timer.
		wb.Weapon = Enumerable.Range(1, 4).Select(n =>
		{
			var item = Obj("WeaponIten" + n, 0, 0, 0, null, "WeaponIten");
			Body(item, 1, true);
			item.AddComponent<Moveojs>().speed = -4;
			(item.AddComponent<WeaponIten>().weaponNumber, item.GetComponent<WeaponIten>().weapontimer) = (n, 8);
			return Engine.Prefab(item);
		}).ToArray();
		// Three lanes at x -2, 0 and 2 face -z. Each draws from the enemy and box templates with
		// min 2 and max 4.
		spawner = gc.spawnObj = Obj("Spawner", 0, 0, 30);
		var spawned = new[] { Engine.Prefab(enemy), Engine.Prefab(box) };
		foreach (var x in new[] { -2f, 0, 2 })
		{
			var lane = Obj("Lane", x, 0, 30, spawner).AddComponent<RandomSpawner>();
			lane.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1));
			(lane.obj, lane.min, lane.max) = (spawned, 2, 4);
		}
		// A trigger 30 wide and 10 high sits at z -10, five units behind the runner's start.
		var outScene = Obj("DestroyOutScene", 0, 0, -10);
		outScene.AddComponent<DestroyOutScene>();
		(outScene.AddComponent<Collider>().size, outScene.GetComponent<Collider>().isTrigger) = (new Vector3(30, 10, 1), true);
		if (replayed) Obj("Refresh", 0, 0, 0).AddComponent<RefreshCena>().cam = camera;
	}
}
