// Stand-in for the Unity engine (UnityEngine), not the engine itself: only what the game calls,
// plus what a host needs to drive it (see EngineHost).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Object gives each instance an id, and once destroyed it compares equal to null. GameObject
	/// keeps the component list and child tree. Through EngineHost it sends activation messages on
	/// SetActive, AddComponent and cloning. Destroying a GameObject tears its hierarchy down
	/// children first.
	/// </summary>
	public class Object
	{
		static int _nextInstanceId;
		int _instanceId = ++_nextInstanceId;
		string _name = string.Empty;
		internal bool _destroyed;

		public virtual string name
		{
			get { return _name; }
			set { _name = value; }
		}

		public int GetInstanceID()
		{
			return _instanceId;
		}

		static bool IsNull(Object obj)
		{
			return ReferenceEquals(obj, null) || obj._destroyed;
		}

		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode()
		{
			return _instanceId;
		}

		/// <summary>
		/// Uses the short type name, as in "Player (GameObject)", unlike Unity, which gives the
		/// full name, "Player (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj))
			{
				EngineHost.ScheduleDestroy(obj, Time.time + t);
			}
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!IsNull(obj))
			{
				obj.DestroyNow();
			}
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go != null)
			{
				go.transform.root.gameObject._keep = true;
			}
		}

		/// <summary>
		/// A GameObject is cloned with its children and components (references inside the
		/// hierarchy point at the clones); a component clones its whole GameObject.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			if (original is Component)
			{
				Component component = (Component)original;
				GameObject clone = (GameObject)Instantiate(component.gameObject);
				return clone.GetComponentsInChildren<Component>(true)[Array.IndexOf(component.gameObject.GetComponentsInChildren<Component>(true), component)];
			}
			if (original is GameObject)
			{
				return ((GameObject)original).CloneHierarchy();
			}
			Object copy = (Object)original.MemberwiseClone();
			copy._instanceId = ++_nextInstanceId;
			return copy;
		}

		internal virtual void DestroyNow()
		{
			_destroyed = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _isAsset;
		internal bool _keep;
		bool _activeSelf = true;
		Transform _transform;

		public int layer { get; set; }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool isAsset)
		{
			this.name = name;
			_isAsset = isAsset;
			_transform = new Transform();
			_transform.gameObject = this;
			_components.Add(_transform);
			if (!isAsset)
			{
				EngineHost._objects.Add(this);
			}
		}

		public Transform transform
		{
			get { return _transform; }
		}

		public bool activeSelf
		{
			get { return _activeSelf; }
		}

		public bool activeInHierarchy
		{
			get { return _activeSelf && !_isAsset && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
			{
				return;
			}
			List<GameObject> affected = new List<GameObject>();
			foreach (Component c in GetComponentsInChildren<Component>(true))
			{
				if (!affected.Contains(c.gameObject))
				{
					affected.Add(c.gameObject);
				}
			}
			List<bool> before = affected.ConvertAll(go => go.activeInHierarchy);
			_activeSelf = value;
			for (int i = 0; i < affected.Count; i++)
			{
				if (before[i] != affected[i].activeInHierarchy)
				{
					affected[i].OnActiveChanged(!before[i]);
				}
			}
		}

		void OnActiveChanged(bool nowActive)
		{
			foreach (Component c in _components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null)
				{
					continue;
				}
				if (nowActive)
				{
					EngineHost.Activate(b);
				}
				else if (b.enabled)
				{
					EngineHost.SendMessage(b, "OnDisable");
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = NewComponent(componentType, this);
			_components.Add(c);
			if (activeInHierarchy && c is Behaviour)
			{
				EngineHost.Activate((Behaviour)c);
			}
			return c;
		}

		// As the engine's serializer does, a script's public strings, arrays and lists start
		// empty, not null.
		static Component NewComponent(Type type, GameObject owner)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = owner;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.GetValue(c) != null || f.IsInitOnly || !(c is MonoBehaviour))
				{
					continue;
				}
				if (f.FieldType == typeof(string))
				{
					f.SetValue(c, string.Empty);
				}
				else if (f.FieldType.IsArray)
				{
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				}
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
				{
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return _components.Find(c => type.IsInstanceOfType(c) && !c._destroyed);
		}

		public Component GetComponentInChildren(Type type)
		{
			foreach (Component c in GetComponentsInChildren<Component>(false))
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component c in _components)
			{
				if (c is T && !c._destroyed)
				{
					found.Add((T)(object)c);
				}
			}
			foreach (Transform child in _transform._children)
			{
				child.gameObject.Collect(found, includeInactive);
			}
		}

		/// <summary>
		/// Finds an active object by name; "/Name" takes a root object, "a/b" a child path.
		/// </summary>
		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split(new char[] { '/' }, 2);
			foreach (GameObject go in EngineHost._objects)
			{
				if (go.name != parts[0] || !go.activeInHierarchy || (rooted && go.transform.parent != null))
				{
					continue;
				}
				Transform found = parts.Length == 1 ? go.transform : go.transform.FindChild(parts[1]);
				if (found != null && found.gameObject.activeInHierarchy)
				{
					return found.gameObject;
				}
			}
			return null;
		}

		internal override void DestroyNow()
		{
			if (_destroyed)
			{
				return;
			}
			foreach (Transform child in _transform._children.ToArray())
			{
				child.gameObject.DestroyNow();
			}
			bool wasActive = activeInHierarchy;
			foreach (Component c in _components.ToArray())
			{
				c.Release(wasActive);
			}
			_transform.parent = null;
			base.DestroyNow();
			EngineHost._objects.Remove(this);
		}

		internal GameObject CloneHierarchy()
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyInto(map, null);
			root.name = name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			root.ActivateHierarchy();
			return root;
		}

		GameObject CopyInto(Dictionary<Object, Object> map, Transform parent)
		{
			GameObject copy = new GameObject(name, false);
			copy._activeSelf = _activeSelf;
			copy.layer = layer;
			copy._transform.localPosition = _transform.localPosition;
			copy._transform.localScale = _transform.localScale;
			copy._transform.parent = parent;
			map[this] = copy;
			map[_transform] = copy._transform;
			foreach (Component c in _components)
			{
				if (c is Transform || c._destroyed)
				{
					continue;
				}
				Component cc = NewComponent(c.GetType(), copy);
				copy._components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in _transform._children)
			{
				child.gameObject.CopyInto(map, copy._transform);
			}
			return copy;
		}

		// Copies what the engine would serialize: public fields and the enabled flag; references
		// into the cloned hierarchy are pointed at the clones.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			// Only public fields are copied. A private field marked SerializeField therefore
			// starts at its default in the clone. A renderer's material and enabled flag, and a
			// particle system's settings, are properties, so they are not copied at all. Unity
			// copies all of these.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (!f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						f.SetValue(to, Remap(f.GetValue(from), map));
					}
				}
			}
			if (from is Behaviour)
			{
				((Behaviour)to)._enabled = ((Behaviour)from)._enabled;
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object && map.ContainsKey((Object)value))
			{
				return map[(Object)value];
			}
			if (value is Array)
			{
				Array array = (Array)((Array)value).Clone();
				for (int i = 0; i < array.Length; i++)
				{
					array.SetValue(Remap(array.GetValue(i), map), i);
				}
				return array;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
				{
					list.Add(Remap(item, map));
				}
				return list;
			}
			return value;
		}

		void ActivateHierarchy()
		{
			foreach (Behaviour b in GetComponentsInChildren<Behaviour>(false))
			{
				EngineHost.Activate(b);
			}
		}
	}
}
