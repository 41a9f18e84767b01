// Stand-in for the Unity engine (UnityEngine): animation, camera, physics, and the state-only parts
// (renderers, GUI, text, audio) that render nothing, written from what the game's scripts call.
// Audible sounds are written to the log.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum QueueMode { CompleteOthers }

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		public bool loop;
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal bool playing, fresh, touched;
		float at;
		float rate = 1;

		// Setting either tells a playing step that an event took the clip over.
		public float time { get { return at; } set { at = value; touched = true; } }
		public float speed { get { return rate; } set { rate = value; touched = true; } }
		public float length { get { return clip.length; } }

		internal AnimationState Copy () { return (AnimationState)MemberwiseClone(); }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		List<string> queue = new List<string>();

		// Host: adds a clip under a name.
		public void AddClip (AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }

		public AnimationState this[string name] { get { AnimationState state; states.TryGetValue(name, out state); return state; } }

		public bool IsPlaying (string name) { AnimationState state = this[name]; return state != null && state.playing; }

		// Plays from the state's current time and stops the others.
		public bool Play (string animation) {
			AnimationState state = this[animation];
			if (state == null) return false;
			foreach (AnimationState other in states.Values)
				if (other != state && other.playing) { other.playing = false; other.time = 0; }
			if (!state.playing) state.playing = state.fresh = true;
			state.touched = true;
			return true;
		}

		// Starts once the others have ended.
		public void PlayQueued (string animation, QueueMode queue) { this.queue.Add(animation); }

		// Moves each playing clip on, firing the events it passes in either direction, its ends included.
		internal void Step (float deltaTime) {
			foreach (AnimationState state in states.Values.ToArray()) {
				if (!state.playing) continue;
				float from = state.time, to = from + state.speed * deltaTime;
				float end = System.Math.Clamp(to, 0, state.length);
				bool fresh = state.fresh;
				state.time = end;
				state.fresh = state.touched = false;
				foreach (AnimationEvent e in state.clip.events)
					if (to > from ? (fresh ? from <= e.time : from < e.time) && e.time <= end
						: to < from && end <= e.time && (fresh ? e.time <= from : e.time < from))
						Engine.SendMessage(gameObject, e.functionName);
				if (state.touched || !state.playing || (to <= state.length && to >= 0)) continue;
				if (state.clip.loop) state.time = (to % state.length + state.length) % state.length;
				else { state.playing = false; state.time = 0; }
			}
			if (queue.Count > 0 && !states.Values.Any(s => s.playing)) {
				Play(queue[0]);
				queue.RemoveAt(0);
			}
		}

		internal override void OnCopy () {
			states = states.ToDictionary(pair => pair.Key, pair => pair.Value.Copy());
			queue = new List<string>(queue);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		// Host: the size of the box the object fills.
		public Vector3 size = Vector3.one;
		internal bool seen;

		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public float startWidth, endWidth;
		public Color startColor, endColor;

		public void SetWidth (float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors (Color start, Color end) { startColor = start; endColor = end; }
		public void SetPosition (int index, Vector3 position) { positions[index] = position; }

		internal override void OnCopy () { positions = (Vector3[])positions.Clone(); }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public int particleCount;

		/// <summary>
		/// Only adds to a count, so no particle is made or expires and particleCount only grows,
		/// unlike Unity's emitter, whose particles die when their energy runs out.
		/// </summary>
		public void Emit (int count) { particleCount += count; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Font : Object {}

	public class Material : Object {}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// Whether the screen point lies in its pixel rectangle.
		public bool HitTest (Vector3 screenPosition) {
			// Only the pixel inset is tested here; the object's position, which in Unity also
			// places a GUITexture on the screen, is ignored.
			return screenPosition.x >= pixelInset.x && screenPosition.x < pixelInset.x + pixelInset.width
				&& screenPosition.y >= pixelInset.y && screenPosition.y < pixelInset.y + pixelInset.height;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool mute, loop;
		public AudioClip clip;
		bool playing;
		float startTime;

		bool audible { get { return !mute && volume > 0; } }

		public bool isPlaying { get { return playing && (loop || Time.time - startTime < clip.length); } }

		public void Play () {
			playing = true;
			startTime = Time.time;
			if (audible) Debug.Log("play: " + clip.name + (loop ? " (looped)" : ""));
		}

		public void Stop () {
			if (isPlaying && audible) Debug.Log("stop: " + clip.name);
			playing = false;
		}

		public void PlayOneShot (AudioClip clip) {
			if (audible) Debug.Log("sound: " + clip.name);
		}
	}

	// Orthographic only, looking along its facing.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (Camera camera in Engine.Live<Camera>()) if (camera.tag == "MainCamera") return camera;
				return null;
			}
		}

		Vector3 HalfView { get { return new Vector3(orthographicSize * Screen.width / Screen.height, orthographicSize, 0); } }

		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 half = HalfView;
			Vector3 offset = new Vector3((position.x / Screen.width * 2 - 1) * half.x, (position.y / Screen.height * 2 - 1) * half.y, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.forward);
		}

		// Host: the pixel a point shows at.
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position), half = HalfView;
			return new Vector3((local.x / half.x + 1) / 2 * Screen.width, (local.y / half.y + 1) / 2 * Screen.height, local.z);
		}

		internal bool Sees (Bounds bounds) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (bounds.center - transform.position), half = HalfView;
			// Only x and y are compared, so something behind the camera or beyond its far plane
			// still counts as seen, unlike Unity, which culls by the near and far planes.
			return System.Math.Abs(local.x) < half.x + bounds.size.x / 2 && System.Math.Abs(local.y) < half.y + bounds.size.y / 2;
		}
	}

	public class BoxCollider : Component
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	public class Collision
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Transform transform;
	}

	public static class LayerMask
	{
		// Host: the layer names, as the project's layer settings.
		public static string[] names = new string[32];

		public static int NameToLayer (string layerName) { return System.Array.IndexOf(names, layerName); }
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask);
		}

		// The nearest box collider on the mask's layers along the ray; one that holds the origin is not hit.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit { distance = distance };
			Vector3 d = direction.normalized;
			float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
			bool hit = false;
			foreach (BoxCollider collider in Engine.Live<BoxCollider>()) {
				if ((layerMask & (1 << collider.gameObject.layer)) == 0) continue;
				Vector3 min = collider.bounds.min, max = collider.bounds.max;
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					if (dir[i] == 0) {
						if (o[i] < lo[i] || o[i] > hi[i]) far = float.NegativeInfinity;
						continue;
					}
					float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near > 0 && near <= far && near < hitInfo.distance) {
					hit = true;
					hitInfo = new RaycastHit { point = origin + d * near, distance = near, transform = collider.transform };
				}
			}
			return hit;
		}
	}
}
