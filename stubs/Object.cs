// Stands in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour, with
// Awake, OnEnable, Start, Update, OnDisable and OnDestroy called by name as Unity calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static void Destroy(Object obj, float t = 0f)
		{
			// Only a GameObject can be passed here: a Component fails the cast and throws
			// InvalidCastException, unlike Unity, which destroys just that component.
			Engine.Destroy((GameObject)obj, t);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy(((GameObject)original).transform, null, new Dictionary<object, object>());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Copies the object, its children and its components; fields that point into the original
		// are pointed at the copy's counterparts, as Unity does for a prefab.
		static GameObject Copy(Transform source, Transform parent, Dictionary<object, object> map)
		{
			// The copy keeps the source's name, unlike Unity, which appends (Clone) to the name of
			// an instantiated object.
			GameObject go = new GameObject(source.name) { tag = source.gameObject.tag };
			go.activeSelf = source.gameObject.activeSelf;
			map[source.gameObject] = go;
			map[source] = go.transform;
			go.transform.localScale = source.localScale;
			go.transform.rotation = source.rotation;
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = parent == null ? Vector3.zero : source.localPosition;
			List<Component> added = new List<Component>();
			foreach (Component c in source.gameObject.components.Skip(1))
			{
				Component clone = c.Clone();
				map[c] = clone;
				added.Add(clone);
			}
			foreach (Transform child in source.children.ToArray()) Copy(child, go.transform, map);
			foreach (Component clone in added)
			{
				foreach (FieldInfo f in clone.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					object value = f.GetValue(clone), mapped;
					if (value != null && map.TryGetValue(value, out mapped)) f.SetValue(clone, mapped);
				}
				go.Attach(clone);
			}
			return go;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects)
			{
				if (!go.activeInHierarchy) continue;
				if (go is T) found.Add(go as T);
				found.AddRange(go.components.OfType<T>());
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool isPrefab;
		public bool activeSelf { get; internal set; }
		public string tag { get; set; }
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			activeSelf = true;
			transform = new Transform();
			components.Add(transform);
			transform.gameObject = this;
			Engine.Add(this);
		}

		internal bool inScene { get { return !transform.root.gameObject.isPrefab && !destroyed; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (!inScene) return;
			Engine.components.Add(c);
			if (activeInHierarchy) c.Wake();
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			List<T> found = new List<T>();
			if (!includeInactive && !activeInHierarchy) return found.ToArray();
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			return found.ToArray();
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			bool wasActive = activeInHierarchy;
			Component[] before = wasActive ? GetComponentsInChildren<Component>() : new Component[0];
			activeSelf = value;
			if (!inScene) return;
			if (value && activeInHierarchy)
				foreach (Component c in GetComponentsInChildren<Component>()) c.Wake();
			if (!value)
				foreach (Component c in before)
					if (c.awoken && c.enabledSelf) c.Message("OnDisable");
		}

		public void SendMessage(string methodName)
		{
			bool found = false;
			foreach (Component c in components.ToArray())
			{
				if (Engine.Find(c.GetType(), methodName) == null) continue;
				found = true;
				c.Message(methodName);
			}
			if (!found) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			// Only a whole-name match is found, unlike Unity, where a name containing a slash is
			// followed as a path through the hierarchy.
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }

		internal virtual bool enabledSelf { get { return true; } }

		internal bool IsLive()
		{
			return !destroyed && enabledSelf && gameObject.activeInHierarchy;
		}

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		internal Component Clone()
		{
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = c.destroyed = false;
			return c;
		}

		// Awake the first time, then OnEnable while enabled.
		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Message("Awake");
			}
			if (enabledSelf) Message("OnEnable");
		}

		internal void Message(string method)
		{
			MethodInfo m = Engine.Find(GetType(), method);
			if (m == null) return;
			try { m.Invoke(this, null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		internal override bool enabledSelf { get { return _enabled; } }

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (value == _enabled) return;
				_enabled = value;
				if (gameObject == null || !gameObject.inScene || !gameObject.activeInHierarchy) return;
				if (value) Wake();
				else if (awoken) Message("OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Returns nothing, unlike Unity, which returns a Coroutine that can later be passed to
		/// StopCoroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.Find(GetType(), methodName);
			Engine.StartRoutine(this, (IEnumerator)m.Invoke(this, null));
		}

		public void StopAllCoroutines()
		{
			Engine.StopRoutines(this);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Repeat(this, methodName, time, repeatRate);
		}
	}
}
