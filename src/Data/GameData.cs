using System.Collections.Generic;

/// <summary>
/// The player's game data as the server sends it.
/// </summary>
public class GameData
{
	public static GameData data = new GameData();

	public PlayerInfo _playerInfo = new PlayerInfo();
	/// <summary>
	/// The owner of the land being shown: the player at home, a friend on a visit.
	/// </summary>
	public PlayerInfo _landHostInfo = new PlayerInfo();
	public MapInfo _mapInfo = new MapInfo();

	public bool IsHome()
	{
		return _landHostInfo._memberNo == _playerInfo._memberNo;
	}

	/// <summary>
	/// On the land of one of the player's friends (a visit to anyone else is a user visit).
	/// </summary>
	public bool IsFriendVisit()
	{
		return !IsHome() && MyFriendList.isMyFriend(_landHostInfo._memberNo);
	}

	public class PlayerInfo
	{
		public short level = 1;
		public ulong _memberNo;
		public string nickname = string.Empty;
		public long _nMyGuildid;
		public byte _unGuildJoinWait;
		public byte magicPotSerialNo;
		public ulong _bestFriend;
		/// <summary>
		/// Friends given gems, boosters and special food today.
		/// </summary>
		public List<ulong> _freeGemFriends = new List<ulong>();
		public List<ulong> _boosteds = new List<ulong>();
		public List<ulong> _specialFoods = new List<ulong>();
		public Dictionary<MasterData.COUPON_TYPE, int> _coupons = new Dictionary<MasterData.COUPON_TYPE, int>();

		public void AddCoupon(MasterData.COUPON_TYPE type, int count)
		{
			int had;
			_coupons.TryGetValue(type, out had);
			_coupons[type] = had + count;
		}
	}

	public class MapInfo
	{
		public RoopaJar _roopaJar = new RoopaJar();
	}

	/// <summary>
	/// The jar that collects the creatures' dung.
	/// </summary>
	public class RoopaJar
	{
		public uint _serialNo;
		public ulong _poopQuantity;

		public void AddPoop(ulong count)
		{
			_poopQuantity += count;
		}
	}

	public class Wooparoo
	{
		public ushort _serialNo;
		public byte _level;
		public byte strengthenLevel;
	}

	public class Habitat
	{
	}
}
