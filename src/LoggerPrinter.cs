/*
 * Captures Unity log messages: each one is appended to a timestamped file, and selected ones are
 * queued as colored entries for on-screen display. The single surviving instance registers
 * HandleLog in Start. HandleLog writes to the file, and for non-Log types calls InsertLog with the
 * message and a stack trace. InsertLog filters Log-type entries by name, then picks a color and a
 * time and filter prefix. Update empties the queue through _PrintLog each frame and calls _Toggle
 * when more than three fingers touch.
 */
using UnityEngine;
using System.Text;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

/// <summary>
/// This class is for debuging messages.
/// It is also show the debug messages on screen on device.
/// </summary>
public class LoggerPrinter : MonoBehaviour
{
	/// <summary>
	/// Members are indices into _colors, in the same order; MAX is the count and sizes the array.
	/// </summary>
	public enum ColorSet
	{
		Default,
		Log,
		Warning,
		Error,
		Caramel,
		XLO,
		System,
		UI,
		StackTrace,
		MAX,
	}
	public class LoggerData
	{
		public Color _color;
		public string _msg;

		public LoggerData(Color color, string msg)
		{
			_color = color;
			_msg = msg;
		}
	}
	public bool _showTimeText;
	public bool _showFilterText;
	public bool _showXloLog;
	/// <summary>
	/// For Log-type entries, a non-empty _includeStrings admits only matching filters, and
	/// _excludeStrings then drops matches; InsertLog enumerates both, so neither may be null.
	/// </summary>
	public string[] _includeStrings;
	public string[] _excludeStrings;

	/// <summary>
	/// Both default to no-op lambdas, so Update can invoke them without null checks.
	/// </summary>
	public Action<string, Color> _PrintLog = ( msg , color ) => {};
	public Action _Toggle = ( ) => {};

	private static LoggerPrinter _instance = null;
	// Cached for performance
	private static bool _exists = false;
	// for multi finger
	static private bool _touchStationary = false;
	static private long _lastTouchTime = 0;
	static private Vector2 _lastTouchPos = new Vector2( -100, -100 );

	/// <summary>
	/// Filled by InsertLog and emptied, oldest first, in Update.
	/// </summary>
	public LinkedList<LoggerData> _logs = new LinkedList<LoggerData>();
	public bool _showCaramelLog = true;
	/// <summary>
	/// Width that shorter filter names are right-padded to; longer names are kept whole.
	/// </summary>
	public int _filterMaxLength = 10;

	private Color[] _colors = DefaultColors();

	static public LoggerPrinter instance
	{
		get
		{
			return _instance;
		}
	}

	public static bool exists
	{
		get
		{
			return _exists;
		}
	}

	/// <summary>
	/// Static and empty until the first HandleLog call, which creates the path once for the whole
	/// run.
	/// </summary>
	static string m_strLogFile = string.Empty;

	public Color[] colors
	{
		get
		{
			return _colors;
		}
	}

	/// <summary>
	/// Default colors handles msg color due to its filter.
	/// </summary>
	/// <returns>Default color set.</returns>
	public static Color[] DefaultColors()
	{
		// The constant size and the initializer must match, so a new ColorSet member before MAX
		// needs a color here.
		Color[] colors = new Color[(int)ColorSet.MAX]
		{
			new Color( 0.7f, 0.7f, 0.7f, 1.0f ),	// Default
			Color.white,							// Log
			Color.yellow,							// Warning
			new Color( 1f, 0.1f, 0.1f, 1f ),		// Error
			new Color( 0.4f, 0.7f, 1f, 1f ),		// Caramel
			new Color( 0f, 0.6f, 0.5f, 1f ),		// XLO
			new Color( 0.3f, 1f, 0.3f, 1f ),		// System
			new Color( 1f, 0.6f, 0f, 1f ),			// UI
			new Color( 1f, 0.4f, 0.4f, 1f )			// StackTrace
		};
		return colors;
	}

