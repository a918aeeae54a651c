// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), which can't run here: only the members
// that BRAVITO's scripts, its own classes and the example call. There is no sound device, so AudioSource
// prints a line a call instead of sounding.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, position, rotation, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			foreach (Component component in source.components)
				if (!(component is Transform))
					copy.Attach((Component)component.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.parent = parent;
			return copy;
		}

		/// <summary>
		/// This stub removes the object at once and takes only a GameObject. Unity destroys at the
		/// end of the frame and also takes components.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gone = (GameObject)obj;
			gone.transform.parent = null;
			GameObject.scene.Remove(gone);
		}

		// No scene loads here, so there is nothing to keep.
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// The newest, so that a new scene (each test builds one) hides the one before it.
		public static GameObject FindWithTag(string tag)
		{
			return scene.FindLast(gameObject => gameObject.tag == tag);
		}

		// Calls the named method on each component, private and inherited ones too, as Unity does.
		public void SendMessage(string methodName)
		{
			// A message that no component takes is dropped silently here. Unity by default logs an
			// error for it.
			foreach (Component component in components.ToArray())
				for (Type type = component.GetType(); type != null; type = type.BaseType)
				{
					MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
					if (method != null)
					{
						method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
						break;
					}
				}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform FindChild(string name)
		{
			return children.Find(child => child.gameObject.name == name);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion { w = 1 };
	}

	// The example advances the clock, a frame at a time.
	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Resources
	{
		// What the example has loaded, by path.
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			assets.TryGetValue(path, out Object asset);
			return asset;
		}
	}

	// Blank placeholders: the art is missing.
	public class Material : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Print("Play", clip);
		}

		public void Stop()
		{
			isPlaying = false;
			Print("Stop", clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Print("PlayOneShot", clip);
		}

		void Print(string call, AudioClip played)
		{
			Console.WriteLine(gameObject.name + ": " + call + (played == null ? "" : " " + played.name) + (mute ? " (muted)" : ""));
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		float fill = 1;

		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0, 1); }
		}
	}
}
