using UnityEngine;
using System;

public class ToolbarGaugeInfo : ToolbarExtraInfo
{
	public	Timebar.CompleteDelegate	_OnCompleteTimebar;		// 완료시 호출할 델리게이트
	public	bool			_isProgressDecrease	= false;		// 줄어들면서 나오는 프로그레스인지 여부
	public	string			_completeName;						// 완료 용어(기본값은 incubatingComplete)
	public	ulong			_completeTime;						// 완료 시간
	public	uint			_incubateTime;						// 부화 시간
	public	Timebar			_timebar;
}


public class ToolbarLevelInfo : ToolbarExtraInfo
{
	public	GameData.Wooparoo	_wooparooGameData;		// 대상 와푸루 데이터
}


public class ToolbarStateInfo : ToolbarExtraInfo
{
	public	int		_currentPlaceMasterMsgID;	// 현재 자신이 있는 장소의 마스터 id valueID | masterid, 채도 나라 31산, 9숲 ...
}


public class ToolbarManaballInfo : ToolbarExtraInfo
{
	public	GameData.Habitat	_habitatGameData;
	/// <summary>
	/// 0 disables refreshing; for example, 1000 refreshes once per second.
	/// </summary>
	public	uint				_updateTimeInMilisecond;		// 갱신 주기(milisecond단위이며 0이면 갱신하지 않음)`
}


public class ToolbarNumberInfo : ToolbarExtraInfo
{
	public	int		_number;
}


public class ToolbarNewMark : ToolbarExtraInfo
{
	public	delegate bool	IsNewData();

	public	IsNewData	_isNewData;
}


/** 툴바 정보 */
[Serializable]
public class ToolbarInfo
{
	public	enum	AtlasKind
	{
		NORMAL,
		STONE,
		FOOD,
		NORMAL_2,
	};

	public	string		_name;						// 툴바 이름(버튼 정렬시 우선 순위로 쓰이므로 다르게 지정을([왼쪽]00_extern_toolbar, 01_inbox, ..., [오른쪽]66_info, 99_exit 권장)
	public	AtlasKind	_atlasKind;					// UI아틀라스가 어떤 것인지(버튼 아이콘 갱신시 필요)
	public	PhotoInfo	_wooparooPhotoInfo;			// 대상 와푸루 사진 정보
	public	int			_spriteIndexNormal;			// 스프라이트 인덱스(저장할 때는 이 값만 저장하면 됨)
	public	int[]		_spriteIndexArray;			// 버튼 타입에 따른 스프라이트(_script가 null이면 이 값 사용)	
	public	object		_paramObj;					// 파라메터
	public	SummonStone.Info	_stoneInfo;				// 모드 전환시 돌 정보

	public	MonoBehaviour	_script;					// 버튼 이벤트 처리 스크립트(이 값이 null이 아니면 onClickAction 속성을 통해서 호출시에 _method를 통해 액션 함수를 만듬)
	public	string			_method;					// 메소드 이름
	System.Action<object>	_onClickAction;				// 버튼 클릭시 호출할 액션(스크립트가 지정 되면 null)
	public	System.Action<object>	onClickAction		// onClickAction 속성①: 버튼 클릭시 호출할 액션, onClickAction 속성②: 버튼 클릭시 호출할 액션을 생성할 대상 스크립트와 함수 이름
	{
		get	{
			// Uses _onClickAction when _script is null or its type has no member named _method;
			// otherwise builds a new Action<object> bound to _script on every read, so two reads
			// give distinct delegate instances.
			return	(_script == null || _script.GetType().GetMember(_method).Length == 0) ? _onClickAction : Delegate.CreateDelegate(typeof(System.Action<object>), _script, _method) as System.Action<object>;
		}
		set	{
			// Assigning an action drops any script binding, so a later read returns exactly this
			// value instead of a method built from _script.
			_script	= null;
			_onClickAction	= value;
		}
	}

	public	ToolbarExtraInfo	_extraInfo;				// 툴바 타입에 따른 특정 정보

	public	ToolbarInfo	Clone()
	{
		ToolbarInfo	cloneInfo	= new ToolbarInfo();

		cloneInfo._name				= this._name;
		cloneInfo._atlasKind		= this._atlasKind;
		cloneInfo._spriteIndexNormal	= this._spriteIndexNormal;
		// The sprite array is copied, while _extraInfo, _script and the action are shared;
		// _wooparooPhotoInfo, _paramObj and _stoneInfo are not copied.
		cloneInfo._spriteIndexArray	= this._spriteIndexArray.Clone() as int[];
		cloneInfo._script			= this._script;

		// Trims the source's own _method as well as the copy, so Clone changes this instance; a
		// null _method throws here.
		this._method				= this._method.Trim();
		cloneInfo._method			= this._method;
		// Read before assignment so the script-built delegate is taken first; the setter then
		// clears cloneInfo._script, leaving the clone with a fixed action.
		cloneInfo.onClickAction		= this.onClickAction;

		cloneInfo._extraInfo		= this._extraInfo;

		return	cloneInfo;
	}
}


/** 오브젝트 메뉴 정보(툴바 정보 배열로 구성된 오브젝트 메뉴와 그에 따른 정보) */
public class ObjectMenuInfo
{
	public	string		_nameStringTableKey;	// 이름을 필요로 할 경우 쓰이는 값(string table 키, 필요 없으면 null)
	public	ToolbarInfo[]	_toolbarInfos;		// 툴바 정보 배열

	public	ulong		_helpFriendUsn;			// [병원 돕는 중]시 필요한 정보
	public	string		_helpFriendNickName;
	public	uint		_masterMsgId;			// 장소별 마스터 아이디(식당, 등...)
}
