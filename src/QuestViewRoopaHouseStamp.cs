/// <summary>
/// Tracks progress for view_roopa_house_stamp: with fewer than two condition entries the count is
/// left unchanged and false returned; otherwise, with target "3", the third call returns true.
/// </summary>
public class QuestViewRoopaHouseStamp : QuestCompleteCheck
{
	public static QuestViewRoopaHouseStamp instance = new QuestViewRoopaHouseStamp();
	public override string GetConditionString()
	{
		return "view_roopa_house_stamp";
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
