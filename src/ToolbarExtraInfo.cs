/// <summary>
/// Base of the extra information that a toolbar button of one kind carries.
/// </summary>
public class ToolbarExtraInfo
{
}
