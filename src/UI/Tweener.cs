using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs tweens: values that move from one end to the other over a time, advanced every frame.
/// A tween started with a stop key can be stopped by that key.
/// </summary>
public class Tweener : MonoBehaviour
{
	/// <summary>
	/// Maps the share of the time gone (0 to 1) to the share of the way gone.
	/// </summary>
	public delegate float EasingFunction(float t);

	public abstract class Info
	{
		public object _stopKeyObject;
		public object _paramData;
		public GameObject _supportGameObject;
		public float _time;
		public EasingFunction _easingFunction;
		internal float _elapsed;
		internal bool _hadSupportGameObject;

		internal abstract void Complete();
	}

	/// <summary>
	/// A tween that only waits, then calls its completion.
	/// </summary>
	class InfoDelay : Info
	{
		public Action<Info> _onComplete;

		internal override void Complete()
		{
			_onComplete(this);
		}
	}

	public class InfoVector3 : Info
	{
		public Vector3 _fromValue;
		public Vector3 _toValue;
		public Vector3 _value;
		public Action<InfoVector3> _onUpdate;
		public Action<InfoVector3> _onComplete;

		public InfoVector3()
		{
		}

		public InfoVector3(GameObject supportGameObject)
		{
			_supportGameObject = supportGameObject;
		}

		internal void Apply(float progress)
		{
			_value = new Vector3(
				_fromValue.x + (_toValue.x - _fromValue.x) * progress,
				_fromValue.y + (_toValue.y - _fromValue.y) * progress,
				_fromValue.z + (_toValue.z - _fromValue.z) * progress);
			if (_onUpdate != null)
			{
				_onUpdate(this);
			}
		}

		internal override void Complete()
		{
			if (_onComplete != null)
			{
				_onComplete(this);
			}
		}
	}

	static Tweener _runner;
	static List<Info> _tweens = new List<Info>();

	public static void To(Info info)
	{
		if (_runner == null)
		{
			_runner = new GameObject("Tweener").AddComponent<Tweener>();
			DontDestroyOnLoad(_runner.gameObject);
			_tweens.Clear();
		}
		info._elapsed = 0f;
		info._hadSupportGameObject = !ReferenceEquals(info._supportGameObject, null);
		_tweens.Add(info);
	}

	public static void ToDelay(float time, Action<Info> onComplete, object paramData, object stopKey)
	{
		InfoDelay info = new InfoDelay();
		info._time = time;
		info._onComplete = onComplete;
		info._paramData = paramData;
		info._stopKeyObject = stopKey;
		To(info);
	}

	public static void Stop(object stopKey)
	{
		_tweens.RemoveAll(info => info._stopKeyObject != null && info._stopKeyObject.Equals(stopKey));
	}

	void Update()
	{
		foreach (Info info in _tweens.ToArray())
		{
			if (!_tweens.Contains(info))
			{
				continue;
			}
			// A tween whose object is gone stops with it.
			if (info._hadSupportGameObject && info._supportGameObject == null)
			{
				_tweens.Remove(info);
				continue;
			}
			info._elapsed += Time.deltaTime;
			float t = info._time <= 0f ? 1f : Mathf.Min(1f, info._elapsed / info._time);
			InfoVector3 vector = info as InfoVector3;
			if (vector != null)
			{
				vector.Apply(info._easingFunction != null ? info._easingFunction(t) : t);
			}
			if (t >= 1f)
			{
				_tweens.Remove(info);
				info.Complete();
			}
		}
	}

	public static void SupportOnUpdateScale(InfoVector3 info)
	{
		info._supportGameObject.transform.localScale = info._value;
	}

	public static float easeOutBack(float t)
	{
		const float overshoot = 1.70158f;
		t -= 1f;
		return t * t * ((overshoot + 1f) * t + overshoot) + 1f;
	}

	public static float easeOutCirc(float t)
	{
		t -= 1f;
		return (float)Math.Sqrt(1f - t * t);
	}
}
