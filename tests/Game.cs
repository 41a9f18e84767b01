/*
 * Helpers that set up a fresh level and drive or inspect it. Start resets the scene, random seed,
 * screen and game state before building a Level. The others spawn prefabs, find components,
 * simulate taps, capture console output and reach private members by reflection.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The game's statics outlive a test, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The level scene that the start builds, fresh for each test, with the start's frames and taps.
static class Game
{
	public static Level Start (int width = 800, string language = "en", int seed = 1) {
		Application.LoadLevel(GameManager.LOAD_LEVELS);
		// A fixed seed makes random spawns and shot counts repeat on every run.
		UnityEngine.Random.seed = seed;
		Screen.width = width;
		Screen.height = 480;
		GameManager.Initialize();
		// Texts are loaded in English before LANGUAGE is set to the requested value.
		English();
		GameManager.LANGUAGE = language;
		GameManager.NewGame();
		EffectManager.isSoundEnabled = true;
		Level level = Level.Build();
		// One frame runs before the level is returned, so every test starts with the level already
		// stepped once.
		level.Frame();
		return level;
	}

	public static void English () {
		GameManager.LANGUAGE = "en";
		TextLibrary.isInitialized = false;
		TextLibrary.Initialize();
	}

	public static GameObject Spawn (GameObject prefab, float x, float y) {
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
	}

	public static GameObject Prefab (this Level level, string tag) {
		EnemyManager m = level.enemyManager;
		// Array.Find returns null when no enemy prefab carries the tag.
		return Array.Find(new[] { m.enemyGyro, m.enemyCapsule, m.enemyCube, m.enemyTeleport, m.enemyRotation, m.enemyShot }, p => p.tag == tag);
	}

	public static T Get<T> (GameObject obj) where T : Component { return (T)obj.GetComponent(typeof(T)); }

	public static T[] All<T> () where T : Component { return Array.ConvertAll(Object.FindObjectsOfType(typeof(T)), o => (T)o); }

	/// <summary>
	/// Throws when no TextMesh exists. Otherwise it takes the last one found as the newest popup.
	/// </summary>
	public static string LastPopup () { TextMesh[] texts = All<TextMesh>(); return texts[texts.Length - 1].text; }

	public static void TapAt (this Level level, Vector3 point) {
		Vector3 pixel = level.camera.WorldToScreenPoint(point);
		level.Tap(pixel.x, pixel.y);
	}

	public static string Log (Action action) {
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// The finally puts the real console back even if the action throws.
		try { action(); } finally { Console.SetOut(console); }
		return log.ToString();
	}

	const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>
	/// Works only for parameterless methods. An unknown name leaves GetMethod with null, and the
	/// call then throws.
	/// </summary>
	public static void Call (object target, string method) { target.GetType().GetMethod(method, ANY).Invoke(target, null); }

	public static object Field (Type type, object target, string name) { return type.GetField(name, ANY).GetValue(target); }
}
