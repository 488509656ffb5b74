/// <summary>
/// Decides whether a message completes a quest whose condition starts with GetConditionString.
/// </summary>
public abstract class QuestCompleteCheck
{
	public abstract string GetConditionString();

	public abstract bool CompleteCheck(ref uint questCompleteCount, uint questId, string[] completeConditions, XDR.IMessage msg);
}
