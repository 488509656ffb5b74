using UnityEngine;

/// <summary>
/// The altar on the map; it holds as many summon stones as its Master_Altar row's capacity.
/// </summary>
public class WooparooAltar : MonoBehaviour
{
	/// <summary>
	/// Shown over the altar when a stone has just been put in.
	/// </summary>
	public bool _newStoneMark;

	/// <summary>
	/// Whether another stone fits; a full altar says so in a popup.
	/// </summary>
	public bool IsCapacityCheck()
	{
		MapObjectInfo info = GetComponent<MapObjectInfo>();
		Master_Altar master = info._masterData as Master_Altar;
		GameData.Altar altar = info._data as GameData.Altar;
		if (altar._stones.Count < master.capacity)
		{
			return true;
		}
		PopupWindow popup = new PopupWindow();
		popup._text = PatchBehaviour._worker.StringForKey("Altar_Full");
		popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
		CommonPopup.instance.Show(popup);
		return false;
	}

	/// <summary>
	/// Shows one stone on the altar for each stone in its data.
	/// </summary>
	public void UpdateStone(bool isNew)
	{
		GameData.Altar altar = GetComponent<MapObjectInfo>()._data as GameData.Altar;
		SummonStone[] shown = GetComponentsInChildren<SummonStone>();
		for (int i = shown.Length; i < altar._stones.Count; i++)
		{
			GameObject stone = Instantiate(Resources.Load("Map/SummonStone")) as GameObject;
			stone.transform.parent = transform;
		}
		for (int i = altar._stones.Count; i < shown.Length; i++)
		{
			Destroy(shown[i].gameObject);
		}
		_newStoneMark = isNew;
	}
}
