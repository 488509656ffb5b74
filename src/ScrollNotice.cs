/*
 * Every _showTime seconds after Start, shows the scroll notice from NoticeManager for five seconds
 * when one is returned.
 */
using UnityEngine;

public class ScrollNotice : MonoBehaviour {

	[HideInInspector]
	public int _showTime = 300;	

	void Start() {
		InvokeRepeating("Show", _showTime, _showTime);
	}

	void Show() {
		var notice = NoticeManager.instance.GetScrollNotice();

		if (notice != null) { 
			UISimpleNoti.instance.Show(notice, 5f); 
		}
	}
}
