/// <summary>
/// Two notification kinds, Tip and Notice, with default values 0 and 1.
/// </summary>
public enum SimpleNotiType
{
	Tip,
	Notice
}
