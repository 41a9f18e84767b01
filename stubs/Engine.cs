// Stand-in for the Unity engine (UnityEngine): the frame loop the host drives, time, input, screen,
// application, saved prefs, resources and the log, written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Call { public MonoBehaviour target; public string method; public float due, rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroys = new List<Object>();
		internal static List<Call> invokes = new List<Call>();
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		// Host: runs one frame of deltaTime seconds, in the engine's order.
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.NextFrame();
			List<MonoBehaviour> scripts = Live<MonoBehaviour>();
			foreach (MonoBehaviour script in scripts)
				if (!script.awoken) { script.awoken = true; Send(script, "Awake"); }
			foreach (MonoBehaviour script in scripts)
				if (script.enabled && !script.started) { script.started = true; Send(script, "Start"); }
			// FixedUpdate runs exactly once per frame, just before Update, with the frame's
			// deltaTime, where Unity runs it on a fixed step, zero or more times per frame.
			foreach (string message in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour script in scripts)
					if (script.enabled && script.started && script.gameObject.live) Send(script, message);
			foreach (Call call in invokes.ToArray()) {
				if (!call.target) invokes.Remove(call);
				else if (call.due <= Time.time) {
					if (call.rate < 0) invokes.Remove(call);
					else call.due += call.rate;
					Send(call.target, call.method);
				}
			}
			foreach (Animation animation in Live<Animation>()) if (animation.enabled) animation.Step(deltaTime);
			Collide();
			// Only the main camera decides visibility here, where Unity sends OnBecameInvisible
			// once no camera sees the renderer.
			Camera camera = Camera.main;
			if (camera)
				foreach (Renderer renderer in Live<Renderer>()) {
					bool seen = camera.Sees(renderer.bounds);
					if (renderer.seen && !seen) SendMessage(renderer.gameObject, "OnBecameInvisible");
					renderer.seen = seen;
				}
			foreach (Object obj in destroys.ToArray()) Remove(obj);
			destroys.Clear();
		}

		internal static List<T> Live<T> () where T : Component {
			List<T> found = new List<T>();
			foreach (GameObject obj in objects)
				if (obj.live) found.AddRange(obj.components.OfType<T>());
			return found;
		}

		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// Calls the script's method of that name, public or private, if it has one.
		internal static void Send (MonoBehaviour script, string message, params object[] args) {
			(Type, string, int) key = (script.GetType(), message, args.Length);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
			if (method != null) method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void SendMessage (GameObject obj, string message, params object[] args) {
			foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToArray()) Send(script, message, args);
		}

		// OnCollisionEnter on both objects when two colliders come to overlap.
		static void Collide () {
			List<BoxCollider> colliders = Live<BoxCollider>();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					BoxCollider a = colliders[i], b = colliders[j];
					// Any two box colliders on different objects collide here, where Unity sends
					// OnCollisionEnter only when a Rigidbody takes part.
					if (a.gameObject == b.gameObject || !Overlap(a.bounds, b.bounds)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					SendMessage(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
					SendMessage(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			touching = now;
		}

		static bool Overlap (Bounds a, Bounds b) {
			Vector3 d = a.center - b.center, s = (a.size + b.size) / 2;
			return System.Math.Abs(d.x) < s.x && System.Math.Abs(d.y) < s.y && System.Math.Abs(d.z) < s.z;
		}

		static void Remove (Object obj) {
			GameObject gameObject = obj as GameObject;
			if (gameObject != null) gameObject.Remove();
			else if (obj is Component) { obj.destroyed = true; ((Component)obj).gameObject.components.Remove((Component)obj); }
		}

		internal static void Clear () {
			foreach (GameObject obj in objects.ToArray()) obj.Remove();
			destroys.Clear();
			invokes.Clear();
			touching.Clear();
		}
	}

	public static class Time
	{
		public static float deltaTime;
		internal static float time;
	}

	public static class Input
	{
		// Host: the pointer in pixels from the bottom left, and whether it is pressed, each frame.
		public static Vector3 mousePosition;
		public static bool mousePressed;
		static bool wasPressed, down, up;

		internal static void NextFrame () {
			down = mousePressed && !wasPressed;
			up = !mousePressed && wasPressed;
			wasPressed = mousePressed;
		}

		/// <summary>
		/// Any name but Fire1 gives false here, where Unity throws for a button its input settings
		/// don't define.
		/// </summary>
		public static bool GetButtonDown (string buttonName) { return buttonName == "Fire1" && down; }
		public static bool GetButtonUp (string buttonName) { return buttonName == "Fire1" && up; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButton (int button) { return button == 0 && mousePressed; }
	}

	// Host: the screen size in pixels.
	public static class Screen
	{
		public static int width, height;
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }
	public enum SystemLanguage { English, French, German, Spanish, Turkish, Unknown }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static RuntimePlatform platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
			: OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static int loadedLevel;

		// The language of the process's UI culture.
		public static SystemLanguage systemLanguage {
			get {
				string language = CultureInfo.GetCultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName;
				SystemLanguage found;
				return Enum.TryParse(language, out found) ? found : SystemLanguage.Unknown;
			}
		}

		public static NetworkReachability internetReachability {
			get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		// Scenes aren't written: the scene's objects go and the index is kept.
		public static void LoadLevel (int index) {
			Engine.Clear();
			loadedLevel = index;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString (string key) { string value; return values.TryGetValue(key, out value) ? value : ""; }
		public static void SetString (string key, string value) { values[key] = value; }
	}

	public static class Resources
	{
		// A texture from Resources/name.png beside the program, null where there is none.
		public static Object Load (string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) return null;
			byte[] png = File.ReadAllBytes(file);
			return new Texture { name = path, width = BigEndian(png, 16), height = BigEndian(png, 20) };
		}

		static int BigEndian (byte[] data, int at) { return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
	}
}
