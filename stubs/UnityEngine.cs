// Stand-in for the Unity engine's scripting API (UnityEngine), which no registry serves: a plain object
// tree with the engine's messages, frames, PlayerPrefs kept in memory, and audio that only logs, as no
// sound device is there. Only what src/ calls, plus Engine.Frame and Engine.Reset, which the start uses
// to play the engine's part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// The engine's null rule: a destroyed object equals null and is false.
		public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => this == other as Object;
		public override int GetHashCode() => base.GetHashCode();

		// A GameObject goes with its components and children.
		public static void Destroy(Object obj)
		{
			// Destruction happens at once here and sends no OnDisable or OnDestroy; Unity waits
			// until after the current frame's updates and sends both.
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					Destroy(child.gameObject);
				go.comps.ForEach(c => c.destroyed = true);
				go.transform.SetParent(null);
				GameObject.all.Remove(go);
			}
		}

		/// <summary>
		/// Only a GameObject is accepted here, a component throwing InvalidCastException; Unity
		/// also takes a component and keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		public static T[] FindObjectsOfType<T>() where T : Object =>
			GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<T>()).ToArray();
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> comps = new List<Component>();
		internal bool kept;
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			comps.Add(transform);
			all.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			MonoBehaviour[] wereActive = GetComponentsInChildren<MonoBehaviour>();
			activeSelf = value;
			foreach (MonoBehaviour behaviour in value ? GetComponentsInChildren<MonoBehaviour>().Except(wereActive) : wereActive)
				behaviour.Activate(value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			comps.Add(component);
			if (component is MonoBehaviour behaviour && activeInHierarchy)
				behaviour.Activate(true);
			return component;
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			found.AddRange(comps.OfType<T>());
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found, includeInactive);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
		bool awoken;
		internal bool started;

		// The engine finds its messages by name, whatever their access.
		internal void Send(string message)
		{
			if (!destroyed)
				GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);
		}

		internal void Activate(bool on)
		{
			if (on && !awoken)
			{
				awoken = true;
				Send("Awake");
			}
			Send(on ? "OnEnable" : "OnDisable");
		}

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	// Stand-in only: the engine's frame loop.
	public static class Engine
	{
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();

		// A frame of dt seconds: a scene load asked for since the last frame, then Start where due,
		// Update, and the Invokes whose time has come.
		public static void Frame(float dt)
		{
			SceneManagement.SceneManager.Apply();
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Send("Start");
			}
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
				behaviour.Send("Update");
			foreach (var due in invokes.Where(i => i.due <= Time.time).ToArray())
			{
				invokes.Remove(due);
				due.target.Send(due.method);
			}
		}

		// A new run of the game: every object goes, kept ones too, and time starts again.
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray())
				Object.Destroy(go);
			invokes.Clear();
			Time.timeScale = 1;
			Time.time = 0;
			SceneManagement.SceneManager.Reset();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		/// <summary>
		/// Only logs, and the run goes on; Unity's Application.Quit ends a built player.
		/// </summary>
		public static void Quit() => Debug.Log("Application.Quit: the game quits");
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) => prefs.TryGetValue(key, out object value) && value is T found ? found : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Resources
	{
		// An audio clip is Resources/<path>.wav beside the build.
		public static T Load<T>(string path) where T : Object
		{
			// Reads a .wav file from disk and gives null for any type but AudioClip, unlike Unity,
			// which loads assets built from its Resources folders.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
			return typeof(T) == typeof(AudioClip) && File.Exists(file) ? new AudioClip { name = Path.GetFileName(path) } as T : null;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool mute, loop, playOnAwake = true;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying stays true until Stop, even for a clip that doesn't loop; in Unity it
			// turns false when the clip ends.
			isPlaying = clip;
			Log(loop ? "loops" : "plays", clip);
		}

		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip oneShot) => Log("plays once", oneShot);

		void Log(string what, AudioClip played) =>
			Debug.Log($"Sound {what}: {(played ? played.name : "no clip")}, volume {volume}{(mute ? ", muted" : "")}");
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}
}
