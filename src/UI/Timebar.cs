using UnityEngine;

/// <summary>
/// The progress bar shown over an object while something runs to completion.
/// </summary>
public class Timebar : MonoBehaviour
{
	public delegate void CompleteDelegate();
}
