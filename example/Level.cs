// The level scene, built from the game's classes as its objects and inspector values would hold
// it, art as blank placeholders; and the host's frames, taps and status line.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public class Level
{
	/// <summary>
	/// Seconds per frame, passed to Engine.Frame on every step, so one second of Wait is 60 frames.
	/// </summary>
	public const float FRAME = 1 / 60f;
	/// <summary>
	/// Layer numbers the scene's objects are put on; Build names them in LayerMask.names, so a mask
	/// for one of them is 1 &lt;&lt; number, for example 1 &lt;&lt; 8 = 256 for the aim layer.
	/// </summary>
	public const int LAYER_AIM = 8, LAYER_ENEMIES = 10, LAYER_ARMORED = 13, LAYER_ITEMS = 14, LAYER_ENEMY_SHOTS = 15;
	/// <summary>
	/// Each name becomes a placeholder AudioClip of that name; "briefing" gets 2.5 seconds and
	/// every other clip 1 second.
	/// </summary>
	static readonly string[] SOUNDS = { "briefing", "shot", "enemy_explosion", "impact_armored", "impact_damage", "shot_power",
		"get_item", "achievement", "item_freeze", "item_time", "item_grenade", "die", "warning" };
	/// <summary>
	/// Each angle names one hero clip, "shot_" plus the angle, so "-45" gives "shot_-45".
	/// </summary>
	static readonly string[] SHOT_ANGLES = { "-90", "-67", "-45", "-22", "0", "22", "45", "67", "90" };

	/// <summary>
	/// Status converts the positions of enemies, shots and items to pixels through this camera.
	/// </summary>
	public Camera camera;
	public Gibson hero;
	public EnemyManager enemyManager;
	public Simulator simulator;
	public Weapon weapon;
	/// <summary>
	/// Text meshes already reported, so each popup is printed only once; HashSet.Add returns false
	/// for one that is already in the set.
	/// </summary>
	HashSet<Object> popups = new HashSet<Object>();

	/// <summary>
	/// Only creates the objects and sets their fields. No script code runs here, because
	/// Engine.Frame calls Awake and Start for a script on the first frame after it is added.
	/// </summary>
	public static Level Build () {
		Level level = new Level();
		// NameToLayer searches this table, so a layer that is never named here gives -1 there.
		LayerMask.names[LAYER_AIM] = "aim";
		LayerMask.names[LAYER_ENEMIES] = "enemies";
		LayerMask.names[LAYER_ARMORED] = "armored";
		LayerMask.names[LAYER_ITEMS] = "items";
		LayerMask.names[LAYER_ENEMY_SHOTS] = "enemyShots";

		// The MainCamera tag lets Camera.main find this camera, and Engine.Frame needs Camera.main
		// to send OnBecameInvisible.
		GameObject camera = Make("Main Camera", new Vector3(0, 1, -10), typeof(Camera), typeof(CustomCamera));
		camera.tag = "MainCamera";
		level.camera = (Camera)camera.GetComponent(typeof(Camera));
		// A thin 40 by 30 box on the aim layer, so a ray cast with the aim mask has a surface to
		// hit at z 5.
		GameObject aimPlane = Make("aimPlane", new Vector3(0, 1, 5), typeof(BoxCollider));
		aimPlane.layer = LAYER_AIM;
		((BoxCollider)aimPlane.GetComponent(typeof(BoxCollider))).size = new Vector3(40, 30, 0.1f);

		EffectManager effects = (EffectManager)Make("EffectManager", Vector3.zero, typeof(EffectManager)).GetComponent(typeof(EffectManager));
		effects.auxAudioClips = Array.ConvertAll(SOUNDS, name => new AudioClip { name = name, length = name == "briefing" ? 2.5f : 1 });
		FontsManager fonts = (FontsManager)Make("FontsManager", Vector3.zero, typeof(FontsManager)).GetComponent(typeof(FontsManager));
		fonts.fontsSmall = Fonts("small");
		fonts.fontsMed = Fonts("medium");
		fonts.fontsBig = Fonts("big");
		fonts.defFontsSmall = Fonts("default_small");
		fonts.defFontsMed = Fonts("default_medium");
		fonts.defFontsBig = Fonts("default_big");
		// All six material fields point to one shared array of three materials, so a change made
		// through one field shows in all of them.
		fonts.materialSmall = fonts.materialMed = fonts.materialBig = new[] { new Material(), new Material(), new Material() };
		fonts.defMaterialSmall = fonts.defMaterialMed = fonts.defMaterialBig = fonts.materialSmall;
		MusicManager music = (MusicManager)Make("MusicManager", Vector3.zero, typeof(MusicManager)).GetComponent(typeof(MusicManager));
		music.music = new AudioClip { name = "music", length = 60 };
		level.simulator = (Simulator)Make("Simulator", Vector3.zero, typeof(Simulator)).GetComponent(typeof(Simulator));

		// Size 0 means no collider and no renderer, so this effect prefab never collides and is
		// never tested for visibility.
		GameObject explosion = Prefab("FX_Explosion", "Untagged", 0, 0);
		// Enemies and items get this prefab's TextMesh as their scoreUp text.
		GameObject popup = Prefab("scoreUp", "popup", 0, 0, typeof(TextMesh));

		// A box 1 by 2 by 1 centred at height 1, so it covers heights 0 to 2.
		GameObject hero = Make("Gibson", new Vector3(0, 1, 0), typeof(Animation), typeof(LineRenderer), typeof(BoxCollider), typeof(Gibson));
		((BoxCollider)hero.GetComponent(typeof(BoxCollider))).size = new Vector3(1, 2, 1);
		// Child places each object at its parent's position plus the offset, so a gun sits at
		// (0.4, 1.3, 0) and its flash at (0.7, 1.3, 0).
		foreach (string gunName in new[] { "gun", "gun2" }) {
			GameObject gun = Child(hero, gunName, new Vector3(0.4f, 0.3f, 0));
			Child(gun, "model", Vector3.zero);
			Child(gun, "flash", new Vector3(0.3f, 0, 0));
		}
		Gibson gibson = level.hero = (Gibson)hero.GetComponent(typeof(Gibson));
		gibson.eyes = Child(hero, "eyes", new Vector3(0, 0.6f, 0)).transform;
		gibson.aimOrigin = Child(hero, "aimOrigin", new Vector3(0, 0.3f, 0)).transform;
		gibson.particlesCab = (ParticleEmitter)Child(hero, "shells", Vector3.zero, typeof(ParticleEmitter)).GetComponent(typeof(ParticleEmitter));
		gibson.machineGunTexture = (GUITexture)Make("machineGunTexture", Vector3.zero, typeof(GUITexture)).GetComponent(typeof(GUITexture));
		gibson.shotPowerTexture = (GUITexture)Make("shotPowerTexture", Vector3.zero, typeof(GUITexture)).GetComponent(typeof(GUITexture));
		// Both GUI textures share one 64 by 64 texture.
		gibson.machineGunTexture.texture = gibson.shotPowerTexture.texture = new Texture { width = 64, height = 64 };
		gibson.shotPowerText = (GUIText)Make("shotPowerText", Vector3.zero, typeof(GUIText)).GetComponent(typeof(GUIText));
		gibson.FX_wave = Prefab("FX_wave", "Untagged", 0, 0);
		gibson.planeLight = Make("planeLight", new Vector3(0, 1, -1));
		Animation heroClips = hero.animation;
		heroClips.AddClip(Clip(1, true), "idle");
		foreach (string name in new[] { "pull_out", "aim_67", "turn_zenith" }) heroClips.AddClip(Clip(0.25f, false), name);
		heroClips.AddClip(Clip(0.5f, false), "turn_180_mod");
		heroClips.AddClip(Clip(1, false), "die");
		// Every shot clip calls ShotFlash 0.05 seconds into its 0.25 seconds.
		foreach (string angle in SHOT_ANGLES) heroClips.AddClip(Clip(0.25f, false, 0.05f, "ShotFlash"), "shot_" + angle);

		// Enemy shots get a 0.3-unit box on their own layer, tagged e_projectile, which is the tag
		// Status prints for them.
		GameObject enemyShot = Prefab("enemyShot", "e_projectile", LAYER_ENEMY_SHOTS, 0.3f, typeof(EnemyProjectile));
		EnemyProjectile projectile = (EnemyProjectile)enemyShot.GetComponent(typeof(EnemyProjectile));
		projectile.FX_Explosion = explosion;
		projectile.defaultSpeed = 1.5f;
		GameObject armoured = Prefab("FX_Armored", "Untagged", 0, 0);
		// Builds one enemy prefab, tagged with its own name, for example "e_gyro", with a 0.8-unit
		// collider and renderer. Every enemy type gets the same clips and values, and only the tag
		// and layer differ.
		Func<string, int, GameObject> enemy = (tag, layer) => {
			GameObject prefab = Prefab(tag, tag, layer, 0.8f, typeof(Animation), typeof(Enemy), typeof(LookAt));
			Animation clips = prefab.animation;
			clips.AddClip(Clip(1, true), "idle");
			// TeleportIdle fires at the start and RandomPosition at 0.5 seconds, which is the end
			// of this 0.5-second clip.
			clips.AddClip(Clip(0.5f, false, 0, "TeleportIdle", 0.5f, "RandomPosition"), "teleport_mod");
			for (int i = 0; i < 4; i++) clips.AddClip(Clip(0.3f, false), "open_" + i);
			foreach (string name in new[] { "rotation_c", "idleRot", "shot_c", "idleShot" }) clips.AddClip(Clip(2, true), name);
			// The prefab's idle state is already playing when Build returns.
			clips.Play("idle");
			Enemy script = (Enemy)prefab.GetComponent(typeof(Enemy));
			script.FX_Explosion = explosion;
			script.FX_Armored = armoured;
			script.defaultSpeed = 0.8f;
			script.endured = 8;
			script.mass = 1;
			script.scoreUp = (TextMesh)popup.GetComponent(typeof(TextMesh));
			script.shot = enemyShot;
			return prefab;
		};
		// Each generation area is only a Renderer of the given size, with no collider, so it takes
		// no part in collisions or raycasts.
		EnemyManager manager = level.enemyManager = (EnemyManager)Make("EnemyManager", Vector3.zero, typeof(EnemyManager)).GetComponent(typeof(EnemyManager));
		// The four areas sit above, below, left and right of the view; the top one is centred at
		// height 8 and is 16 units wide and 2 high.
		manager.enemyGenerationAreaTop = Area(new Vector3(0, 8, 0), new Vector3(16, 2, 1));
		manager.enemyGenerationAreaBottom = Area(new Vector3(0, -6.5f, 0), new Vector3(16, 1, 1));
		manager.enemyGenerationAreaLeft = Area(new Vector3(-10, 1, 0), new Vector3(2, 8, 1));
		manager.enemyGenerationAreaRight = Area(new Vector3(10, 1, 0), new Vector3(2, 8, 1));
		// Cube, rotation and shot enemies go on the armored layer (13); gyro, capsule and teleport
		// enemies go on the enemies layer (10).
		manager.enemyGyro = enemy("e_gyro", LAYER_ENEMIES);
		manager.enemyCapsule = enemy("e_capsule", LAYER_ENEMIES);
		manager.enemyCube = enemy("e_cube", LAYER_ARMORED);
		manager.enemyTeleport = enemy("e_tele", LAYER_ENEMIES);
		manager.enemyRotation = enemy("e_rotation", LAYER_ARMORED);
		manager.enemyShot = enemy("e_shot", LAYER_ARMORED);
		manager.target = hero.transform;

		// Each item uses its name as its tag, "item_freez" included, and Status prints that tag.
		string[] items = { "item_shot", "item_clock", "item_freez", "item_bomb" };
		for (int i = 0; i < items.Length; i++) {
			// The items are placed in a zigzag, one step higher each: i = 0 gives (-5, 7), 1 gives
			// (4, 10), 2 gives (-3, 13) and 3 gives (2, 16). Each gets a unit-sized collider and
			// renderer.
			GameObject obj = Make(items[i], new Vector3(i % 2 == 0 ? -5 + i : 5 - i, 7 + 3 * i, 0), typeof(Item), typeof(BoxCollider), typeof(Renderer));
			obj.tag = items[i];
			obj.layer = LAYER_ITEMS;
			Item item = (Item)obj.GetComponent(typeof(Item));
			item.FX_Explosion = explosion;
			item.defaultSpeed = 1;
			item.scoreUp = (TextMesh)popup.GetComponent(typeof(TextMesh));
		}

		// The floor has no collider, so nothing collides with it.
		Make("floor", new Vector3(0, -4, 0), typeof(VerticalMovementOnPlay), typeof(Floor));
		((VerticalMovement)Make("platform", new Vector3(0, -8, 0), typeof(VerticalMovement)).GetComponent(typeof(VerticalMovement))).limitY = -6;
		level.weapon = (Weapon)Make("weapon", new Vector3(0, 1, 0), typeof(Weapon)).GetComponent(typeof(Weapon));
		// No box is added because the size is 0, but the listed Renderer, of unit size by default,
		// lets Engine.Frame send OnBecameInvisible, and Projectile destroys itself on that
		// message.
		level.weapon.projectilePrefab = Prefab("projectile", "Untagged", 0, 0, typeof(Projectile), typeof(Renderer)).transform;
		return level;
	}

	/// <summary>
	/// Runs one engine frame, then reports text meshes not seen before.
	/// </summary>
	public void Frame () {
		Engine.Frame(FRAME);
		// Newlines are replaced with spaces so each popup prints on a single log line.
		foreach (TextMesh text in Object.FindObjectsOfType(typeof(TextMesh)))
			if (popups.Add(text)) Console.WriteLine("popup: " + text.text.Replace("\n", " "));
	}

	/// <summary>
	/// Rounds to whole frames: 0.5 seconds / FRAME = 30 frames. Zero or a negative time runs no
	/// frame.
	/// </summary>
	public void Wait (float seconds) {
		for (int i = (int)System.Math.Round(seconds / FRAME); i > 0; i--) Frame();
	}

	// A press and a release at that pixel, from the bottom left.
	public void Tap (float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mousePressed = true;
		// Two frames are needed: Input.NextFrame sees the press in the first, so GetButtonDown is
		// true only there, and the release in the second, which makes GetButtonUp true. The
		// pointer stays at this pixel afterwards.
		Frame();
		Input.mousePressed = false;
		Frame();
	}

	/// <summary>
	/// Builds a single line from Simulator's static counters and flags, followed by every live
	/// enemy, enemy shot and item as its tag and rounded pixel. Screen.width and height must be set
	/// first, since the camera divides by them.
	/// </summary>
	public string Status () {
		StringBuilder status = new StringBuilder();
		status.Append("time " + CustomTools.GetTimerString(Simulator.timer) + "  score " + CustomTools.GetScoreDigit(Simulator.desireScore));
		status.Append("  shots " + Simulator.shots + "  hits " + Simulator.shotsSucces + "  items " + Simulator.itemsSucces);
		status.Append("  gun " + (Gibson.onShotPower ? "power " + hero.shotPowerText.text : "normal"));
		status.Append("  " + (Simulator.timeOver ? "time over" : Gibson.alive ? "hero alive" : "hero dead"));
		foreach (Type type in new[] { typeof(Enemy), typeof(EnemyProjectile), typeof(Item) })
			foreach (Component thing in Object.FindObjectsOfType(type)) {
				Vector3 pixel = camera.WorldToScreenPoint(thing.transform.position);
				status.Append("  | " + thing.tag + " " + (int)System.Math.Round(pixel.x) + " " + (int)System.Math.Round(pixel.y));
			}
		return status.ToString();
	}

	/// <summary>
	/// The components are added in the order they are listed.
	/// </summary>
	static GameObject Make (string name, Vector3 position, params Type[] components) {
		GameObject obj = new GameObject(name);
		obj.transform.position = position;
		foreach (Type type in components) obj.AddComponent(type);
		return obj;
	}

	/// <summary>
	/// The child is placed in world space before it is parented, so the offset is counted from the
	/// parent's current position.
	/// </summary>
	static GameObject Child (GameObject parent, string name, Vector3 offset, params Type[] components) {
		GameObject child = Make(name, parent.transform.position + offset, components);
		child.transform.parent = parent.transform;
		return child;
	}

	// A prefab with a box collider and renderer of that size, when it has one.
	static GameObject Prefab (string name, string tag, int layer, float size, params Type[] components) {
		GameObject prefab = Make(name, Vector3.zero, components);
		prefab.isPrefab = true;
		prefab.tag = tag;
		prefab.layer = layer;
		// A size of 0 adds neither a box nor a renderer; only the listed component types are added
		// then.
		if (size > 0) {
			((BoxCollider)prefab.AddComponent(typeof(BoxCollider))).size = Vector3.one * size;
			((Renderer)prefab.AddComponent(typeof(Renderer))).size = Vector3.one * size;
		}
		return prefab;
	}

	static GameObject Area (Vector3 center, Vector3 size) {
		GameObject area = Make("enemyGenerationArea", center, typeof(Renderer));
		area.renderer.size = size;
		return area;
	}

	// A clip of that length, then pairs of event time and method name.
	static AnimationClip Clip (float length, bool loop, params object[] events) {
		// The arguments are read in pairs, so {0, "TeleportIdle", 0.5f, "RandomPosition"} makes
		// two events, and an unpaired last value is dropped.
		AnimationEvent[] made = new AnimationEvent[events.Length / 2];
		// Convert.ToSingle accepts a time written as a boxed int (such as 0) or a float, where a
		// (float) cast on a boxed int would throw.
		for (int i = 0; i < made.Length; i++) made[i] = new AnimationEvent { time = Convert.ToSingle(events[2 * i]), functionName = (string)events[2 * i + 1] };
		return new AnimationClip { length = length, loop = loop, events = made };
	}

	/// <summary>
	/// Three fonts named after the set, such as "small_a", "small_b" and "small_c".
	/// </summary>
	static Font[] Fonts (string set) {
		return new[] { new Font { name = set + "_a" }, new Font { name = set + "_b" }, new Font { name = set + "_c" } };
	}
}
