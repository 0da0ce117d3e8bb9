// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour): a plain replacement that lets the game scripts run outside the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string nameValue = "";
		public virtual string name { get { return nameValue; } set { nameValue = value; } }
		[NonSerialized] internal bool destroyed;
		[NonSerialized] internal bool keepOnLoad;

		public static implicit operator bool(Object o) { return !IsNull(o); }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { EngineLoop.DestroyLater(obj); }
		public static void DestroyObject(Object obj) { EngineLoop.DestroyLater(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// A child object here marks its root to be kept across loads, while Unity applies
			// DontDestroyOnLoad only to root objects and, for a child, just logs a warning.
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}
		public static Object Instantiate(Object original) { return Instantiate(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, t => { t.position = position; t.rotation = rotation; });
		}
		/// <summary>The copy is placed before its Awake and OnEnable run, as in the engine.</summary>
		static Object Instantiate(Object original, Action<Transform> place)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Cloner.Clone(go, place);
			if (original is Component c)
				return copy.GetComponent(c.GetType());
			return copy;
		}
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in EngineLoop.Objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled))
							return c;
			return null;
		}
	}

	public static class Resources
	{
		/// <summary>Every live object of the type, active or not.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return EngineLoop.Objects.SelectMany(go => new Object[] { go }.Concat(go.components))
				.Where(o => !o.destroyed && type.IsInstanceOfType(o)).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool selfActive = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Add(typeof(Transform));
			EngineLoop.Objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return selfActive; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			selfActive = value;
			EngineLoop.Refresh(this);
		}

		internal Component Add(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = Add(type);
			Cloner.SetSerializedDefaults(c);
			EngineLoop.Refresh(this);
			return c;
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public T GetComponentInChildren<T>() where T : class
		{
			foreach (T c in GetComponentsInChildren<T>())
				if (((Component)(object)c).gameObject.activeInHierarchy) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> found) where T : class
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components)
				if (!c.destroyed && c is T t) found.Add(t);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, found);
		}

		public void SendMessage(string method) { SendMessage(method, null); }
		public void SendMessage(string method, object value)
		{
			if (!activeInHierarchy) return;
			// A method name that no component has is passed over silently here, while Unity's
			// SendMessage by default requires a receiver and logs an error when none is found.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Messages.Call(c, method, value, true);
		}

		public static GameObject Find(string path)
		{
			bool fromRoot = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in EngineLoop.Objects.ToArray())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--)
				{
					t = t.parent;
					if (t == null || t.name != parts[i]) break;
				}
				if (i < 0 && (!fromRoot || t.parent == null)) return go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			// An undefined tag simply finds nothing and gives null in this stub, unlike Unity,
			// which throws for a tag that is not defined.
			return EngineLoop.Objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}

	public class Component : Object
	{
		[field: NonSerialized] public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string method, object value = null) { gameObject.SendMessage(method, value); }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		[NonSerialized] internal bool awoken, started, wasOn;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				EngineLoop.Refresh(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time) { EngineLoop.Invokes.Add(new EngineLoop.Pending(this, method, Time.time + time)); }
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			EngineLoop.Coroutines.Add(c);
			c.Step();
			return c;
		}
	}

	/// <summary>Calls engine messages (Start, Update, OnClick, ...) by name, as the engine does.</summary>
	static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		public static bool Has(Component c, string method) { return Find(c.GetType(), method).Length > 0; }
		public static void Call(Component c, string method, object value = null, bool withValue = false)
		{
			MethodInfo[] found = Find(c.GetType(), method);
			MethodInfo m = found.FirstOrDefault(f => f.GetParameters().Length == (withValue && value != null ? 1 : 0))
				?? found.FirstOrDefault(f => f.GetParameters().Length <= 1);
			if (m == null) return;
			object[] args = m.GetParameters().Length == 1 ? new[] { value } : new object[0];
			object result;
			try { result = m.Invoke(c, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator routine && c is MonoBehaviour mb)
				mb.StartCoroutine(routine);
		}
		static MethodInfo[] Find(Type type, string method)
		{
			if (cache.TryGetValue((type, method), out MethodInfo[] found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == method && !list.Any(l => l.GetBaseDefinition() == m.GetBaseDefinition())));
			return cache[(type, method)] = list.ToArray();
		}
	}
}
