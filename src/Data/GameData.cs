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
	public Inventory _inventory = new Inventory();

	/// <summary>
	/// Makes a stone in the altar with a new instance id. Incubating stones hatch over time; the
	/// others hold a creature that is ready.
	/// </summary>
	public static SummonStone CreateSummonStoneInAltar(ushort tid, ulong time, ushort grades1, ushort grades2, bool incubate, bool fromCross)
	{
		SummonStone stone = new SummonStone();
		stone._instanceId = ObjectManager.CreateInstanceID(typeof(SummonStone));
		stone._serialNo = tid;
		stone._startTime = time;
		stone._grades1 = grades1;
		stone._grades2 = grades2;
		stone._incubate = incubate;
		stone._fromCross = fromCross;
		data._mapInfo._altar._stones.Add(stone);
		return stone;
	}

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
		public Altar _altar = new Altar();
		public List<Deco> _decorations = new List<Deco>();
	}

	public class Inventory
	{
		public BagData _bag = new BagData();

		public class BagItem
		{
			public ulong _instanceId;
			public XDR.IMessage _masterData;
			public int _itemCount;
			/// <summary>
			/// 0 for the item itself; 1 for a creature that comes as a summon stone, or a magic
			/// stone that is a magic box.
			/// </summary>
			public byte _etc;
		}

		public class BagData
		{
			/// <summary>
			/// The key of the bag's Master_Bag row, which gives its size.
			/// </summary>
			public uint serialNo;
			public List<BagItem> _items = new List<BagItem>();
			/// <summary>
			/// Called when the bag grows, with serialNo already the new size's row.
			/// </summary>
			public System.Action onExtendBag;

			public void RemoveItem(BagItem item)
			{
				_items.Remove(item);
			}

			public void Extend(uint newSerialNo)
			{
				serialNo = newSerialNo;
				if (onExtendBag != null)
				{
					onExtendBag();
				}
			}
		}
	}

	/// <summary>
	/// The altar, where summon stones wait to hatch.
	/// </summary>
	public class Altar
	{
		public List<SummonStone> _stones = new List<SummonStone>();
	}

	public class SummonStone
	{
		public ulong _instanceId;
		public ushort _serialNo;
		public ulong _startTime;
		public ushort _grades1;
		public ushort _grades2;
		public bool _incubate;
		public bool _fromCross;
	}

	/// <summary>
	/// A decoration on the map.
	/// </summary>
	public class Deco
	{
		public ulong _instanceId;
		public ushort _serialNo;
		public byte _x;
		public byte _y;

		public Deco(ulong instanceId)
		{
			_instanceId = instanceId;
		}

		public void Create(ushort tid, byte x, byte y)
		{
			_serialNo = tid;
			_x = x;
			_y = y;
			GameData.data._mapInfo._decorations.Add(this);
		}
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
