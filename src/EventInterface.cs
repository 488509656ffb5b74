using UnityEngine;

//이벤트 배너 관련 사항을 처리하는 인터페이스 (구현은 컬렉션 별로 상속 받아서)
interface EventInterface
{
	/// <summary>
	/// Supplies the event index string that GetEventIndexArray splits into its entries.
	/// </summary>
	string GetEventIndexString();

	string[] GetEventIndexArray(string eventIndexString);
}
