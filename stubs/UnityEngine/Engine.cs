// Host side of the engine stand-in (Unity is the host and is not rebuilt here): the frame loop
// that the start and the tests call, prefabs registered by name, the scene builder that
// SceneManager.LoadScene runs again, and the keys pressed during a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static List<Action> later = new List<Action>();
		static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();

		public static Action SceneBuilder;
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool QuitRequested;

		public static void Later(Action action)
		{
			later.Add(action);
		}

		public static void Frame(float deltaTime = 1f / 30f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			keysDown.Clear();
			keysDown.UnionWith(keysNext);
			keysNext.Clear();
			// A coroutine resumes once a frame; one started since the last frame runs in this one.
			foreach (MonoBehaviour mb in Behaviours())
				foreach (Coroutine co in mb.coroutines)
					co.ranThisFrame = false;
			List<Action> actions = later;
			later = new List<Action>();
			foreach (Action action in actions)
				action();
			foreach (MonoBehaviour mb in Running())
			{
				if (!mb.started && IsRunning(mb))
				{
					mb.started = true;
					mb.Call("Start");
				}
			}
			foreach (MonoBehaviour mb in Running())
				if (mb.started && IsRunning(mb))
					mb.Call("Update");
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
					mb.StepCoroutines();
		}

		public static void Run(float seconds, float deltaTime = 1f / 30f)
		{
			float end = Time.time + seconds - deltaTime / 2;
			while (Time.time < end)
				Frame(deltaTime);
		}

		static bool IsRunning(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.awoken && mb.enabledValue && mb.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		static List<MonoBehaviour> Running()
		{
			return Behaviours().Where(IsRunning).ToList();
		}

		public static void Broadcast(string method, params object[] args)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
					mb.Call(method, args);
		}

		public static void RegisterPrefab(string path, GameObject prefab)
		{
			prefabs[path] = prefab;
		}

		public static void PressKey(KeyCode key)
		{
			keysNext.Add(key);
		}

		// Destroys the scene's objects (not those kept with DontDestroyOnLoad) and builds it again.
		internal static void ReloadScene()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad && !prefabs.ContainsValue(go))
					go.DestroyTree();
			if (SceneBuilder != null)
				SceneBuilder();
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					go.DestroyTree();
			objects.Clear();
			prefabs.Clear();
			later.Clear();
			keysNext.Clear();
			keysDown.Clear();
			PlayerPrefs.DeleteAll();
			OpenedUrls.Clear();
			QuitRequested = false;
			Time.time = 0;
			Time.deltaTime = 0;
			SceneBuilder = null;
			AndroidJavaObject.Calls.Clear();
		}

		// Creates an object with T and fills T's null public fields of a Component or GameObject
		// type with child objects carrying them, as a scene file would; the game's own components
		// made that way get their fields filled too. setup runs before Awake.
		public static T Create<T>(string name, GameObject parent = null, Action<T> setup = null) where T : Component
		{
			GameObject go = new GameObject(name, true);
			if (parent != null)
				go.transform.SetParent(parent.transform);
			T comp = (T)go.AttachNew(typeof(T));
			Fill(comp, new List<Type> { typeof(T) });
			if (setup != null)
				setup(comp);
			go.building = false;
			if (go.activeInHierarchy)
				go.Activate();
			return comp;
		}

		static void Fill(Component comp, List<Type> chain)
		{
			foreach (FieldInfo f in comp.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(comp) != null)
					continue;
				if (f.FieldType == typeof(GameObject))
				{
					GameObject child = new GameObject(f.Name);
					child.transform.SetParent(comp.transform);
					f.SetValue(comp, child);
				}
				else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.FieldType != typeof(Transform) && !chain.Contains(f.FieldType))
				{
					GameObject child = new GameObject(f.Name);
					child.transform.SetParent(comp.transform);
					Component c = child.AttachNew(f.FieldType);
					f.SetValue(comp, c);
					if (f.FieldType.Assembly != typeof(Engine).Assembly && chain.Count < 4)
						Fill(c, new List<Type>(chain) { f.FieldType });
				}
			}
		}
	}
}
