// Stand-in for the Unity engine: its value types and static services (time, screen, application,
// log, random). What they would show is printed instead.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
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

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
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

		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}
	}

	public static class Random
	{
		static readonly System.Random numbers = new System.Random();

		public static int Range(int min, int max)
		{
			return numbers.Next(min, max);
		}
	}

	public static class Time
	{
		static float scale = 1;

		public static float timeScale
		{
			get { return scale; }
			set
			{
				if (scale != value)
				{
					scale = value;
					Console.WriteLine("time scale: " + value.ToString(CultureInfo.InvariantCulture));
				}
			}
		}

		/// <summary>
		/// A fixed 0.02 s times timeScale here. Unity measures the real time of each frame.
		/// </summary>
		public static float deltaTime { get { return Host.frame_length * scale; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("log: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("error: " + message);
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen
	{
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("url: " + url);
		}

		public static void Quit()
		{
			// Only prints and sets Host.quit here. Unity closes the player.
			Console.WriteLine("quit");
			Host.quit = true;
		}

		public static void LoadLevel(int index)
		{
			Host.pending = index;
		}

		public static int loadedLevel { get { return Host.current; } }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Loads at the end of this frame, as Unity does.
		public static void LoadScene(string sceneName)
		{
			if (Host.scene_index(sceneName) < 0)
			{
				Debug.LogError("Scene '" + sceneName + "' is not in the build settings");
				return;
			}
			Host.pending = Host.scene_index(sceneName);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string shown = "";
		public Color color;

		public string text
		{
			get { return shown; }
			set
			{
				if (shown != value)
				{
					shown = value;
					Host.show(gameObject, "text: " + name + " = " + value);
				}
			}
		}
	}

	public class Image : Behaviour
	{
		Sprite shown;
		public float fillAmount = 1;

		public Sprite sprite
		{
			get { return shown; }
			set
			{
				if (shown != value)
				{
					shown = value;
					Host.show(gameObject, "sprite: " + name + " = " + value.name);
				}
			}
		}
	}
}
