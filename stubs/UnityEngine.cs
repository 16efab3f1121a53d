// Stand-in for the Unity engine (UnityEngine): the scene of game objects, the component life cycle
// (Awake, Start, Update), coroutines, Resources, PlayerPrefs and Debug, just enough to run the
// game's scripts outside Unity. Time.RunFrame is the host's call that runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Takes a game object out of the scene.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
			{
				gameObject.transform.SetParent(null);
				GameObject.roots.Remove(gameObject);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>
		/// Builds a prefab from Resources.Load into the scene.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent = null) where T : Object
		{
			return (T)(Object)Prefab.Build(((GameObject)(Object)original).source, parent);
		}

		/// <summary>
		/// Stand-in only: empties the scene and stops every coroutine, so that a test starts anew.
		/// </summary>
		public static void DestroyAll()
		{
			GameObject.roots.Clear();
			Time.coroutines.Clear();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal XElement source;
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			roots.Add(this);
		}

		/// <summary>
		/// A prefab: kept out of the scene until it is instantiated.
		/// </summary>
		internal GameObject(XElement source)
		{
			this.source = source;
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)AddComponent(typeof(T));
			component.Call("Awake");
			return component;
		}

		internal Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// The first active object, depth first, named by the path's last part whose parents
		/// carry the path's earlier parts ("Parent/Child").
		/// </summary>
		public static GameObject Find(string path)
		{
			return Find(roots.Select(root => root.transform).ToList(), path.Split('/'));
		}

		private static GameObject Find(IEnumerable level, string[] path)
		{
			foreach (Transform child in level)
			{
				GameObject gameObject = child.gameObject;
				if (!gameObject.active)
				{
					continue;
				}
				GameObject found = gameObject.Matches(path, path.Length - 1) ? gameObject : Find(child, path);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		private bool Matches(string[] path, int index)
		{
			return name == path[index] && (index == 0 || (transform.parent != null && transform.parent.gameObject.Matches(path, index - 1)));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal void Call(string method)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
			{
				info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		private readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 localPosition;

		public Transform parent { get; private set; }

		public void SetParent(Transform newParent)
		{
			if (parent != null)
			{
				parent.children.Remove(this);
			}
			else
			{
				GameObject.roots.Remove(gameObject);
			}
			parent = newParent;
			if (parent != null)
			{
				parent.children.Add(this);
			}
			else
			{
				GameObject.roots.Add(gameObject);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Time.Resume(routine);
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

	public static class Time
	{
		internal static readonly List<(IEnumerator routine, float resumeAt)> coroutines = new List<(IEnumerator, float)>();

		public static float deltaTime { get; private set; }

		public static float time { get; private set; }

		/// <summary>
		/// Stand-in only: the host's call that runs one frame of the given length: Start where it
		/// has not run yet, Update, then the coroutines whose wait is over.
		/// </summary>
		public static void RunFrame(float seconds)
		{
			deltaTime = seconds;
			time += seconds;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject root in GameObject.roots.ToList())
			{
				Collect(root, behaviours);
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				behaviour.Call("Update");
			}
			var due = coroutines.Where(coroutine => coroutine.resumeAt <= time).ToList();
			coroutines.RemoveAll(coroutine => coroutine.resumeAt <= time);
			foreach (var coroutine in due)
			{
				Resume(coroutine.routine);
			}
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				coroutines.Add((routine, time + (wait != null ? wait.seconds : 0f)));
			}
		}

		private static void Collect(GameObject gameObject, List<MonoBehaviour> behaviours)
		{
			if (gameObject.activeSelf)
			{
				behaviours.AddRange(gameObject.components.OfType<MonoBehaviour>());
				foreach (Transform child in gameObject.transform)
				{
					Collect(child.gameObject, behaviours);
				}
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1f, 1f, 1f, 1f); }
		}

		public static Color gray
		{
			get { return new Color(0.5f, 0.5f, 0.5f, 1f); }
		}
	}

	/// <summary>
	/// Placeholder art: only a name.
	/// </summary>
	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>
	/// Remembers the state last played or cross-faded to, and the triggers set.
	/// </summary>
	public class Animator : Component
	{
		public string state;
		public readonly List<string> triggers = new List<string>();

		public void Play(string stateName)
		{
			state = stateName;
		}

		public void CrossFade(string stateName, float normalizedTransitionDuration)
		{
			state = stateName;
		}

		public void SetTrigger(string triggerName)
		{
			triggers.Add(triggerName);
		}
	}

	/// <summary>
	/// Plays nothing: remembers the name of each clip it was given.
	/// </summary>
	public class AudioSource : Component
	{
		public readonly List<string> played = new List<string>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip.name);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working directory, written at every change.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string FILE = "PlayerPrefs.txt";
		private static readonly Dictionary<string, string> values = File.Exists(FILE)
			? File.ReadAllLines(FILE).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return HasKey(key) ? int.Parse(values[key]) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return HasKey(key) ? values[key] : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}

		public static void Save()
		{
			File.WriteAllLines(FILE, values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	/// <summary>
	/// Loads from the Resources folder beside the program: text files as TextAssets, prefabs
	/// (XML, see Prefab) as GameObjects. Sprites, textures and audio clips are blank placeholders
	/// named after the path.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path, Type type)
		{
			string name = Path.GetFileName(path);
			if (type == typeof(Sprite) || type == typeof(Texture) || type == typeof(AudioClip))
			{
				Object art = (Object)Activator.CreateInstance(type);
				art.name = name;
				return art;
			}
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*").FirstOrDefault() : null;
			if (file == null)
			{
				return null;
			}
			if (type == typeof(TextAsset))
			{
				return new TextAsset { name = name, text = File.ReadAllText(file) };
			}
			return new GameObject(XElement.Load(file)) { name = name };
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}
	}
}
