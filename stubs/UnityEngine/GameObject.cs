// Stand-in for the Unity engine: GameObject, its components, Find and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool isActive = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			EngineLoop.Register(this);
		}

		public bool activeSelf { get { return isActive; } }
		public bool activeInHierarchy { get { return isActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find(string name)
		{
			// Names are compared whole, so a path such as a/b finds nothing here, while Unity's
			// Find follows it down the hierarchy.
			foreach (var go in EngineLoop.objects)
				if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			if (c is Transform t)
			{
				t.CopyFrom(transform);
				components[components.IndexOf(transform)] = t;
				transform = t;
				return t;
			}
			components.Add(c);
			EngineLoop.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components) if (c is T t && !c.destroyed) return t;
			return default(T);
		}
		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in components) if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.GetComponents<T>());
			foreach (var child in go.transform.children) Collect(child.gameObject, list, includeInactive);
		}

		public void SetActive(bool value)
		{
			if (isActive == value) return;
			bool was = activeInHierarchy;
			isActive = value;
			// Deactivating calls nothing here; Unity sends OnDisable to the object's behaviours.
			if (!was && activeInHierarchy) EngineLoop.Activated(this);
		}
		public void SetActiveRecursively(bool state)
		{
			foreach (var child in transform.children) child.gameObject.SetActiveRecursively(state);
			SetActive(state);
		}

		public void SendMessage(string methodName) { Send(methodName, null, false, true); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true, true); }

		internal bool Send(string methodName, object value, bool hasValue, bool requireReceiver)
		{
			bool found = false;
			foreach (var c in components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				var m = EngineLoop.FindMethod(c.GetType(), methodName);
				if (m == null) continue;
				found = true;
				var args = m.GetParameters().Length == 0 ? null : new[] { hasValue ? value : null };
				try { m.Invoke(c, args); }
				catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
			}
			if (!found && requireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
			return found;
		}
	}
}
