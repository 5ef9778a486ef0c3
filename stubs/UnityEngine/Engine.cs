// A stand-in for the Unity engine: scene loads, frames, coroutines, time, input and saved
// settings, done plainly, the way Unity does them. Engine is the stand-in's own; the host uses it
// to play its part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The stand-in's own (Unity has no such class): what the host calls to run the game.
	/// </summary>
	public static class Engine
	{
		/// <summary>
		/// The stand-in's own: set by the host to build the named scene's objects, as a scene file
		/// would.
		/// </summary>
		public static Action<string> SceneBuilder;

		/// <summary>
		/// The stand-in's own: every live object, in the order made.
		/// </summary>
		public static readonly List<GameObject> Objects = new List<GameObject>();

		/// <summary>
		/// The stand-in's own: set by Application.Quit, so that the host ends the run.
		/// </summary>
		public static bool QuitCalled { get; internal set; }

		internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		internal static string levelToLoad;
		static readonly List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
		}

		/// <summary>
		/// The stand-in's own: destroys every object and clears time, input, saved settings and
		/// any load asked for, so that a run starts as a fresh install.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in Objects.ToArray())
			{
				Destroy(gameObject);
			}
			pending.Clear();
			routines.Clear();
			levelToLoad = null;
			QuitCalled = false;
			Application.loadedLevelName = null;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Input.acceleration = Vector3.zero;
			Input.touches = new Touch[0];
			Input.keyDown = null;
			PlayerPrefs.ints.Clear();
		}

		/// <summary>
		/// The stand-in's own: loads the named scene now. Every root not kept by DontDestroyOnLoad
		/// is destroyed with its children, the host builds the scene, and its scripts wake in the
		/// order they were made: Awake, then OnEnable on an active object.
		/// </summary>
		public static void LoadLevel(string name)
		{
			levelToLoad = null;
			foreach (GameObject gameObject in Objects.ToArray())
			{
				if (gameObject.transform.parent == null && !gameObject.kept)
				{
					Destroy(gameObject);
				}
			}
			Application.loadedLevelName = name;
			SceneBuilder(name);
			MonoBehaviour[] waking = pending.ToArray();
			pending.Clear();
			foreach (MonoBehaviour script in waking)
			{
				script.awake = true;
				Send(script, "Awake");
				if (script.gameObject.active)
				{
					Send(script, "OnEnable");
				}
			}
		}

		/// <summary>
		/// The stand-in's own: runs one frame of the given length. Time moves by it times the time
		/// scale; each script on an active object gets Start once, then Update; coroutines whose
		/// wait is over go on; the frame's input ends; a load asked for takes effect.
		/// </summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject gameObject in Objects.ToArray())
			{
				foreach (MonoBehaviour script in gameObject.Scripts)
				{
					if (gameObject.active && !gameObject.destroyed)
					{
						if (!script.started)
						{
							script.started = true;
							Send(script, "Start");
						}
						Send(script, "Update");
					}
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routines.Contains(routine) && Time.time >= routine.resumeAt)
				{
					Step(routine);
				}
			}
			Input.touches = new Touch[0];
			Input.keyDown = null;
			if (levelToLoad != null)
			{
				LoadLevel(levelToLoad);
			}
		}

		internal static void Destroy(GameObject gameObject)
		{
			if (gameObject.destroyed)
			{
				return;
			}
			foreach (GameObject child in gameObject.Children)
			{
				Destroy(child);
			}
			// Deactivating sends OnDisable and ends the object's coroutines.
			gameObject.active = false;
			gameObject.destroyed = true;
			Objects.Remove(gameObject);
		}

		/// <summary>
		/// Calls the named method, private ones too, if the script has it.
		/// </summary>
		internal static void Send(MonoBehaviour script, string message, object value = null)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}

		/// <summary>
		/// Runs to the first yield at once; after a WaitForSeconds, goes on once that much scaled
		/// time has passed.
		/// </summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Step(new Routine { owner = owner, body = body });
		}

		static void Step(Routine routine)
		{
			routines.Remove(routine);
			if (routine.body.MoveNext())
			{
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routine.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
				routines.Add(routine);
			}
		}

		internal static void StopCoroutines(GameObject gameObject)
		{
			routines.RemoveAll(routine => routine.owner.gameObject == gameObject);
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			routines.RemoveAll(routine => routine.owner == owner);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}

		public static void Quit()
		{
			Engine.QuitCalled = true;
		}
	}

	/// <summary>
	/// Set by the host: a touch that begins and a key pressed last one frame; acceleration holds
	/// until changed.
	/// </summary>
	public static class Input
	{
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];

		/// <summary>
		/// The stand-in's own: the key pressed this frame.
		/// </summary>
		public static KeyCode? keyDown;

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keyDown == key;
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase
	{
		Began
	}

	public enum KeyCode
	{
		Escape,
		Menu,
		Pause
	}

	/// <summary>
	/// Kept in memory; a key never set reads 0.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// From min up to, not including, max.
		/// </summary>
		public static int RandomRange(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class iPhoneSettings
	{
		public static bool screenCanDarken;
	}
}
