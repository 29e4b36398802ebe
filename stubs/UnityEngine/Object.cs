// Stand-in for UnityEngine.Object (the Unity engine is not available here): names, the
// "destroyed object equals null" rule, Instantiate, Destroy and the Find helpers.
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
		string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return Instantiate(original, null);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject source = original is Component c ? c.gameObject : original as GameObject;
			GameObject copy = Cloner.Clone(source, parent);
			if (original is Component)
				return (T)(object)copy.GetComponents<Component>()[source.components.IndexOf((Component)(object)original)];
			return (T)(object)copy;
		}

		/// <summary>
		/// This destroys at once, calling OnDisable and OnDestroy before returning, whereas Unity's
		/// Destroy waits until the end of the current frame; here the object compares equal to null
		/// right after this call.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject go)
				go.DestroyTree();
			else if (obj is Component comp)
				comp.gameObject.RemoveComponent(comp);
		}

		public static void DestroyImmediate(Object obj)
		{
			Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy)
					continue;
				if (go is T t)
					found.Add(t);
				foreach (Component comp in go.components)
					if (comp is T tc)
						found.Add(tc);
			}
			return found.ToArray();
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	// Copies a hierarchy the way Instantiate does: every object and component, the components'
	// serialized field values (public or [SerializeField]; every field for the stand-ins' own
	// components), with references into the copied hierarchy pointing at the copies.
	static class Cloner
	{
		public static GameObject Clone(GameObject source, Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> created = new List<GameObject>();
			GameObject root = CopyTree(source, map, created);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			if (parent != null)
				root.transform.SetParent(parent);
			foreach (GameObject go in created)
				go.building = false;
			if (root.activeInHierarchy)
				root.Activate();
			return root;
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<GameObject> created)
		{
			GameObject copy = new GameObject(source.name, true);
			created.Add(copy);
			copy.activeSelfValue = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component comp in source.components)
			{
				if (comp is Transform)
					continue;
				Component c = copy.AttachNew(comp.GetType());
				if (comp is Behaviour b)
					((Behaviour)c).enabledValue = b.enabledValue;
				map[comp] = c;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map, created).transform.SetParent(copy.transform);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool stub = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != null && t != typeof(Behaviour); t = t.BaseType)
			{
				bool stubType = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0)
						continue;
					if (!f.IsPublic && !stubType && f.GetCustomAttribute<SerializeField>() == null)
						continue;
					if (typeof(Delegate).IsAssignableFrom(f.FieldType) && !stub)
						continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			// Any other reference, such as an instance of a serializable plain class, is shared
			// between the original and the copy, whereas Unity's Instantiate gives the copy its
			// own instance.
			return value;
		}
	}
}
