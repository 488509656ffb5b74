using UnityEngine;

// 컬렉션에서 배경마다 정의하는 인터페이스. 길을 찾는데 이용된다.
public interface IPathObject
{
	/// <summary>
	/// CheckIn returns an index that is later passed to CheckOut or TransferFly.
	/// </summary>
	int CheckIn( Wooparoo woo );

	void CheckOut( int i );

	int TransferFly( Wooparoo woo, int curIdx );
}
