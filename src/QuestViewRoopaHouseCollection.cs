/// <summary>
/// Tracks progress for the view_roopa_house_collection condition: each CompleteCheck call adds one
/// to the caller's count and returns true once it reaches the target parsed from the second
/// condition entry, which is zero if unparsable.
/// </summary>
public class QuestViewRoopaHouseCollection : QuestCompleteCheck
{
	public static QuestViewRoopaHouseCollection instance = new QuestViewRoopaHouseCollection();
	public override string GetConditionString()
	{
		return "view_roopa_house_collection";
	}
	public override bool CompleteCheck(ref uint questCompleteCount, uint questId, string[] completeConditions, XDR.IMessage msg)
	{
		if (completeConditions.Length < 2)
		{
			return false;
		}
		long.TryParse(completeConditions[1], out long num);
		questCompleteCount += 1u;
		if (questCompleteCount >= num)
		{
			return true;
		}
		return false;
	}
}
