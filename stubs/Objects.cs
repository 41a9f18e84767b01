// Stand-in for the Unity engine (UnityEngine): objects, components, scripts and transforms, written
// from what the game's scripts call. A scene is the list of GameObjects the host or the scripts made.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False for null and for what was destroyed.
		public static implicit operator bool (Object obj) { return obj != null && !obj.destroyed; }

		// Copies the whole GameObject of original, children, components and field values, into the
		// scene. References to parts of the copied object are pointed at their copies.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = source.Copy(copies, null);
			foreach (Object made in copies.Values) made.Remap(copies);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copies[original];
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) { Engine.destroys.Add(obj); }

		// Host: the live components of that type in the scene.
		public static Object[] FindObjectsOfType (Type type) { return Engine.Live<Component>().FindAll(type.IsInstanceOfType).ToArray(); }

		internal Object Clone () { return (Object)MemberwiseClone(); }

		internal virtual void Remap (Dictionary<Object, Object> copies) {}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		// Host: a prefab neither runs, collides nor gets hit; only its copies do.
		public bool isPrefab;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Component AddComponent (Type componentType) {
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent (Type type) { return components.Find(type.IsInstanceOfType); }
		public Component GetComponent (string type) { return components.Find(c => c.GetType().Name == type); }

		public void SetActiveRecursively (bool state) {
			active = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }
		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

		// Runs, collides and can be hit: in the scene, active and not part of a prefab.
		internal bool live { get { return !destroyed && active && !InPrefab(); } }

		bool InPrefab () { return isPrefab || (transform.parent != null && transform.parent.gameObject.InPrefab()); }

		internal GameObject Copy (Dictionary<Object, Object> copies, Transform parent) {
			GameObject copy = (GameObject)Clone();
			copy.isPrefab = false;
			copy.components = new List<Component>();
			copies[this] = copy;
			foreach (Component component in components) {
				Component made = (Component)component.Clone();
				made.gameObject = copy;
				made.OnCopy();
				copy.components.Add(made);
				copies[component] = made;
			}
			copy.transform = (Transform)copies[transform];
			copy.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(copy.transform);
			Engine.objects.Add(copy);
			foreach (Transform child in transform.children) child.gameObject.Copy(copies, copy.transform);
			return copy;
		}

		internal void Remove () {
			destroyed = true;
			foreach (Component component in components) component.destroyed = true;
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
			if (transform.parent != null) transform.parent.children.Remove(transform);
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent (string type) { return gameObject.GetComponent(type); }

		// A copy made by Instantiate gets its own state here.
		internal virtual void OnCopy () {}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time) { InvokeRepeating(methodName, time, -1); }

		// Calls the method by name after time seconds, then every repeatRate seconds.
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public static void print (object message) { Debug.Log(message); }

		// Fields that point at a part of the copied object point at its copy.
		internal override void Remap (Dictionary<Object, Object> copies) {
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					Object value = field.GetValue(this) as Object;
					if (value != null && copies.ContainsKey(value)) field.SetValue(this, copies[value]);
				}
		}
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Keeps the world position and rotation when the parent changes.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform Find (string name) { return children.Find(c => c.gameObject.name == name); }
		public Transform GetChild (int index) { return children[index]; }

		public void Translate (Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Rotate (Vector3 eulerAngles, Space relativeTo) {
			Quaternion turn = Quaternion.Euler(eulerAngles);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

		internal override void OnCopy () { children = new List<Transform>(); }
	}
}
