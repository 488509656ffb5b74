/// <summary>
/// Outcome codes for a request, plus a callback type that receives an FBResult.
/// </summary>
public enum FBRequestResult
{
	SUCCESS,
	FAILED,
	CANCELLED,
}

namespace Facebook
{
	public delegate void FacebookDelegate( FBResult result );
}
