// Stand-in for the Unity engine (UnityEngine), not the engine itself: only what the game calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Engine types that the game calls: platform, logging, screen, touches, and a PlayerPrefs that
	/// keeps its values in a file.
	/// </summary>
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception,
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8,
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	public sealed class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static LogCallback _logCallback;
		static string _persistentDataPath = Path.Combine(Path.GetTempPath(), "game-client", "persistent");
		static string _temporaryCachePath = Path.Combine(Path.GetTempPath(), "game-client", "cache");

		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static bool isLoadingLevel { get; internal set; }
		public static bool isPlaying { get { return true; } }
		/// <summary>
		/// These are fixed values here, while Unity reports the real editor and play state.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate { get; set; } = 30;

		/// <summary>
		/// Android unless the host says otherwise.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

		/// <summary>
		/// A folder on this machine; the host may point it elsewhere.
		/// </summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(_persistentDataPath); return _persistentDataPath; }
			set { _persistentDataPath = value; }
		}

		public static string temporaryCachePath
		{
			get { Directory.CreateDirectory(_temporaryCachePath); return _temporaryCachePath; }
			set { _temporaryCachePath = value; }
		}

		public static void RegisterLogCallback(LogCallback handler)
		{
			_logCallback = handler;
		}

		public static void LoadLevel(string name)
		{
			EngineHost.LoadLevelNow(name);
		}

		/// <summary>
		/// The level loads at the start of the next frame.
		/// </summary>
		public static void LoadLevelAsync(string name)
		{
			// Unity's LoadLevelAsync returns an AsyncOperation, but this one returns nothing.
			isLoadingLevel = true;
			EngineHost._pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			EngineHost.openedURLs.Add(url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Write(message, LogType.Log);
		}

		public static void LogWarning(object message)
		{
			Write(message, LogType.Warning);
		}

		public static void LogError(object message)
		{
			Write(message, LogType.Error);
		}

		static void Write(object message, LogType type)
		{
			if (Application._logCallback != null)
			{
				// The stack trace is always empty here, while Unity passes one to the callback.
				Application._logCallback(message == null ? "Null" : message.ToString(), string.Empty, type);
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum ScreenOrientation
	{
		Unknown = 0,
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		LandscapeRight = 4,
		AutoRotation = 5,
	}

	/// <summary>
	/// The host sets the screen's size.
	/// </summary>
	public sealed class Screen
	{
		/// <summary>
		/// In Unity, Screen.width and height can only be read, but here they can be set.
		/// </summary>
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.AutoRotation;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }
	}

	/// <summary>
	/// The touches are those the host puts in EngineHost.touches.
	/// </summary>
	public sealed class Input
	{
		public static int touchCount
		{
			get { return EngineHost.touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return EngineHost.touches[index];
		}
	}

	/// <summary>
	/// Strings kept in a file under persistentDataPath, one "key=value" line each, escaped.
	/// </summary>
	public sealed class PlayerPrefs
	{
		static Dictionary<string, string> _values;
		static string _loadedFrom;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (_values == null || _loadedFrom != FilePath)
				{
					_loadedFrom = FilePath;
					_values = new Dictionary<string, string>();
					if (File.Exists(_loadedFrom))
					{
						foreach (string line in File.ReadAllLines(_loadedFrom, Encoding.UTF8))
						{
							int split = line.IndexOf('=');
							_values[Unescape(line.Substring(0, split))] = Unescape(line.Substring(split + 1));
						}
					}
				}
				return _values;
			}
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			// Each SetString rewrites the file at once, while Unity writes on Save or on quit.
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in _values)
			{
				lines.Add(Escape(pair.Key) + "=" + Escape(pair.Value));
			}
			File.WriteAllLines(FilePath, lines, Encoding.UTF8);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(FilePath);
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("=", "\\e");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'e' ? '=' : c);
				}
				else
				{
					sb.Append(s[i]);
				}
			}
			return sb.ToString();
		}
	}

	public sealed class WWW
	{
		public static string UnEscapeURL(string s)
		{
			return Uri.UnescapeDataString(s.Replace('+', ' '));
		}
	}

	/// <summary>
	/// The Android bridge of a device without the services asked for: Java objects are there, but
	/// the strings they give are null and the numbers zero.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return Answer<T>(fieldName);
		}

		/// <summary>
		/// The Java method is never called: the result is null or zero, or a new empty object.
		/// </summary>
		public T Call<T>(string methodName, params object[] args)
		{
			return Answer<T>(methodName);
		}

		static T Answer<T>(string member)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(member) : default(T);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
