// Stand-in for the Unity engine's values and services: Vector3, Quaternion, Color, Time, Debug,
// Application, PlayerPrefs, Resources, the coroutine waits and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}

	// Kept as its Euler angles: the scripts only set and show rotations.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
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

		public static readonly Color green = new Color(0, 1, 0, 1);
		public static readonly Color white = new Color(1, 1, 1, 1);

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time, deltaTime, realtimeSinceStartup, timeSinceLevelLoad;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName = "";

		/// <summary>
		/// Always false in this stub, unlike Unity, which gives true when running inside the
		/// editor.
		/// </summary>
		public static bool isEditor
		{
			get { return false; }
		}

		// Ends the scene at once; building the next one is the host's part.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			GameObject.scene.Clear();
			MonoBehaviour.EndScene();
			Time.timeSinceLevelLoad = 0;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the life of the process, unlike Unity, which
		/// writes them to persistent storage.
		/// </summary>
		private static Dictionary<string, object> values = new Dictionary<string, object>();

		private static T Get<T>(string key, T defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Get(key, defaultValue);
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			return Get(key, defaultValue);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Get(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		// No assets are held in memory here, so there is nothing to unload.
		public static void UnloadUnusedAssets() {}

		/// <summary>
		/// Reads only a text file named path plus .txt from a Resources folder beside the program,
		/// unlike Unity, which loads assets of any type built into the game.
		/// </summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) {}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) {}
	}

	public class HideInInspector : Attribute {}

	public class SerializeField : Attribute {}
}
