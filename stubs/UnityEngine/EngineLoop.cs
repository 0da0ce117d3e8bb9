// Stand-in for the Unity engine's player loop: the host (example/ or a test) drives frames through
// EngineLoop.Step and builds scenes through EngineLoop.Build and SceneBuilder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal class Pending
		{
			public MonoBehaviour owner; public string method; public float time;
			public Pending(MonoBehaviour owner, string method, float time) { this.owner = owner; this.method = method; this.time = time; }
		}
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Pending> Invokes = new List<Pending>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int building;
		internal static string pendingLevel;

		/// <summary>The host's scene builder, called with the level's name when a level loads.</summary>
		public static Action<string> SceneBuilder;

		/// <summary>Builds objects as a scene load does: Awake and OnEnable run once all are made.</summary>
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0)
				foreach (GameObject go in Objects.ToArray())
					if (go.transform.parent == null) Refresh(go);
		}

		/// <summary>Runs one frame of dt seconds.</summary>
		public static void Step(float dt = 1 / 30f)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			List<Behaviour> live = Behaviours();
			foreach (Behaviour b in live)
				if (IsOn(b) && !b.started)
				{
					b.started = true;
					Messages.Call(b, "Start");
				}
			Call(live, "Update");
			Call(live, "LateUpdate");
			foreach (Pending p in Invokes.Where(p => p.time <= Time.time).ToArray())
			{
				Invokes.Remove(p);
				if (p.owner) Messages.Call(p.owner, p.method);
			}
			foreach (Coroutine c in Coroutines.ToArray())
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) Coroutines.Remove(c);
				else if (c.lastFrame != Time.frameCount && c.Due()) c.Step();
			Triggers();
			DestroyPending();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadNow(level);
			}
			Input.NextFrame();
		}

		/// <summary>Runs frames for the given number of seconds.</summary>
		public static void Run(float seconds, float dt = 1 / 30f)
		{
			for (float t = 0; t < seconds; t += dt) Step(dt);
		}

		/// <summary>Clears every object, the time, the input and, unless kept as on a restart, the stored prefs.</summary>
		public static void Reset(bool keepPrefs = false)
		{
			foreach (GameObject go in Objects.ToArray()) go.destroyed = true;
			Objects.Clear(); Invokes.Clear(); Coroutines.Clear(); toDestroy.Clear(); touching.Clear();
			building = 0;
			pendingLevel = null;
			SceneBuilder = null;
			Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0; Time.timeScale = 1;
			Input.Clear();
			if (!keepPrefs) PlayerPrefs.DeleteAll();
			Application.loadedLevelName = "";
			Application.quitRequested = false;
			AudioListener.volume = 1;
			AndroidJavaObject.Clear();
		}

		static List<Behaviour> Behaviours()
		{
			return Objects.ToArray().SelectMany(go => go.components.OfType<Behaviour>()).ToList();
		}
		static bool IsOn(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }
		static void Call(List<Behaviour> live, string method)
		{
			foreach (Behaviour b in live)
				if (b.started && IsOn(b)) Messages.Call(b, method);
		}

		/// <summary>Runs Awake, OnEnable and OnDisable as the active and enabled states now stand.</summary>
		internal static void Refresh(GameObject go)
		{
			if (building > 0 || go.destroyed) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is Behaviour b) || b.destroyed) continue;
				if (!b.awoken && go.activeInHierarchy)
				{
					b.awoken = true;
					Messages.Call(b, "Awake");
				}
				bool on = b.awoken && IsOn(b);
				if (on != b.wasOn)
				{
					b.wasOn = on;
					Messages.Call(b, on ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				Refresh(child.gameObject);
		}

		internal static void DestroyLater(Object obj)
		{
			if (obj && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}
		static void DestroyPending()
		{
			Object[] list = toDestroy.ToArray();
			toDestroy.Clear();
			foreach (Object obj in list)
				if (obj is GameObject go) DestroyNow(go);
				else if (obj is Component c && c)
				{
					// A removed component gets OnDisable here but never OnDestroy, unlike Unity,
					// which calls OnDestroy on a destroyed script.
					if (c is Behaviour b && b.wasOn) Messages.Call(b, "OnDisable");
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
		}
		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			go.transform.parent = null;
			Kill(go);
		}
		/// <summary>
		/// Each behaviour that was on gets OnDisable but never OnDestroy, unlike Unity, which calls
		/// OnDestroy on the scripts of a destroyed object.
		/// </summary>
		static void Kill(GameObject go)
		{
			foreach (Component c in go.components)
			{
				if (c is Behaviour b && b.wasOn)
				{
					b.wasOn = false;
					Messages.Call(b, "OnDisable");
				}
				c.destroyed = true;
			}
			go.destroyed = true;
			Objects.Remove(go);
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
		}

		/// <summary>
		/// Unlike Unity, which loads the level's scene file, the new scene holds only what the
		/// host's SceneBuilder makes, and nothing when none is set.
		/// </summary>
		internal static void LoadNow(string level)
		{
			foreach (GameObject go in Objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			Application.loadedLevelName = level;
			if (SceneBuilder != null) Build(() => SceneBuilder(level));
		}

		/// <summary>
		/// Unlike Unity's physics, a touch here is any overlap of two colliders' axis-aligned
		/// bounds, with no layer filtering, and only OnTriggerEnter and OnTriggerExit are sent,
		/// never OnTriggerStay.
		/// </summary>
		static void Triggers()
		{
			List<Collider> colliders = Objects.SelectMany(go => go.components.OfType<Collider>())
				.Where(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && (a.attachedRigidbody || b.attachedRigidbody)
						&& a.gameObject != b.gameObject && a.bounds.Intersects(b.bounds))
						now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now)
				if (!touching.Contains((a, b))) Send("OnTriggerEnter", a, b);
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && a && b) Send("OnTriggerExit", a, b);
			touching = now;
		}
		static void Send(string message, Collider a, Collider b)
		{
			a.gameObject.SendMessage(message, b);
			b.gameObject.SendMessage(message, a);
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		float until;
		object waitFor;
		internal bool done;
		internal int lastFrame;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal bool Due()
		{
			if (waitFor is AsyncOperation op) return op.isDone;
			if (waitFor is Coroutine c) return c.done;
			return Time.time >= until;
		}
		internal void Step()
		{
			waitFor = null;
			until = 0;
			lastFrame = Time.frameCount;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext())
				{
					stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				if (y is WaitForSeconds w) until = Time.time + w.seconds;
				else waitFor = y;
				return;
			}
			done = true;
			EngineLoop.Coroutines.Remove(this);
		}
	}

	/// <summary>Copies a GameObject tree as the engine's Instantiate does, and gives new components
	/// the defaults the engine's serializer leaves.</summary>
	static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static GameObject Clone(GameObject source, Action<Transform> place)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			EngineLoop.Build(() =>
			{
				copy = Make(source, map);
				foreach (KeyValuePair<Object, Object> pair in map.ToArray())
					if (pair.Key is Component c)
						CopyFields(c, pair.Value, c.GetType(), map);
				place?.Invoke(copy.transform);
			});
			copy.name = source.name + "(Clone)";
			return copy;
		}
		static GameObject Make(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, selfActive = source.selfActive };
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed) map[c] = go.Add(c.GetType());
			foreach (Transform child in source.transform.children)
				Make(child.gameObject, map).transform.SetParentLocal(go.transform);
			return go;
		}
		static bool Serialized(FieldInfo f)
		{
			// Unlike Unity's serializer, which skips readonly fields, this also copies public
			// readonly ones.
			return !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || f.DeclaringType.Assembly == typeof(Object).Assembly);
		}
		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Fields))
					if (Serialized(f))
						f.SetValue(to, Copy(f.GetValue(from), map));
		}
		static object Copy(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array a)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Copy(a.GetValue(i), map), i);
				return copy;
			}
			if (value != null && !(value is string) && value.GetType().IsClass && value.GetType().IsSerializable)
			{
				object copy = Activator.CreateInstance(value.GetType());
				CopyFields(value, copy, value.GetType(), map);
				return copy;
			}
			return value;
		}

		public static void SetSerializedDefaults(Component c)
		{
			if (c.GetType().Assembly == typeof(Object).Assembly) return;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.IsNotSerialized || f.GetValue(c) != null) continue;
				if (f.FieldType.IsArray)
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsClass && f.FieldType != typeof(string) && f.FieldType.IsSerializable && !typeof(Object).IsAssignableFrom(f.FieldType))
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
