// Stand-in for the Patch UI library (a renderer), not the library itself: transitions are kept as
// data and not played.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PatchTransition : PatchBehaviour
{
	public enum Type
	{
		kSize,
	}

	public enum TimeKey
	{
		kTimeKeyFrom,
		kTimeKeyTo,
	}

	public struct Value
	{
		public Vector3 _vector;

		public static implicit operator Value(Vector3 vector)
		{
			Value value = new Value();
			value._vector = vector;
			return value;
		}
	}

	/// <summary>
	/// What a frame of a block does during a transition.
	/// </summary>
	public class Timeline
	{
		public Type _type;
		public PatchBlock _block;
		public int _group;
		public int _frame;
		public Value[] _values = new Value[2];

		public static ulong Target(int instanceId, int group, int frame)
		{
			return ((ulong)(uint)instanceId << 32) | ((ulong)(ushort)group << 16) | (ushort)frame;
		}

		/// <summary>
		/// The target in the given block, unless the timeline names its own block.
		/// </summary>
		public ulong Target(PatchBlock block)
		{
			return Target((_block != null ? _block : block).GetInstanceID(), _group, _frame);
		}
	}

	public List<string> _ids = new List<string>();
	public int _transition = -1;
	public List<Timeline>[] _transitions = new List<Timeline>[0];
	public WrapMode _wrapMode;
	public float _duration;
	public bool _playing;

	public void Add(string id)
	{
		_ids.Add(id);
		Array.Resize(ref _transitions, _ids.Count);
		_transitions[_ids.Count - 1] = new List<Timeline>();
	}

	public Timeline AddTimeline(Type type, PatchBlock block, int group, int frame)
	{
		Timeline timeline = new Timeline();
		timeline._type = type;
		timeline._block = block;
		timeline._group = group;
		timeline._frame = frame;
		_transitions[_transition].Add(timeline);
		return timeline;
	}

	public void Begin(WrapMode wrapMode, float duration)
	{
		_wrapMode = wrapMode;
		_duration = duration;
		_playing = true;
	}
}
