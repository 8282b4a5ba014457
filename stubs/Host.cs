// Stand-in for the Unity engine's player loop: not Unity API, but the host side that example/ and the
// tests drive. It keeps the scenes in build order, loads them, and runs frames of 0.02 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal const float frame_length = 0.02f;

		// The loaded scene's objects; null until the first scene is loaded.
		public static List<GameObject> objects;
		internal static bool building;
		public static bool quit;

		static readonly List<string> names = new List<string>();
		static readonly List<Action> builders = new List<Action>();
		internal static int current = -1;
		internal static int pending = -1;

		static double clock;
		static int frames;
		static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		class Timer
		{
			public MonoBehaviour owner;
			public double due;
			public int frame;
			public Action act;
		}

		public static void add_scene(string name, Action build)
		{
			names.Add(name);
			builders.Add(build);
		}

		internal static int scene_index(string name)
		{
			return names.IndexOf(name);
		}

		internal static IEnumerable<GameObject> scene()
		{
			return objects == null ? Enumerable.Empty<GameObject>() : objects.ToList();
		}

		// One frame: a scene load asked for since the last frame, pending Starts, Updates, then due
		// Invokes and coroutine steps.
		public static void frame()
		{
			if (pending >= 0)
			{
				load();
			}
			frames++;
			clock += Time.deltaTime;
			foreach (string step in new[] { "Start", "Update" })
			{
				foreach (GameObject g in scene())
				{
					foreach (MonoBehaviour m in g.behaviours())
					{
						if (g.in_scene && g.active && m.enabled && m.started == (step == "Update"))
						{
							m.started = true;
							m.call(step);
						}
					}
				}
			}
			foreach (Timer t in timers.ToList())
			{
				if (timers.Contains(t) && t.frame < frames && clock + 1e-4 >= t.due)
				{
					timers.Remove(t);
					t.act();
				}
			}
		}

		public static void run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frame_length); i++)
			{
				frame();
			}
		}

		static void load()
		{
			foreach (GameObject g in scene())
			{
				g.in_scene = false;
				g.destroyed = true;
			}
			timers.Clear();
			current = pending;
			pending = -1;
			Console.WriteLine("scene: " + names[current]);
			objects = new List<GameObject>();
			building = true;
			builders[current]();
			building = false;
			foreach (GameObject g in scene())
			{
				foreach (MonoBehaviour m in g.behaviours())
				{
					m.wake();
				}
			}
		}

		internal static void later(MonoBehaviour owner, float delay, Action act)
		{
			timers.Add(new Timer { owner = owner, due = clock + delay, frame = frames, act = act });
		}

		internal static void step(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext())
				{
					return;
				}
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			later(owner, wait == null ? 0 : wait.seconds, () => step(owner, routine));
		}

		internal static void forget(GameObject g)
		{
			timers.RemoveAll(t => t.owner.gameObject == g);
		}

		// A method of that name, public or not, with no parameter or one.
		internal static MethodInfo method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[key] = found;
			}
			return found;
		}

		// As Unity does, an exception in a script is logged and the frame goes on.
		internal static void invoke(MethodInfo method, object target, object[] args)
		{
			try
			{
				method.Invoke(target, args);
			}
			catch (Exception e)
			{
				e = e.InnerException ?? e;
				Debug.LogError(e.GetType().Name + ": " + e.Message);
			}
		}

		// Prints what the screen would show of a scene object; nothing while a scene is being built.
		internal static void show(GameObject g, string line)
		{
			if (g.live)
			{
				Console.WriteLine(line);
			}
		}
	}
}
