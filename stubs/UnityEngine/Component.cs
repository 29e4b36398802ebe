// Stand-in for UnityEngine.Component, Behaviour, MonoBehaviour and Transform (the Unity engine is
// not available here): lifecycle messages called by name as Unity does, and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public T GetComponent<T>() { return owner.GetComponent<T>(); }

		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }

		public T GetComponentInChildren<T>(bool includeInactive = false) { return owner.GetComponentInChildren<T>(includeInactive); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value)
					return;
				enabledValue = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && !destroyed && gameObject.activeInHierarchy)
					mb.Call(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public sealed class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float waitUntil;
		internal Coroutine waitFor;
		internal bool done;
		internal bool ranThisFrame;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (!destroyed && enabledValue && gameObject.activeInHierarchy)
				Call("OnEnable");
		}

		// Calls a message by name, public or not, as Unity does; a missing method is skipped.
		internal void Call(string method, object[] args = null)
		{
			for (Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != method || m.GetParameters().Length != (args == null ? 0 : args.Length))
						continue;
					try
					{
						object result = m.Invoke(this, args);
						if (result is IEnumerator routine && (method == "Start" || method == "Awake" || method == "OnEnable"))
							StartCoroutine(routine);
					}
					catch (TargetInvocationException e)
					{
						// An exception thrown inside the message reaches the caller with its own
						// stack trace, whereas Unity logs exceptions from its messages and carries
						// on.
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return;
				}
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine == null)
				return;
			routine.done = true;
			coroutines.Remove(routine);
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in coroutines)
				co.done = true;
			coroutines.Clear();
		}

		internal void StepCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.ranThisFrame)
					continue;
				if (co.waitFor != null && !co.waitFor.done)
					continue;
				if (Time.time < co.waitUntil)
					continue;
				Step(co);
			}
		}

		// Runs a coroutine up to its next yield.
		void Step(Coroutine co)
		{
			co.waitFor = null;
			co.ranThisFrame = true;
			while (!co.done && co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext())
				{
					co.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				if (y is WaitForSeconds w)
					co.waitUntil = Time.time + w.seconds;
				else if (y is Coroutine other)
					co.waitFor = other;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}
	}

	public class Transform : Component
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return parentValue; }
			set { SetParent(value); }
		}

		public Transform root { get { return parentValue == null ? this : parentValue.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// This keeps localPosition as it is, so the world position moves with the new parent;
		/// Unity's one-argument SetParent keeps the world position and changes localPosition
		/// instead.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			if (parentValue != null)
				parentValue.children.Remove(this);
			parentValue = newParent;
			if (newParent != null)
				newParent.children.Add(this);
		}

		public Vector3 position
		{
			// World position is the parent's position plus localPosition, ignoring the parent's
			// scale and rotation, which Unity applies. Under a parent at (10,0,0) with scale 2,
			// localPosition (1,0,0) gives (11,0,0) here but (12,0,0) in Unity.
			get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
			set { localPosition = parentValue == null ? value : value - parentValue.position; }
		}
	}
}
