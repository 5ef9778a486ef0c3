// A stand-in for the Unity engine: objects, components and the messages the engine sends them.
// Only the members that the game's scripts, the example and the tests call; no renderer,
// physics or audio output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			Engine.Destroy((GameObject)obj);
		}

		/// <summary>
		/// Keeps the object's game object; a scene load destroys only the roots not kept.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject;
			(gameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool destroyed;
		bool isActive = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.Objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		internal IEnumerable<MonoBehaviour> Scripts
		{
			get { return components.OfType<MonoBehaviour>().ToArray(); }
		}

		internal IEnumerable<GameObject> Children
		{
			get { return Engine.Objects.Where(o => o.transform.parent == transform).ToArray(); }
		}

		/// <summary>
		/// Unity 3's own flag of this object alone; a change sends OnEnable or OnDisable, and
		/// deactivating ends the object's coroutines.
		/// </summary>
		public bool active
		{
			get { return isActive; }
			set
			{
				if (isActive == value)
				{
					return;
				}
				isActive = value;
				if (!value)
				{
					Engine.StopCoroutines(this);
				}
				foreach (MonoBehaviour script in Scripts)
				{
					if (script.awake)
					{
						Engine.Send(script, value ? "OnEnable" : "OnDisable");
					}
				}
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (GameObject child in Children)
			{
				child.SetActiveRecursively(state);
			}
		}

		/// <summary>
		/// A script added wakes with the rest of its scene, once the scene is built.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour)
			{
				Engine.pending.Add(component as MonoBehaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Calls the named method, private ones too, on each script of this object; with the value
		/// when the method takes one.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in Scripts)
			{
				Engine.Send(script, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public GUIText guiText
		{
			get { return gameObject.GetComponent<GUIText>(); }
		}

		public Rigidbody rigidbody
		{
			get { return gameObject.GetComponent<Rigidbody>(); }
		}

		public bool active
		{
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public bool CompareTag(string tag)
		{
			return gameObject.tag == tag;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake;
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
		}

		/// <summary>
		/// Turns by Euler degrees about the local axes.
		/// </summary>
		public void Rotate(Vector3 eulerAngles)
		{
			rotation = rotation * Quaternion.Euler(eulerAngles);
		}
	}

	public class GUIText : Behaviour
	{
		// The stand-in's own: a fixed screen and glyph size, in pixels.
		const float ScreenWidth = 480f, ScreenHeight = 320f, GlyphWidth = 12f, GlyphHeight = 24f;

		public string text = "";

		/// <summary>
		/// The position is in viewport coordinates, as Unity places a GUIText; the rectangle
		/// grows right and up from there with the text's length.
		/// </summary>
		public Rect GetScreenRect()
		{
			return new Rect(transform.position.x * ScreenWidth, transform.position.y * ScreenHeight, text.Length * GlyphWidth, GlyphHeight);
		}
	}

	public class GUITexture : Behaviour
	{
	}

	/// <summary>
	/// Plays nothing: starting and stopping are written to standard output.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("Sound started: " + gameObject.name);
		}

		public void Stop()
		{
			if (isPlaying)
			{
				Console.WriteLine("Sound stopped: " + gameObject.name);
			}
			isPlaying = false;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class Collider : Component
	{
	}
}