	/// <summary>
	/// A second object destroys itself before touching _exists; DontDestroyOnLoad keeps the
	/// survivor across scenes.
	/// </summary>
	void Awake()
	{
		// keep a instance as singleton
		if ( _instance != null && _instance.gameObject != this.gameObject )
		{
			DestroyImmediate( this.gameObject );
			return;
		}
		else
		{
			_instance = this;
		}
		_exists = true;

		DontDestroyOnLoad( this.gameObject );
	}

	void Start()
	{
		// general caramel call
		InitCaramel();

		// Duplicates destroyed immediately in Awake never reach Start, so only one callback is
		// registered.
		Application.RegisterLogCallback( this.HandleLog );
	}

	void OnLevelWasLoaded( int level )
	{
		if ( _instance != null && _instance.gameObject != this.gameObject )
		{
			DestroyImmediate( this.gameObject );
			return;
		}
	}

	void OnDestroy()
	{
		// general caramel call
		ReleaseCaramel();

		// Static state is cleared only when the singleton's own object is destroyed, not when a
		// duplicate is.
		if ( _instance.gameObject == this.gameObject )
		{
			_exists = false;
			_instance = null;
		}
	}

	void Update()
	{
		if ( !_exists )
		{
			return;
		}
		// for multi touch send log
		if ( Input.touchCount > 3 )
		{
			// Latches after a toggle, so holding four fingers toggles once; it resets when three
			// or fewer touch.
			if ( _touchStationary == false )
			{
				int fingerCount = 0;
				for ( int i = 0; i < Input.touchCount; i++ )
				{
					// Ended and Canceled touches are not counted.
					if ( Input.GetTouch( i ).phase == TouchPhase.Began || Input.GetTouch( i ).phase == TouchPhase.Moved || Input.GetTouch( i ).phase == TouchPhase.Stationary )
					{
						fingerCount++;
					}
				}
				if ( fingerCount > 3 )
				{
					// 4손가락 이상
					_Toggle();
					_touchStationary = true;
				}
			}
		}
		else
		{
			_touchStationary = false;
		}

		while ( _logs.Count > 0 )
		{
			LoggerData next = _logs.First.Value;
			_PrintLog( next._msg, next._color );
			_logs.RemoveFirst();
		}
	}

	public void ClearAll()
	{
	}

	/// <summary>
	/// Handles the log to show in screen.
	/// </summary>
	/// <param name="logString">Log string.</param>
	/// <param name="stackTrace">Stack trace.</param>
	/// <param name="type">Type.</param>
	public void HandleLog( string logString, string stackTrace, LogType type )
	{
		// Messages starting with "Patch" are neither written nor queued.
		if ( logString.StartsWith( "Patch" ) )
			return;

		// File write
		if ( m_strLogFile.Length == 0 )
		{
			// 혹시 존재하지 않는 경우 - 로컬 푸시 플러그인만 믿어선 안된다.
			Directory.CreateDirectory( Application.persistentDataPath + "/Log" );
			// Colons are replaced by hyphens in the time part so the name is usable as a file
			// name.
			m_strLogFile = Application.persistentDataPath + "/Log/log " + DateTime.Now.ToString( "yyyy-MM-dd HH-mm-ss" ) + ".txt";
		}
		string strLog = DateTime.Now.ToString( "HH:mm:ss.fff " );
		File.AppendAllText( m_strLogFile, strLog + logString + "\n", Encoding.Unicode );

		// Plain Log messages go only to the file; warnings, errors, asserts and exceptions are
		// also queued.
		if ( type != LogType.Log )
		{
			InsertLog( type, string.Empty, strLog + logString );

			// When Unity supplies no trace, one is built from the current call stack, one line per
			// frame with method, file, line and column.
			if ( stackTrace.Length == 0 )
			{
				System.Diagnostics.StackTrace stackTrace1 = new System.Diagnostics.StackTrace();
				System.Diagnostics.StackFrame[] frames = stackTrace1.GetFrames();

				foreach ( System.Diagnostics.StackFrame frame in frames )
				{
					// method & line info
					stackTrace = stackTrace + frame.GetMethod() + " : " + frame.GetFileName() + " " + "(" + frame.GetFileLineNumber() + ", " + frame.GetFileColumnNumber() + ")\n";
				}
			}

			File.AppendAllText( m_strLogFile, "> [ " + type + " ]\n" + stackTrace, Encoding.Unicode );

			// Warnings keep their trace in the file only; other types queue it as a Log entry
			// under "StackTrace", which the include and exclude lists can still drop.
			if ( type != LogType.Warning )
			{
				InsertLog( LogType.Log, "StackTrace", "> [ " + type + " ]\n" + stackTrace );
			}
		}
	}

