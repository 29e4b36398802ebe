// Stand-in for the small Unity classes the scripts call (the Unity engine is not available here):
// time, logging, settings that only hold values, input, PlayerPrefs in memory, Resources, audio
// that keeps state without sound, and the Android bridge recording the calls made to the device.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
	}

	public static class Application
	{
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// The URL is only recorded in Engine.OpenedUrls, and Quit only sets Engine.QuitRequested,
		/// whereas Unity opens the link and closes the player.
		/// </summary>
		public static void OpenURL(string url) { Engine.OpenedUrls.Add(url); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// These are fixed, settable strings here, whereas Unity reports the real device's values
		/// and lets scripts only read them.
		/// </summary>
		public static string deviceModel { get; set; } = "Stand-in device";
		public static string deviceUniqueIdentifier { get; set; } = "stand-in-device-id";
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the life of the process, whereas Unity's PlayerPrefs are
		/// kept on disk between runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public static class Resources
	{
		// A GameObject registered by the host under that path, else a text file under Resources/
		// beside the program, else null.
		public static Object Load(string path)
		{
			if (Engine.prefabs.TryGetValue(path, out GameObject prefab))
				return prefab;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (string ext in new[] { ".txt", ".json", ".bytes" })
			{
				string file = Path.Combine(dir, path + ext);
				if (File.Exists(file))
					return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			}
			return null;
		}
	}

	public enum KeyCode
	{
		None, Return, Escape, Space
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public sealed class AudioClip : Object { }

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play and Stop only flip isPlaying, and no sound is made. isPlaying also stays true after
		/// the clip would end, unlike Unity, where it turns false when a clip that does not loop
		/// finishes.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class Camera : Behaviour { }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class BoxCollider : Collider { }

	public sealed class Texture2D : Object { }

	public class AndroidJavaObject
	{
		// Every call made to the device: class name, method (or static field) and arguments.
		public static readonly List<object[]> Calls = new List<object[]>();
		protected readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			Calls.Add(new object[] { className, fieldName, new object[0] });
			return typeof(FieldType) == typeof(AndroidJavaObject) ? (FieldType)(object)new AndroidJavaObject(className + "." + fieldName) : default(FieldType);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Calls.Add(new object[] { className, methodName, args });
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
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
		public static Scene GetActiveScene() { return new Scene { name = "Main" }; }

		// The scene is loaded again at the start of the next frame, as Unity loads it after the
		// current one.
		public static void LoadScene(string sceneName) { Engine.Later(Engine.ReloadScene); }
	}
}
