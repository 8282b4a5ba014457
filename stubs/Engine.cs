// Stand-in for the Unity engine: the objects, components and lifecycle that the game's scripts call,
// doing what Unity does with them. What the screen would show is printed instead (see Host.show).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		// A scene copy of a prefab or object: same tag, copied components whose references to the
		// original are pointed at the copy; it wakes at once.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject original works here, since the argument is cast to GameObject.
			// Unity's Instantiate also clones a component (with its GameObject) or any other
			// Object.
			GameObject source = original as GameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.active = source.active;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component c in source.components)
			{
				// A shallow copy, so arrays and other objects in fields stay shared with the
				// original. Unity gives the clone its own copies of serialized arrays.
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				if (copy is MonoBehaviour)
				{
					((MonoBehaviour)copy).awoken = ((MonoBehaviour)copy).started = false;
				}
				clone.components.Add(copy);
			}
			foreach (Component copy in clone.components)
			{
				for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(copy);
						if (value == source)
						{
							f.SetValue(copy, clone);
						}
						else if (value is Component && ((Component)value).gameObject == source)
						{
							f.SetValue(copy, clone.components[source.components.IndexOf((Component)value)]);
						}
					}
				}
			}
			if (clone.active)
			{
				Host.show(clone, "show: " + clone.name);
			}
			foreach (MonoBehaviour m in clone.behaviours())
			{
				m.wake();
			}
			return (T)(Object)clone;
		}

		public static void Destroy(Object obj)
		{
			// Acts at once and only on GameObjects. Unity also destroys single components, and it
			// delays the destruction until after the current Update loop.
			GameObject g = (GameObject)obj;
			g.destroyed = true;
			if (g.in_scene)
			{
				Host.show(g, "hide: " + g.name);
				g.in_scene = false;
				Host.objects.Remove(g);
				Host.forget(g);
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in Host.scene())
			{
				foreach (Component c in g.components)
				{
					if (g.active && type.IsInstanceOfType(c))
					{
						return c;
					}
				}
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal bool active = true;
		internal bool in_scene;
		internal readonly List<Component> components = new List<Component>();

		// Made while a scene is loaded, it joins that scene; made before any scene, it is a prefab.
		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			if (Host.objects != null)
			{
				Host.objects.Add(this);
				in_scene = true;
			}
		}

		internal bool live { get { return in_scene && !Host.building; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		internal List<MonoBehaviour> behaviours()
		{
			return components.OfType<MonoBehaviour>().ToList();
		}

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			active = value;
			Host.show(this, (value ? "show: " : "hide: ") + name);
			foreach (MonoBehaviour m in behaviours())
			{
				if (value)
				{
					m.wake();
				}
				else if (m.enabled && live)
				{
					m.call("OnDisable");
				}
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour)
			{
				(c as MonoBehaviour).wake();
			}
			return c;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		/// <summary>
		/// Messages reach inactive objects too here, unlike Unity, which sends no messages to
		/// inactive objects.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour m in behaviours())
			{
				MethodInfo method = Host.method(m.GetType(), methodName);
				if (method != null)
				{
					received = true;
					Host.invoke(method, m, method.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.scene().FirstOrDefault(g => g.active && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			gameObject.SendMessage(methodName, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
				{
					return;
				}
				on = value;
				MonoBehaviour m = this as MonoBehaviour;
				if (m != null && value)
				{
					m.wake();
				}
				else if (m != null && gameObject.active && gameObject.live)
				{
					m.call("OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		internal void call(string methodName)
		{
			MethodInfo method = Host.method(GetType(), methodName);
			if (method != null && method.GetParameters().Length == 0)
			{
				Host.invoke(method, this, null);
			}
		}

		// Awake the first time its object is active in a loaded scene, then OnEnable while enabled.
		internal void wake()
		{
			if (!gameObject.live || !gameObject.active)
			{
				return;
			}
			if (!awoken)
			{
				awoken = true;
				call("Awake");
			}
			if (enabled)
			{
				call("OnEnable");
			}
		}

		public void Invoke(string methodName, float time)
		{
			Host.later(this, time, () => call(methodName));
		}

		/// <summary>
		/// Returns nothing here. Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.step(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Host.method(GetType(), methodName).Invoke(this, null));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
	}

	public class Animator : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		bool muted;

		public bool mute
		{
			get { return muted; }
			set
			{
				if (muted != value)
				{
					muted = value;
					Host.show(gameObject, "mute: " + name + " = " + (value ? "true" : "false"));
				}
			}
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (!muted)
			{
				Host.show(gameObject, "sound: " + clip.name);
			}
		}
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
