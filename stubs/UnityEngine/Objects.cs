// Stand-in for the Unity engine's object model: objects, game objects, components, transforms,
// the behaviour lifecycle, copies of prefabs and the prefab registry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			if (!aLive || !bLive) return !aLive && !bLive;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		/// <summary>
		/// Casts the original to GameObject, so passing a component throws InvalidCastException
		/// here, whereas Unity copies the component's whole game object and returns the copied
		/// component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return Instantiate(original, ((GameObject)original).transform.position, ((GameObject)original).transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject;
			if (!source) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(source, null, map);
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			GameObject.Refresh(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.active = src.active;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) go.transform.Attach(parent);
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children)
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		// Copies the fields of a component or serializable class; references into the copied tree
		// point at the copies.
		static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
		{
			// Copies every field that is neither marked NonSerialized nor readonly, private ones
			// included. Unity copies only public fields and those marked SerializeField, so its
			// copies leave other private fields at their initial values.
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly)
						f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			Array a = v as Array;
			if (a != null && a.Rank == 1)
			{
				Array b = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) b.SetValue(CopyValue(a.GetValue(i), map), i);
				return b;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) list.Add(CopyValue(e, map));
				return list;
			}
			// Only serializable classes from the same assembly as this Object class are copied.
			// Instances of other serializable classes stay shared between original and copy,
			// whereas Unity copies them.
			if (t.IsClass && t.IsSerializable && t.Assembly == typeof(Object).Assembly && !(v is Delegate))
			{
				object c = Activator.CreateInstance(t, true);
				CopyFields(v, c, t, map);
				return c;
			}
			return v;
		}

		/// <summary>
		/// With t of zero the object goes at once, inside this call. Unity delays the actual
		/// destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (!obj) return;
			if (t > 0)
			{
				Time.Schedule(null, null, t, -1, obj);
				return;
			}
			DestroyNow(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray())
					if (!(c is Transform)) DestroyNow(c);
				go.transform.Attach(null);
				go.destroyed = true;
				go.transform.destroyed = true;
				GameObject.all.Remove(go);
				return;
			}
			Component comp = obj as Component;
			// Destroying a Transform is silently ignored here, while Unity refuses it and logs an
			// error.
			if (comp == null || comp is Transform) return;
			Behaviour b = comp as Behaviour;
			if (b != null && b.live)
			{
				b.live = false;
				b.Call("OnDisable");
			}
			if (b != null && b.awoken) comp.Call("OnDestroy");
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
			MonoBehaviour.all.Remove(comp as MonoBehaviour);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				T found = go.GetComponent<T>();
				if (found != null) return found;
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool asset;
		[NonSerialized] internal bool active = true;
		[NonSerialized] readonly Transform _transform;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			Attach(_transform);
			all.Add(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!active || destroyed) return false;
				Transform p = _transform.parent;
				return p == null ? !asset : p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Refresh(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) MonoBehaviour.all.Add(mb);
		}

		// Runs Awake, OnEnable and OnDisable for every behaviour below go whose state changed.
		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null) b.Sync();
			}
			foreach (Transform child in go.transform.children.ToArray())
				Refresh(child.gameObject);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// A second Rigidbody is refused, as Unity does.
			if (typeof(T) == typeof(Rigidbody) && GetComponent<T>() != null) return null;
			T c = new T();
			Attach(c);
			Behaviour b = c as Behaviour;
			if (b != null) b.Sync();
			return c;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(this, found, includeInactive);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			foreach (Component c in go.components)
				if (c is T) found.Add((T)(object)c);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, found, includeInactive);
		}

		public static GameObject Find(string name)
		{
			// Compares the whole name only. Unity also accepts a path with slashes and walks the
			// hierarchy.
			foreach (GameObject go in all)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		// Calls the named method on every behaviour of this object, with the argument when the
		// method takes one.
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no behaviour has is silently skipped. Unity's SendMessage with its
			// default options logs an error when nothing receives it.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) c.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject gameObject_;

		public GameObject gameObject { get { return gameObject_; } internal set { gameObject_ = value; } }
		public Transform transform { get { return gameObject_.transform; } }
		public string tag { get { return gameObject_.tag; } set { gameObject_.tag = value; } }
		public override string name { get { return gameObject_.name; } set { gameObject_.name = value; } }

		public T GetComponent<T>() { return gameObject_.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject_.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null) { gameObject_.SendMessage(methodName, value); }

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// Calls a method by name, public or private; a coroutine method is started as one.
		internal bool Call(string method, object arg = null)
		{
			Type type = GetType();
			string key = type.FullName + "." + method + (arg == null ? "" : "/" + arg.GetType().Name);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				MethodInfo none = null, one = null;
				for (Type t = type; t != null && (none == null || one == null); t = t.BaseType)
					foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (c.Name != method) continue;
						ParameterInfo[] ps = c.GetParameters();
						if (ps.Length == 0 && none == null) none = c;
						if (ps.Length == 1 && one == null && arg != null && ps[0].ParameterType.IsInstanceOfType(arg)) one = c;
					}
				methods[key] = m = one ?? none;
			}
			if (m == null) return false;
			try
			{
				object result = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { arg } : null);
				IEnumerator routine = result as IEnumerator;
				if (routine != null) ((MonoBehaviour)this).StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(type.Name + "." + method + ": " + e.InnerException);
			}
			return true;
		}
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool awoken, live;
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; if (gameObject != null) Sync(); }
		}

		internal void Sync()
		{
			if (destroyed) return;
			bool on = gameObject.activeInHierarchy;
			if (on && !awoken)
			{
				awoken = true;
				Call("Awake");
				if (destroyed) return;
				on = gameObject.activeInHierarchy;
			}
			bool want = on && _enabled && awoken;
			if (want && !live)
			{
				live = true;
				Call("OnEnable");
			}
			else if (!want && live)
			{
				live = false;
				if (!on) Time.StopCoroutines(this);
				Call("OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal static readonly List<MonoBehaviour> all = new List<MonoBehaviour>();
		[NonSerialized] internal bool started;

		public void Invoke(string methodName, float time) { Time.Schedule(this, methodName, time, -1, null); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Time.Schedule(this, methodName, time, repeatRate, null); }
		public void CancelInvoke(string methodName) { Time.Cancel(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Time.Start(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parent_;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parent_; } set { SetParent(value); } }

		// Keeps the world position, rotation and scale.
		public void SetParent(Transform p)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			Attach(p);
			position = pos;
			rotation = rot;
			Vector3 ps = p == null ? Vector3.one : p.lossyScale;
			localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			GameObject.Refresh(gameObject);
		}

		internal void Attach(Transform p)
		{
			if (parent_ != null) parent_.children.Remove(this);
			parent_ = p;
			if (p != null) p.children.Add(this);
		}

		public Vector3 lossyScale { get { return parent_ == null ? localScale : Vector3.Scale(parent_.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parent_ == null ? localPosition : parent_.TransformPoint(localPosition); }
			set { localPosition = parent_ == null ? value : parent_.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent_ == null ? localRotation : parent_.rotation * localRotation; }
			set { localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }

		public Transform GetChild(int index) { return children[index]; }

		public Transform FindChild(string name)
		{
			foreach (Transform c in children)
				if (c.name == name) return c;
			return null;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			// Returns only what Register stored under exactly that path, not assets from Resources
			// folders as in Unity.
			Object found;
			return assets.TryGetValue(path, out found) ? found : null;
		}

		// The host's prefab registry: a registered object leaves the scene and is only copied.
		public static void Register(string path, Object asset)
		{
			assets[path] = asset;
			GameObject go = asset as GameObject;
			if (go == null) return;
			go.transform.Attach(null);
			go.asset = true;
			GameObject.Refresh(go);
		}

		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject go in GameObject.all)
			{
				if (go is T) found.Add(go as T);
				foreach (Component c in go.components)
					if (c is T) found.Add(c as T);
			}
			return found.ToArray();
		}
	}

	public static class Application
	{
		static readonly List<string> levels = new List<string>();

		public static string loadedLevelName { get; private set; }
		public static int loadedLevel { get; private set; }

		// Records the level; the host builds its scene.
		public static void LoadLevel(string name)
		{
			// Level indices follow the order in which names are first loaded here, not the build
			// settings as in Unity, and no scene is loaded.
			if (!levels.Contains(name)) levels.Add(name);
			loadedLevelName = name;
			loadedLevel = levels.IndexOf(name);
		}

		/// <summary>
		/// Throws for an index that no earlier call has reached by name, unlike Unity, which takes
		/// the index from the build settings.
		/// </summary>
		public static void LoadLevel(int index) { LoadLevel(levels[index]); }
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal double resumeAt;
		internal int frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Waits unscaled time: the loop steps it once a frame as a nested routine.
	public sealed class WaitForSecondsRealtime : IEnumerator
	{
		readonly float until;

		public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }

		public object Current { get { return null; } }
		public bool MoveNext() { return Time.realtimeSinceStartup < until - 1e-6f; }
		public void Reset() { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		/// <summary>
		/// Ignores both arguments, while Unity's RangeAttribute keeps them in its min and max
		/// fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
