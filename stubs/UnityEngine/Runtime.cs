// Stand-in for the rest of the Unity engine that the game scripts call: time, input, screen, stored
// prefs, logging, scene loading, camera, animation, audio, particles, renderers and the nav agent.
// The host sets the input; sound and pictures are not produced, only their timing and state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
		public static int frameCount;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>Input as the host sets it for the coming frame.</summary>
	public static class Input
	{
		public static readonly HashSet<string> KeysDown = new HashSet<string>();
		public static readonly HashSet<int> ButtonsDown = new HashSet<int>(), ButtonsUp = new HashSet<int>();
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static readonly List<Touch> Touches = new List<Touch>();

		public static bool GetKeyDown(string key) { return KeysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return ButtonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return ButtonsUp.Contains(button); }
		public static float GetAxis(string axis) { return Axes.TryGetValue(axis, out float v) ? v : 0; }
		public static int touchCount { get { return Touches.Count; } }
		public static Touch GetTouch(int index) { return Touches[index]; }

		/// <summary>Presses and releases last one frame; held axes and touches stay.</summary>
		internal static void NextFrame() { KeysDown.Clear(); ButtonsDown.Clear(); ButtonsUp.Clear(); }
		internal static void Clear() { NextFrame(); Axes.Clear(); Touches.Clear(); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class Screen
	{
		public static int width = 800, height = 480;
		public static int sleepTimeout;
	}

	/// <summary>Stored prefs, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static string GetString(string key) { return values.TryGetValue(key, out string v) ? v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static readonly List<string> Lines = new List<string>();
		public static void Log(object message) { Lines.Add(message?.ToString()); }
		public static void LogError(object message) { Lines.Add("error: " + message); }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool allowSceneActivation = true;
		public float progress;
		public bool isDone;
		internal string level;
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static bool quitRequested;
		/// <summary>Loads the level at the end of the frame.</summary>
		public static void LoadLevel(string name) { EngineLoop.pendingLevel = name; }
		/// <summary>Progress rises a quarter a frame, stopping at 0.9 until the scene may activate.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation { level = name };
			GameObject host = new GameObject("AsyncLoad");
			Object.DontDestroyOnLoad(host);
			host.AddComponent<AsyncLoader>().op = op;
			return op;
		}
		public static void Quit() { quitRequested = true; }
	}

	class AsyncLoader : MonoBehaviour
	{
		internal AsyncOperation op;
		void Update()
		{
			op.progress = Math.Min(op.progress + 0.25f, 0.9f);
			if (op.progress < 0.9f || !op.allowSceneActivation) return;
			op.progress = 1;
			op.isDone = true;
			Application.LoadLevel(op.level);
			Destroy(gameObject);
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public static Camera main
		{
			get { GameObject go = GameObject.FindWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; }
		}
		/// <summary>A plain projection: screen x and y are the offset from the camera plus half the screen.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			// Unlike Unity, which projects through the camera's perspective or orthographic
			// matrix, this stub applies no projection: one world unit is one pixel. On the 800 by
			// 480 screen, a point 10 units right of the camera gives x 410.
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(local.x + Screen.width / 2f, local.y + Screen.height / 2f, local.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return transform.position + transform.rotation * new Vector3(s.x - Screen.width / 2f, s.y - Screen.height / 2f, s.z);
		}
	}

	public class AnimationClip : Object
	{
		public float length = 1;
	}
	public class AnimationState
	{
		public float time;
		public AnimationClip clip;
	}

	/// <summary>Plays clips by timing alone: a clip is playing for its length after Play.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		[NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		[NonSerialized] AnimationState playing;
		[NonSerialized] float startTime;

		public void AddClip(AnimationClip c, string name) { states[name] = new AnimationState { clip = c }; }
		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }
		public bool Play()
		{
			// With no clip set, this stub plays a one-second default clip and returns true, where
			// Unity's Play returns false.
			playing = new AnimationState { clip = clip ?? new AnimationClip() };
			startTime = Time.time;
			return true;
		}
		public bool Play(string name)
		{
			if (!states.TryGetValue(name, out AnimationState s)) return false;
			playing = s;
			startTime = Time.time - s.time;
			return true;
		}
		public void Stop() { playing = null; }
		public bool isPlaying { get { return playing != null && Time.time - startTime < playing.clip.length; } }
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		[NonSerialized] float startTime = float.NegativeInfinity;
		public void Play() { startTime = Time.time; }
		public bool isPlaying { get { return clip && Time.time - startTime < clip.length; } }
		/// <summary>
		/// The body is empty here, where Unity makes a temporary object that plays the clip at that
		/// point; no sound state is kept.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}
	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public int emitted;
		/// <summary>
		/// Emit only counts calls here, unlike Unity's legacy emitter, which spawns particles.
		/// </summary>
		public void Emit() { emitted++; }
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
	}
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
	}
}
