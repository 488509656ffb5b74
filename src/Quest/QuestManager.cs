using System.Collections.Generic;

/// <summary>
/// Keeps the open quests with their progress, and completes those whose check a message
/// satisfies. A quest's completeCondition is its check's condition string, then its arguments,
/// separated by commas.
/// </summary>
public class QuestManager
{
	public static QuestManager instance = new QuestManager();

	class QuestProgress
	{
		public Master_Quest _master;
		public uint _completeCount;
	}

	Dictionary<string, QuestCompleteCheck> _checks = new Dictionary<string, QuestCompleteCheck>();
	List<QuestProgress> _openQuests = new List<QuestProgress>();
	public List<uint> _completedQuests = new List<uint>();

	QuestManager()
	{
		AddCheck(QuestViewRoopaHouseCollection.instance);
		AddCheck(QuestViewRoopaHouseStamp.instance);
	}

	void AddCheck(QuestCompleteCheck check)
	{
		_checks[check.GetConditionString()] = check;
	}

	public void OpenQuest(Master_Quest quest)
	{
		QuestProgress open = new QuestProgress();
		open._master = quest;
		_openQuests.Add(open);
	}

	public void CheckQuestComplete(XDR.IMessage msg)
	{
		foreach (QuestProgress quest in _openQuests.ToArray())
		{
			string[] conditions = quest._master.completeCondition.Split(',');
			QuestCompleteCheck check;
			if (_checks.TryGetValue(conditions[0], out check) && check.CompleteCheck(ref quest._completeCount, quest._master.key_tid, conditions, msg))
			{
				_openQuests.Remove(quest);
				_completedQuests.Add(quest._master.key_tid);
			}
		}
	}

	public void ClearData()
	{
		_openQuests.Clear();
		_completedQuests.Clear();
	}
}
