// Stand-in for the Unity engine (UnityEngine), not the engine itself. This class is the part of
// the engine that a host program or a test drives: the frame loop, scenes, touches and the URLs
// opened.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		class PendingInvoke
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public float repeatRate;
		}

		internal static readonly List<GameObject> _objects = new List<GameObject>();
		static readonly List<PendingInvoke> _invokes = new List<PendingInvoke>();
		static readonly List<KeyValuePair<Object, float>> _destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<string> _levels = new List<string>();
		internal static string _pendingLevel;
		internal static readonly List<Action> _nextFrame = new List<Action>();

		/// <summary>
		/// What builds each scene when it loads: the host's part, as the engine reads a scene file.
		/// </summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		/// <summary>
		/// The fingers on the screen, as Input reports them.
		/// </summary>
		public static readonly List<Touch> touches = new List<Touch>();

		/// <summary>
		/// Every URL that Application.OpenURL was given.
		/// </summary>
		public static readonly List<string> openedURLs = new List<string>();

		/// <summary>
		/// A prefab: an object outside the scene whose components do not run until it is
		/// instantiated.
		/// </summary>
		public static GameObject CreatePrefab(string name)
		{
			return new GameObject(name, true);
		}

		/// <summary>
		/// One frame: a pending level load, the answers of outside services (such as a dialog's),
		/// Start for new behaviours, Update, the Invoke calls that are due, then the destructions
		/// that are due.
		/// </summary>
		public static void Step(float deltaTime = 1f / 30f)
		{
			if (_pendingLevel != null)
			{
				string level = _pendingLevel;
				_pendingLevel = null;
				LoadLevelNow(level);
			}
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Action[] answers = _nextFrame.ToArray();
			_nextFrame.Clear();
			foreach (Action answer in answers)
			{
				answer();
			}
			List<MonoBehaviour> running = Running();
			foreach (MonoBehaviour b in running)
			{
				if (!b._started && IsRunning(b))
				{
					b._started = true;
					SendMessage(b, "Start");
				}
			}
			foreach (MonoBehaviour b in running)
			{
				if (b._started && IsRunning(b))
				{
					SendMessage(b, "Update");
				}
			}
			PendingInvoke next;
			while ((next = _invokes.Find(i => i.due <= Time.time)) != null)
			{
				if (next.repeatRate > 0f)
				{
					next.due += next.repeatRate;
					_invokes.Sort((a, b) => a.due.CompareTo(b.due));
				}
				else
				{
					_invokes.Remove(next);
				}
				if (next.target.gameObject.activeInHierarchy)
				{
					SendMessage(next.target, next.method);
				}
			}
			foreach (KeyValuePair<Object, float> pair in _destroys.ToArray())
			{
				if (pair.Value <= Time.time)
				{
					_destroys.Remove(pair);
					Object.DestroyImmediate(pair.Key);
				}
			}
		}

		/// <summary>
		/// Steps frames until the given game time has passed.
		/// </summary>
		public static void StepSeconds(float seconds, float deltaTime = 1f / 30f)
		{
			float end = Time.time + seconds - deltaTime / 2f;
			while (Time.time < end)
			{
				Step(deltaTime);
			}
		}

		/// <summary>
		/// Destroys every object and clears the engine's state, for a fresh start.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in _objects.ToArray())
			{
				if (go.transform.parent == null)
				{
					Object.DestroyImmediate(go);
				}
			}
			_invokes.Clear();
			_destroys.Clear();
			_pendingLevel = null;
			_nextFrame.Clear();
			scenes.Clear();
			touches.Clear();
			openedURLs.Clear();
			Application._logCallback = null;
			Application.loadedLevelName = string.Empty;
			Application.isLoadingLevel = false;
			Time.time = 0f;
			Time.deltaTime = 0f;
		}

		internal static void LoadLevelNow(string name)
		{
			foreach (GameObject go in _objects.ToArray())
			{
				if (go.transform.parent == null && !go._keep)
				{
					Object.DestroyImmediate(go);
				}
			}
			if (!_levels.Contains(name))
			{
				_levels.Add(name);
			}
			Application.loadedLevelName = name;
			Application.isLoadingLevel = false;
			Action build;
			if (scenes.TryGetValue(name, out build))
			{
				build();
			}
			foreach (MonoBehaviour b in Running())
			{
				if (IsRunning(b))
				{
					SendMessage(b, "OnLevelWasLoaded", _levels.IndexOf(name));
				}
			}
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in _objects.ToArray())
			{
				foreach (Component c in go._components)
				{
					if (c is MonoBehaviour)
					{
						all.Add((MonoBehaviour)c);
					}
				}
			}
			return all;
		}

		static bool IsRunning(Behaviour b)
		{
			return !b._destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		// Awake the first time a behaviour is active, then OnEnable.
		internal static void Activate(Behaviour b)
		{
			if (!b._awoken)
			{
				b._awoken = true;
				SendMessage(b, "Awake");
			}
			if (IsRunning(b))
			{
				SendMessage(b, "OnEnable");
			}
		}

		internal static void SendMessage(Behaviour target, string methodName, params object[] args)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m != null && m.GetParameters().Length == args.Length)
				{
					try
					{
						m.Invoke(target, args);
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return;
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float due)
		{
			_destroys.Add(new KeyValuePair<Object, float>(obj, due));
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeatRate)
		{
			PendingInvoke invoke = new PendingInvoke();
			invoke.target = target;
			invoke.method = method;
			invoke.due = Time.time + delay;
			invoke.repeatRate = repeatRate;
			_invokes.Add(invoke);
			_invokes.Sort((a, b) => a.due.CompareTo(b.due));
		}

		internal static void CancelInvokes(Component target, string method = null)
		{
			_invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
		}
	}
}
