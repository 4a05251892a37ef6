// A plain stand-in for the Unity engine, the host of these scripts: it is not Unity and does not
// render, play sound or load scenes. It holds the members the scripts call, and StandInHost does
// the host's part: frames, keys and what the inspector sets.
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

		public string name { get; set; }

		public static implicit operator bool(Object obj) => obj is { destroyed: false };

		public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

		/// <summary>
		/// Copies the original's object with its children and components, then wakes the copies.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			var component = original as Component;
			GameObject source = component ? component.gameObject : original as GameObject;
			GameObject copy = GameObject.Copy(source, parent);
			copy.name = source.name + "(Clone)";
			copy.Wake();
			return component ? (T)(Object)copy.components[source.components.IndexOf(component)] : copy as T;
		}

		public static void Destroy(Object obj)
		{
			if (!obj)
			{
				return;
			}

			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList())
				{
					Destroy(child.gameObject);
				}

				foreach (Component c in go.components.ToList())
				{
					Destroy(c);
				}

				go.transform.SetParent(null);
				GameObject.live.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour { awake: true })
				{
					StandInHost.Send(c, "OnDestroy");
				}

				c.gameObject.components.Remove(c);
			}
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> live = new();
		internal readonly List<Component> components = new();

		public GameObject(string name) : this(name, typeof(Transform))
		{
		}

		private GameObject(string name, Type transformType)
		{
			this.name = name;
			Attach((Component)Activator.CreateInstance(transformType));
			live.Add(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			Wake();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A Transform type replaces the object's Transform, as a RectTransform does in Unity.
		/// </summary>
		public T AddComponent<T>() where T : Component
		{
			var component = (T)Attach((Component)Activator.CreateInstance(typeof(T)));
			Wake();
			return component;
		}

		private Component Attach(Component component)
		{
			component.gameObject = this;
			if (component is Transform t)
			{
				components.Remove(transform);
				transform = t;
				components.Insert(0, t);
			}
			else
			{
				components.Add(component);
			}

			return component;
		}

		/// <summary>
		/// Calls Awake on the behaviours not yet awake, here and below, while the object is active.
		/// </summary>
		internal void Wake()
		{
			if (!activeInHierarchy)
			{
				return;
			}

			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => !b.awake).ToList())
			{
				behaviour.awake = true;
				StandInHost.Send(behaviour, "Awake");
			}

			foreach (Transform child in transform.children.ToList())
			{
				child.gameObject.Wake();
			}
		}

		/// <summary>
		/// A copy made as Unity's Instantiate makes it: new components with the serialized fields of
		/// the originals, so each copy runs its own constructor.
		/// </summary>
		internal static GameObject Copy(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name, original.transform.GetType()) { activeSelf = original.activeSelf };
			foreach (Component component in original.components)
			{
				Component target = component is Transform ? copy.transform : copy.Attach((Component)Activator.CreateInstance(component.GetType()));
				StandInHost.CopySerialized(component, target);
			}

			copy.transform.SetParent(parent);
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, copy.transform);
			}

			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponentInChildren<T>()
		{
			T found = gameObject.GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
			{
				found = transform.GetChild(i).GetComponentInChildren<T>();
			}

			return found;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake;
		internal bool started;
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			var instance = (T)Activator.CreateInstance(typeof(T));
			StandInHost.Send(instance, "Awake");
			return instance;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new();

		[field: SerializeField]
		public Vector3 position { get; set; }
		public Transform parent { get; private set; }
		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		[field: SerializeField]
		public Vector2 sizeDelta { get; set; }

		/// <summary>
		/// The rect is centred on the pivot.
		/// </summary>
		public Rect rect => new(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
	}

	[Serializable]
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	[Serializable]
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
			min = new Vector2(x, y);
			max = new Vector2(x + width, y + height);
		}

		public Vector2 min { get; }
		public Vector2 max { get; }
	}

	public class Camera : Behaviour
	{
		[field: SerializeField]
		public int targetDisplay { get; set; }
	}

	/// <summary>
	/// The host builds the displays into <see cref="displays"/>.
	/// </summary>
	public class Display
	{
		public static Display[] displays = { new() };

		public bool active { get; private set; }

		public void Activate() => active = true;
	}

	public class AudioClip : Object
	{
		private AudioClip()
		{
		}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new() { name = name };
	}

	public class AudioSource : Behaviour
	{
		[field: SerializeField]
		public AudioClip clip { get; set; }
		[field: SerializeField]
		public float volume { get; set; } = 1;
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; }
	}

	/// <summary>
	/// Loads a text asset from the folder Resources beside the program, as a .txt file.
	/// </summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
		}
	}

	public static class Application
	{
		public static string persistentDataPath => Path.Combine(AppContext.BaseDirectory, "PersistentData");
	}

	public static class Random
	{
		private static readonly System.Random _random = new();

		public static float value => (float)_random.NextDouble();

		/// <summary>
		/// The max is excluded.
		/// </summary>
		public static int Range(int min, int max) => _random.Next(min, max);

		public static float Range(float min, float max) => min + value * (max - min);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		None,
		Return,
	}

	public static class Input
	{
		internal static KeyCode[] keysDown = { };

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SpaceAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class CreateAssetMenuAttribute : Attribute
	{
		public string menuName { get; set; }
		public string fileName { get; set; }
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
		Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
		Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
		Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
		ChineseTraditional, Unknown,
	}

	/// <summary>
	/// What the host does beyond Unity's API.
	/// </summary>
	public static class StandInHost
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>
		/// One frame: calls Start once on each live behaviour of an active object that has not
		/// started, then Update, with <paramref name="keysDown"/> pressed in this frame.
		/// </summary>
		public static void Frame(float deltaTime, params KeyCode[] keysDown)
		{
			Time.deltaTime = deltaTime;
			Input.keysDown = keysDown;
			List<MonoBehaviour> behaviours = GameObject.live.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
			{
				if (behaviour && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}

			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour && behaviour.gameObject.activeInHierarchy)
				{
					Send(behaviour, "Update");
				}
			}
		}

		/// <summary>
		/// Sets a [SerializeField] private field, as the inspector does; base types are searched too.
		/// </summary>
		public static void SetField(object target, string field, object value) => FieldOf(target.GetType(), field).SetValue(target, value);

		private static FieldInfo FieldOf(Type type, string field) => type.GetField(field, Members) ?? FieldOf(type.BaseType, field);

		/// <summary>
		/// Calls the message method of that name, private or inherited, if there is one.
		/// </summary>
		internal static void Send(object target, string message)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(message, Members, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}

		internal static void CopySerialized(Component from, Component to)
		{
			for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(Members).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
				{
					field.SetValue(to, field.GetValue(from));
				}
			}
		}
	}
}

namespace UnityEngine.Device
{
	/// <summary>
	/// The alias target of the scripts' Screen; they call none of its members.
	/// </summary>
	public static class Screen
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		private static Scene _active = new() { name = "Main" };

		public static event Action<Scene, Scene> activeSceneChanged;

		public static Scene CreateScene(string name) => new() { name = name };

		public static bool SetActiveScene(Scene scene)
		{
			Scene previous = _active;
			_active = scene;
			activeSceneChanged?.Invoke(previous, scene);
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick { get; } = new();

		public class ButtonClickedEvent
		{
			private Action _listeners;

			public void AddListener(Action listener) => _listeners += listener;

			public void Invoke() => _listeners?.Invoke();
		}
	}
}

namespace TMPro
{
	public class TMP_Text : UnityEngine.Behaviour
	{
		[field: UnityEngine.SerializeField]
		public string text { get; set; }
	}
}