	void InitCaramel()
	{
	}

	void ReleaseCaramel()
	{
	}

	/// <summary>
	/// Level 2 goes under "XLO"; other levels go under "Caramel", except messages starting
	/// "ReadHTTP,", which are dropped.
	/// </summary>
	void CaramelLog( int level, string log )
	{
		if ( level == 2 )
		{
			InsertLog( LogType.Log, "XLO", log );
		}
		else
		{
			// http 로그
			if ( log.StartsWith( "ReadHTTP," ) )
				return;

			InsertLog( LogType.Log, "Caramel", log );
		}
	}

	/// <summary>
	/// Type wins over filter: a Warning with filter "UI" gets the warning color. An unknown
	/// non-empty filter gets Log, and an empty one gets Default.
	/// </summary>
	Color GetColor( LogType type, string filter )
	{
		if ( type == LogType.Warning )
		{
			return _colors[(int)ColorSet.Warning];
		}
		if ( type == LogType.Error || type == LogType.Assert || type == LogType.Exception )
		{
			return _colors[(int)ColorSet.Error];
		}
		{
			if ( filter.Equals( "XLO" ) )
				return _colors[(int)ColorSet.XLO];
			if ( filter.Equals( "Caramel" ) )
				return _colors[(int)ColorSet.Caramel];
			if ( filter.Equals( "Network" ) || filter.Equals( "System" ) )
				return _colors[(int)ColorSet.System];
			if ( filter.Equals( "StackTrace" ) )
				return _colors[(int)ColorSet.StackTrace];
			if ( filter.Equals( "UI" ) )
				return _colors[(int)ColorSet.UI];

			if ( filter.Length > 0 )
				return _colors[(int)ColorSet.Log];
		}

		return _colors[(int)ColorSet.Default];
	}

	string GetFilterStr( string filter )
	{
		// With both flags on and filter "UI", the prefix is the current time, "UI" padded to 10
		// characters, then " | ".
		string filterStr = string.Empty;
		if ( _showTimeText )
		{
			filterStr += DateTime.Now.ToString( "HH:mm:ss.fff " );
		}
		if ( _showFilterText )
		{
			if ( filter.Length < _filterMaxLength )
			{
				filter = filter.PadRight( _filterMaxLength );
			}
			filterStr += filter + " | ";
		}
		return filterStr;
	}

	/// <summary>
	/// Inserts the log.
	/// </summary>
	/// <returns>Message to print out.</returns>
	/// <param name="type">Type.</param>
	/// <param name="filter">Filter.</param>
	/// <param name="msg">Message.</param>
	public string InsertLog( LogType type, string filter, string msg )
	{
		// The name filters apply only to Log type; warnings and errors always pass.
		if ( type == LogType.Log )
		{
			// An empty include list admits everything: with include {"UI"}, filter "Network" is
			// rejected.
			bool isValid = _includeStrings.Length > 0 ? false : true;
			foreach ( string str in _includeStrings )
			{
				if ( str.Equals( filter ) )
				{
					isValid = true;
					break;
				}
			}
			if ( isValid == false )
			{
				// An empty return means the entry was rejected and nothing was queued.
				return string.Empty;
			}

			foreach ( string str in _excludeStrings )
			{
				if ( str.Equals( filter ) )
				{
					return string.Empty;
				}
			}
		}
		LoggerData ld = new LoggerData( GetColor( type, filter ), GetFilterStr( filter ) + msg );
		_logs.AddLast( ld );
		return ld._msg;
	}
}
