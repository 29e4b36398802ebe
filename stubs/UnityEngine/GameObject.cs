// Stand-in for UnityEngine.GameObject (the Unity engine is not available here): components,
// active state and the lifecycle calls that come with activation and destruction.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keepOnLoad;
		internal bool building;
		Transform transformValue;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool building)
		{
			this.name = name;
			this.building = building;
			transformValue = (Transform)AttachNew(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform { get { return transformValue; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || building || !activeSelfValue)
					return false;
				Transform parent = transformValue.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (destroyed || activeSelfValue == value)
				return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (!was && activeInHierarchy)
				Activate();
			else if (was && !activeInHierarchy)
				Deactivate();
		}

		internal void Activate()
		{
			foreach (Component comp in components.ToArray())
			{
				if (comp.destroyed || !activeInHierarchy)
					return;
				if (comp is MonoBehaviour mb)
					mb.Wake();
			}
			foreach (Transform child in transformValue.children.ToArray())
				if (child.gameObject.activeSelfValue && activeInHierarchy)
					child.gameObject.Activate();
		}

		void Deactivate()
		{
			foreach (Component comp in components.ToArray())
			{
				if (comp is MonoBehaviour mb)
				{
					mb.StopAllCoroutines();
					if (mb.awoken && mb.enabledValue)
						mb.Call("OnDisable");
				}
			}
			foreach (Transform child in transformValue.children.ToArray())
				if (child.gameObject.activeSelfValue)
					child.gameObject.Deactivate();
		}

		internal Component AttachNew(Type type)
		{
			Component comp = (Component)Activator.CreateInstance(type, true);
			comp.owner = this;
			components.Add(comp);
			return comp;
		}

		public T AddComponent<T>() where T : Component
		{
			Component comp = AttachNew(typeof(T));
			if (activeInHierarchy && comp is MonoBehaviour mb)
				mb.Wake();
			return (T)comp;
		}

		internal void RemoveComponent(Component comp)
		{
			Detach(comp, activeInHierarchy);
			components.Remove(comp);
		}

		static void Detach(Component comp, bool wasActive)
		{
			if (comp is MonoBehaviour mb)
			{
				mb.StopAllCoroutines();
				if (wasActive && mb.awoken && mb.enabledValue)
					mb.Call("OnDisable");
				if (mb.awoken)
					mb.Call("OnDestroy");
			}
			comp.destroyed = true;
		}

		internal void DestroyTree()
		{
			if (destroyed)
				return;
			bool wasActive = activeInHierarchy;
			foreach (Transform child in transformValue.children.ToArray())
				child.gameObject.DestroyTree();
			foreach (Component comp in components.ToArray())
				Detach(comp, wasActive);
			transformValue.SetParent(null);
			destroyed = true;
			Engine.objects.Remove(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component comp in components)
				if (comp is T t)
					return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		}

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
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transformValue.children)
				child.gameObject.Collect(found, includeInactive);
		}

		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component defines is skipped silently, whereas Unity's SendMessage
			// reports an error by default when nothing receives it.
			foreach (Component comp in components.ToArray())
				if (comp is MonoBehaviour mb)
					mb.Call(methodName, value == null ? null : new[] { value });
		}
	}
}
