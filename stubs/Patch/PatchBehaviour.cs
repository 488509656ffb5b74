// Stand-in for the Patch UI library (a renderer), not the library itself: it keeps the state that
// the game sets on its pieces and draws nothing.
using UnityEngine;

public class PatchBehaviour : MonoBehaviour
{
	public static PatchWorker _worker
	{
		get { return PatchWorker.singleton; }
	}

	/// <summary>
	/// Where and how a piece is drawn.
	/// </summary>
	public class Frame
	{
		public enum State
		{
			Up,
			Down,
			Disabled,
			NORMAL = Up,
			ENABLED = Up,
			DISABLED = Disabled,
		}

		public bool _hidden;
		public Vector3 _position;
		public Vector3 _scale = Vector3.one;
		public Color _color = Color.white;
	}
}

public static class PatchForms
{
	public enum HAlign
	{
		Left,
		Center,
		Right,
	}

	public enum VAlign
	{
		Top,
		Middle,
		Bottom,
	}
}
