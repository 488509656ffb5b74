// Stand-in for the Unity engine (UnityEngine), not the engine itself: only what the game calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)gameObject.GetComponentInChildren(typeof(T));
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		internal override void DestroyNow()
		{
			if (this is Transform)
			{
				gameObject.DestroyNow();
			}
			else if (!_destroyed)
			{
				Release(gameObject.activeInHierarchy);
			}
		}

		// Runs OnDisable and OnDestroy as the engine does, then takes the component off its object.
		internal void Release(bool wasActive)
		{
			Behaviour b = this as Behaviour;
			if (b != null && b._awoken)
			{
				if (wasActive && b.enabled)
				{
					EngineHost.SendMessage(b, "OnDisable");
				}
				EngineHost.SendMessage(b, "OnDestroy");
			}
			_destroyed = true;
			gameObject._components.Remove(this);
			EngineHost.CancelInvokes(this);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> _children = new List<Transform>();
		Transform _parent;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null)
				{
					_parent._children.Remove(this);
				}
				_parent = value;
				if (value != null)
				{
					value._children.Add(this);
				}
			}
		}

		public Transform root
		{
			get { return _parent == null ? this : _parent.root; }
		}

		public int childCount
		{
			get { return _children.Count; }
		}

		public Transform GetChild(int index)
		{
			return _children[index];
		}

		/// <summary>
		/// A direct child by name, or a path of names separated by '/'.
		/// </summary>
		public Transform FindChild(string name)
		{
			string[] parts = name.Split(new char[] { '/' }, 2);
			Transform child = _children.Find(c => c.name == parts[0]);
			return child == null || parts.Length == 1 ? child : child.FindChild(parts[1]);
		}
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;
		internal bool _awoken;
		internal bool _started;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
				{
					return;
				}
				_enabled = value;
				if (_awoken && gameObject.activeInHierarchy)
				{
					EngineHost.SendMessage(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			EngineHost.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			EngineHost.CancelInvokes(this, methodName);
		}

		public void CancelInvoke()
		{
			EngineHost.CancelInvokes(this);
		}
	}

	public sealed class Camera : Behaviour
	{
	}

	public sealed class Animation : Behaviour
	{
	}

	/// <summary>
	/// Nothing is heard: the clips played are kept in order.
	/// </summary>
	public sealed class AudioSource : Behaviour
	{
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
	}

	public class Renderer : Component
	{
		public Material material { get; set; }
		public bool enabled { get; set; } = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class ParticleSystemRenderer : Renderer
	{
	}

	/// <summary>
	/// The particle system's settings; the host sets duration as it would be authored.
	/// </summary>
	public sealed class ParticleSystem : Component
	{
		public float duration { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float gravityModifier { get; set; }
	}
}
