/*
 * Defines serializable records for in-game master tables. Each class pairs public fields with the
 * same four operations: GetLength sums each field's encoded size through Serializer, Save writes
 * the fields in a fixed order, and Load reads them back in that same order. GetLength, Save and
 * Load must therefore name identical fields in an identical sequence. Unless an instance's
 * sub-message flag is set, a big-endian Int32 message ID comes before the fields, and Load rejects
 * a mismatching ID with XDRException. The flag is each instance's only private state, and writer
 * and reader must agree on it.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;
using System.Collections.Generic;

//--**************************************************************************************
//-- 아이템 정보 테이블 정의 - 인게임에서 사용함.
//
//-- tid				: 아이템 고유번호
//-- name			: 아이템 이름
//-- priceType		: 구입소스 (1:Gold, 2:Gem)
//-- price			: 가격
//-- size			: 크기(width x height)
//--**************************************************************************************
public sealed class Master_Bag : IMessage
{
	/// <summary>
	/// Written as the leading four-byte ID and checked by Load. Each class in this file has a
	/// different value, so changing one makes earlier saved bytes of that record fail Load.
	/// </summary>
	public	const	int		nMsgID = 209201034;
	/// <summary>
	/// When true, GetLength, Save and Load all skip the ID together. It starts false, so a new
	/// instance both writes and expects the ID.
	/// </summary>
	private	bool	bSubMessageFlag;
	public uint key_tid;
	public string name;
	public byte priceType;
	public uint price;
	public uint size;
	public Master_Bag()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Master_Bag";
	}
	public override int GetLength()
	{
		// Returns the byte count Save produces under the current flag. That is the ID's size when
		// the flag is clear, plus each field's size in Save's order. The name term depends on the
		// string's UTF-8 content, so two rows with different names can differ in length.
		int __nSize = 0;
		if (!bSubMessageFlag) {
			__nSize += Serializer.GetIntLength(nMsgID);
		}
		__nSize += Serializer.GetUIntLength(key_tid);
		__nSize += Serializer.GetStringLength(name, "utf-8");
		__nSize += Serializer.GetByteLength(priceType);
		__nSize += Serializer.GetUIntLength(price);
		__nSize += Serializer.GetUIntLength(size);
		return __nSize;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			// BinaryWriter writes integers little-endian, so the ID is swapped to network
			// (big-endian) order first. Load reverses this with NetworkToHostOrder.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// This sequence is the wire format. Load reads key_tid, name, priceType, price, size in
		// exactly this order, and reordering only one side misreads every field after the change.
		Serializer.SaveUInt(stream, key_tid);
		Serializer.SaveString(stream, name, "utf-8");
		Serializer.SaveByte(stream, priceType);
		Serializer.SaveUInt(stream, price);
		Serializer.SaveUInt(stream, size);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			// Consumes four bytes unconditionally. If the data was saved with the flag set, these
			// bytes are really the start of key_tid, and the comparison below throws.
			int __nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The throw happens before any field is assigned, so a failed Load leaves the
			// instance's previous values in place.
			if (__nMessageID != nMsgID) {
				// 메시지 에러
				throw new XDRException("Master_Bag.Load() - Invalid message identifier");
			}
		}
		key_tid = Serializer.LoadUInt(stream);
		name = Serializer.LoadString(stream, "utf-8");
		priceType = Serializer.LoadByte(stream);
		price = Serializer.LoadUInt(stream);
		size = Serializer.LoadUInt(stream);
	}
	/// <summary>
	/// Set this before GetLength, Save or Load, since each reads the flag when called. Changing it
	/// between GetLength and Save makes the computed length differ from the written bytes by the
	/// ID's size.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
//--**************************************************************************************
//-- 제한 된 데코 증가량 설정 정의 - 인게임에서 사용함.
//
//-- tid				: 아이템 고유번호
//-- size			: 어느 정도 크기의 데코를 늘려줄 것인지 지정 한다. (width x height)
//--**************************************************************************************
public sealed class Master_DecoLimit : IMessage
{
	/// <summary>
	/// Distinct ID for this two-field record. Load compares against it before reading key_tid.
	/// </summary>
	public	const	int		nMsgID = 160371098;
	private	bool	bSubMessageFlag;
	public uint key_tid;
	public uint size;
	public Master_DecoLimit()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Master_DecoLimit";
	}
	public override int GetLength()
	{
		// Total is the optional ID plus two uint sizes. No strings or lists are involved, so only
		// the flag and Serializer's uint sizing affect it.
		int __nSize = 0;
		if (!bSubMessageFlag) {
			__nSize += Serializer.GetIntLength(nMsgID);
		}
		__nSize += Serializer.GetUIntLength(key_tid);
		__nSize += Serializer.GetUIntLength(size);
		return __nSize;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// key_tid must precede size on the wire. Both are uint, so swapping them on one side would
		// not throw and would instead exchange their values on Load.
		Serializer.SaveUInt(stream, key_tid);
		Serializer.SaveUInt(stream, size);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int __nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (__nMessageID != nMsgID) {
				// 메시지 에러
				throw new XDRException("Master_DecoLimit.Load() - Invalid message identifier");
			}
		}
		// Read order mirrors Save. A short stream fails here while reading, not at the ID check.
		key_tid = Serializer.LoadUInt(stream);
		size = Serializer.LoadUInt(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
//--**************************************************************************************
//-- 아이템 정보 테이블 정의 - 인게임에서 사용함.
//
//-- tid				: 아이템 고유번호
//-- name			: 아이템 이름
//-- priceType		: 구입소스 (1:Gold, 2:Gem)
//-- price			: 가격
//-- size			: 크기(width x height)
//--**************************************************************************************
public sealed class Master_Storage : IMessage
{
	/// <summary>
	/// Field layout matches Master_Bag exactly. Only this ID separates the two, so with the flag
	/// set a Master_Bag payload would load into this class without error.
	/// </summary>
	public	const	int		nMsgID = 69542522;
	private	bool	bSubMessageFlag;
	public uint key_tid;
	public string name;
	public byte priceType;
	public uint price;
	public uint size;
	public Master_Storage()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Master_Storage";
	}
	public override int GetLength()
	{
		// Same summation as Master_Bag: optional ID, then key_tid, name (UTF-8 dependent),
		// priceType, price and size.
		int __nSize = 0;
		if (!bSubMessageFlag) {
			__nSize += Serializer.GetIntLength(nMsgID);
		}
		__nSize += Serializer.GetUIntLength(key_tid);
		__nSize += Serializer.GetStringLength(name, "utf-8");
		__nSize += Serializer.GetByteLength(priceType);
		__nSize += Serializer.GetUIntLength(price);
		__nSize += Serializer.GetUIntLength(size);
		return __nSize;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_tid);
		// name is the only variable-length field. Everything written after it shifts with its
		// encoded length.
		Serializer.SaveString(stream, name, "utf-8");
		Serializer.SaveByte(stream, priceType);
		Serializer.SaveUInt(stream, price);
		Serializer.SaveUInt(stream, size);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			// With the flag clear, bytes saved by Master_Bag are rejected here, because their ID
			// differs from this class's ID.
			int __nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (__nMessageID != nMsgID) {
				// 메시지 에러
				throw new XDRException("Master_Storage.Load() - Invalid message identifier");
			}
		}
		key_tid = Serializer.LoadUInt(stream);
		name = Serializer.LoadString(stream, "utf-8");
		priceType = Serializer.LoadByte(stream);
		price = Serializer.LoadUInt(stream);
		size = Serializer.LoadUInt(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
//--**************************************************************************************
//-- 루파우 보상 정보 테이블 정의 - 인게임에서 사용함.
//--**************************************************************************************
public sealed class Master_RoopaStampReward : IMessage
{
	/// <summary>
	/// ID checked on Load. This record's fields use mixed widths: one uint, three ushorts and one
	/// ulong.
	/// </summary>
	public	const	int		nMsgID = 170486554;
	private	bool	bSubMessageFlag;
	public uint key_rewardNo;
	public ushort unReqStamp;
	public ushort unTypeNo;
	public ushort unSerialNo;
	public ulong unCount;
	public Master_RoopaStampReward()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Master_RoopaStampReward";
	}
	public override int GetLength()
	{
		// Sums a uint key, three ushort values and a ulong count, plus the ID when the flag is
		// clear.
		int __nSize = 0;
		if (!bSubMessageFlag) {
			__nSize += Serializer.GetIntLength(nMsgID);
		}
		__nSize += Serializer.GetUIntLength(key_rewardNo);
		__nSize += Serializer.GetUShortLength(unReqStamp);
		__nSize += Serializer.GetUShortLength(unTypeNo);
		__nSize += Serializer.GetUShortLength(unSerialNo);
		__nSize += Serializer.GetULongLength(unCount);
		return __nSize;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_rewardNo);
		// The three ushort fields are written back to back. Since they share a type, misordering
		// them between Save and Load would not throw but would silently swap the values.
		Serializer.SaveUShort(stream, unReqStamp);
		Serializer.SaveUShort(stream, unTypeNo);
		Serializer.SaveUShort(stream, unSerialNo);
		// unCount is the only 64-bit field in this file. Narrowing it to uint would change this
		// record's length and misalign anything read after it.
		Serializer.SaveULong(stream, unCount);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int __nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (__nMessageID != nMsgID) {
				// 메시지 에러
				throw new XDRException("Master_RoopaStampReward.Load() - Invalid message identifier");
			}
		}
		key_rewardNo = Serializer.LoadUInt(stream);
		unReqStamp = Serializer.LoadUShort(stream);
		unTypeNo = Serializer.LoadUShort(stream);
		unSerialNo = Serializer.LoadUShort(stream);
		// Read last, matching Save. A stream that ends before these bytes makes Load fail after
		// the earlier fields are already assigned.
		unCount = Serializer.LoadULong(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
//--**************************************************************************************
//-- 출석체크 보상 정보 테이블 정의 - 인게임에서 사용함.
//--**************************************************************************************
public sealed class Master_AttendanceCheck : IMessage
{
	/// <summary>
	/// ID for the attendance record. Load compares it before reading day.
	/// </summary>
	public	const	int		nMsgID = 44138794;
	private	bool	bSubMessageFlag;
	/// <summary>
	/// Stored as a byte, so only values 0 through 255 fit. Save writes it as a single byte before
	/// the reward.
	/// </summary>
	public byte day;
	public uint unManaballReward;
	public Master_AttendanceCheck()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Master_AttendanceCheck";
	}
	public override int GetLength()
	{
		// Optional ID plus a byte and a uint. This is the smallest variable set among the records
		// with an ID here, apart from Master_DecoLimit's two uints.
		int __nSize = 0;
		if (!bSubMessageFlag) {
			__nSize += Serializer.GetIntLength(nMsgID);
		}
		__nSize += Serializer.GetByteLength(day);
		__nSize += Serializer.GetUIntLength(unManaballReward);
		return __nSize;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// day is written before unManaballReward, and Load must read them in that order. Reversing
		// the order would read one byte of the uint as the day.
		Serializer.SaveByte(stream, day);
		Serializer.SaveUInt(stream, unManaballReward);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int __nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (__nMessageID != nMsgID) {
				// 메시지 에러
				throw new XDRException("Master_AttendanceCheck.Load() - Invalid message identifier");
			}
		}
		day = Serializer.LoadByte(stream);
		unManaballReward = Serializer.LoadUInt(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
//--**************************************************************************************
//-- 세팅 정보 테이블 정의 - 인게임에서 사용함.
//--**************************************************************************************
public sealed class Master_Setup : IMessage
{
	/// <summary>
	/// ID for the single settings record. Load compares it before reading any value.
	/// </summary>
	public	const	int		nMsgID = 45551626;
	private	bool	bSubMessageFlag;
	/// <summary>
	/// The per-day, per-mate and per-friend values come as groups of five uints for gem, booster
	/// and food. Save and Load keep this grouping order.
	/// </summary>
	public uint unGemPerDay;
	public uint unGemPerGameMate;
	public uint unGemPerFriend;
	public uint unExistGemPerGameMate;
	public uint unExistGemPerFriend;
	public uint unBoosterPerDay;
	public uint unBoosterPerGameMate;
	public uint unBoosterPerFriend;
	public uint unExistBoosterPerGameMate;
	public uint unExistBoosterPerFriend;
	public uint unFoodPerDay;
	public uint unFoodPerGameMate;
	public uint unFoodPerFriend;
	public uint unExistFoodPerGameMate;
	public uint unExistFoodPerFriend;
	public uint unMaxDecoCount;
	public uint unMaxGemHabitat;
	/// <summary>
	/// Floats are interleaved with uints rather than grouped at the end. A uint reward field sits
	/// between the second and third float in all three methods.
	/// </summary>
	public float fEventGameGemDamageRate;
	public float fMultifierGuildManaballBonus;
	public uint unFacebookCertificationReward;
	public float fSellManaRate;
	public float fBuyDecoExpRate;
	public Master_Setup()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Master_Setup";
	}
	public override int GetLength()
	{
		int __nSize = 0;
		if (!bSubMessageFlag) {
			// Adds the optional ID, then each of the settings in declaration order, using
			// GetFloatLength for the four float fields and GetUIntLength for the rest.
			__nSize += Serializer.GetIntLength(nMsgID);
		}
		__nSize += Serializer.GetUIntLength(unGemPerDay);
		__nSize += Serializer.GetUIntLength(unGemPerGameMate);
		__nSize += Serializer.GetUIntLength(unGemPerFriend);
		__nSize += Serializer.GetUIntLength(unExistGemPerGameMate);
		__nSize += Serializer.GetUIntLength(unExistGemPerFriend);
		__nSize += Serializer.GetUIntLength(unBoosterPerDay);
		__nSize += Serializer.GetUIntLength(unBoosterPerGameMate);
		__nSize += Serializer.GetUIntLength(unBoosterPerFriend);
		__nSize += Serializer.GetUIntLength(unExistBoosterPerGameMate);
		__nSize += Serializer.GetUIntLength(unExistBoosterPerFriend);
		__nSize += Serializer.GetUIntLength(unFoodPerDay);
		__nSize += Serializer.GetUIntLength(unFoodPerGameMate);
		__nSize += Serializer.GetUIntLength(unFoodPerFriend);
		__nSize += Serializer.GetUIntLength(unExistFoodPerGameMate);
		__nSize += Serializer.GetUIntLength(unExistFoodPerFriend);
		__nSize += Serializer.GetUIntLength(unMaxDecoCount);
		__nSize += Serializer.GetUIntLength(unMaxGemHabitat);
		__nSize += Serializer.GetFloatLength(fEventGameGemDamageRate);
		__nSize += Serializer.GetFloatLength(fMultifierGuildManaballBonus);
		__nSize += Serializer.GetUIntLength(unFacebookCertificationReward);
		__nSize += Serializer.GetFloatLength(fSellManaRate);
		__nSize += Serializer.GetFloatLength(fBuyDecoExpRate);
		return __nSize;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, unGemPerDay);
		Serializer.SaveUInt(stream, unGemPerGameMate);
		Serializer.SaveUInt(stream, unGemPerFriend);
		Serializer.SaveUInt(stream, unExistGemPerGameMate);
		Serializer.SaveUInt(stream, unExistGemPerFriend);
		Serializer.SaveUInt(stream, unBoosterPerDay);
		Serializer.SaveUInt(stream, unBoosterPerGameMate);
		Serializer.SaveUInt(stream, unBoosterPerFriend);
		Serializer.SaveUInt(stream, unExistBoosterPerGameMate);
		Serializer.SaveUInt(stream, unExistBoosterPerFriend);
		Serializer.SaveUInt(stream, unFoodPerDay);
		Serializer.SaveUInt(stream, unFoodPerGameMate);
		Serializer.SaveUInt(stream, unFoodPerFriend);
		Serializer.SaveUInt(stream, unExistFoodPerGameMate);
		Serializer.SaveUInt(stream, unExistFoodPerFriend);
		Serializer.SaveUInt(stream, unMaxDecoCount);
		Serializer.SaveUInt(stream, unMaxGemHabitat);
		// Float and uint writes alternate here exactly as in GetLength and Load. Turning a float
		// into a uint or the reverse keeps the stream aligned only if Serializer gives both the
		// same width.
		Serializer.SaveFloat(stream, fEventGameGemDamageRate);
		Serializer.SaveFloat(stream, fMultifierGuildManaballBonus);
		Serializer.SaveUInt(stream, unFacebookCertificationReward);
		Serializer.SaveFloat(stream, fSellManaRate);
		Serializer.SaveFloat(stream, fBuyDecoExpRate);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int __nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (__nMessageID != nMsgID) {
				// 메시지 에러
				throw new XDRException("Master_Setup.Load() - Invalid message identifier");
			}
		}
		// Reads every setting in Save's order. An exception partway through leaves the earlier
		// fields updated and the later ones unchanged.
		unGemPerDay = Serializer.LoadUInt(stream);
		unGemPerGameMate = Serializer.LoadUInt(stream);
		unGemPerFriend = Serializer.LoadUInt(stream);
		unExistGemPerGameMate = Serializer.LoadUInt(stream);
		unExistGemPerFriend = Serializer.LoadUInt(stream);
		unBoosterPerDay = Serializer.LoadUInt(stream);
		unBoosterPerGameMate = Serializer.LoadUInt(stream);
		unBoosterPerFriend = Serializer.LoadUInt(stream);
		unExistBoosterPerGameMate = Serializer.LoadUInt(stream);
		unExistBoosterPerFriend = Serializer.LoadUInt(stream);
		unFoodPerDay = Serializer.LoadUInt(stream);
		unFoodPerGameMate = Serializer.LoadUInt(stream);
		unFoodPerFriend = Serializer.LoadUInt(stream);
		unExistFoodPerGameMate = Serializer.LoadUInt(stream);
		unExistFoodPerFriend = Serializer.LoadUInt(stream);
		unMaxDecoCount = Serializer.LoadUInt(stream);
		unMaxGemHabitat = Serializer.LoadUInt(stream);
		fEventGameGemDamageRate = Serializer.LoadFloat(stream);
		fMultifierGuildManaballBonus = Serializer.LoadFloat(stream);
		unFacebookCertificationReward = Serializer.LoadUInt(stream);
		fSellManaRate = Serializer.LoadFloat(stream);
		fBuyDecoExpRate = Serializer.LoadFloat(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
//--**************************************************************************************
//-- 캐시 아이템 정보 테이블 정의 - 인게임에서 사용함.
//
//-- tid				: 캐시 아이템 고유번호
//-- name			: 캐시 아이템 이름
//-- itemTypeNo		: 상품 종류
//-- count			: 상품 수량
//-- bonus			: 상품 보너스 수량
//-- desc			: 상품 설명
//-- 해당 어빌리티의 flag가 참이면 reset아이템을 캐쉬샵에서 사지 못하고 무료로 받을 수 잇음.
//--**************************************************************************************
public sealed class Master_CashItem : IMessage
{
	/// <summary>
	/// ID for cash shop rows. Load compares it before reading key_tid.
	/// </summary>
	public	const	int		nMsgID = 91614714;
	private	bool	bSubMessageFlag;
	/// <summary>
	/// Unlike the uint keys of the other tables, this key is a byte, limiting it to 0 through 255.
	/// GetLength, Save and Load all treat it with the Byte variants.
	/// </summary>
	public byte key_tid;
	public string name;
	public ushort itemTypeNo;
	public uint count;
	public uint bonus;
	public string desc;
	public string resourcePath;
	public byte flag;
	public Master_CashItem()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Master_CashItem";
	}
	public override int GetLength()
	{
		// Three strings (name, desc, resourcePath) make this length depend on their UTF-8 content.
		// It is the optional ID plus a byte, a string, a ushort, two uints, two strings and a
		// byte.
		int __nSize = 0;
		if (!bSubMessageFlag) {
			__nSize += Serializer.GetIntLength(nMsgID);
		}
		__nSize += Serializer.GetByteLength(key_tid);
		__nSize += Serializer.GetStringLength(name, "utf-8");
		__nSize += Serializer.GetUShortLength(itemTypeNo);
		__nSize += Serializer.GetUIntLength(count);
		__nSize += Serializer.GetUIntLength(bonus);
		__nSize += Serializer.GetStringLength(desc, "utf-8");
		__nSize += Serializer.GetStringLength(resourcePath, "utf-8");
		__nSize += Serializer.GetByteLength(flag);
		return __nSize;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveByte(stream, key_tid);
		// The variable-length strings are interleaved with fixed fields. Any order change must be
		// made identically in GetLength, Save and Load.
		Serializer.SaveString(stream, name, "utf-8");
		Serializer.SaveUShort(stream, itemTypeNo);
		Serializer.SaveUInt(stream, count);
		Serializer.SaveUInt(stream, bonus);
		// desc and resourcePath are adjacent strings. If Save and Load disagree on their order,
		// Load still succeeds but exchanges the two texts.
		Serializer.SaveString(stream, desc, "utf-8");
		Serializer.SaveString(stream, resourcePath, "utf-8");
		Serializer.SaveByte(stream, flag);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int __nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (__nMessageID != nMsgID) {
				// 메시지 에러
				throw new XDRException("Master_CashItem.Load() - Invalid message identifier");
			}
		}
		// Read as a single byte to match SaveByte. Reading a uint here would consume three bytes
		// of name's encoding.
		key_tid = Serializer.LoadByte(stream);
		name = Serializer.LoadString(stream, "utf-8");
		itemTypeNo = Serializer.LoadUShort(stream);
		count = Serializer.LoadUInt(stream);
		bonus = Serializer.LoadUInt(stream);
		desc = Serializer.LoadString(stream, "utf-8");
		resourcePath = Serializer.LoadString(stream, "utf-8");
		flag = Serializer.LoadByte(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
//--**************************************************************************************
//-- 보석 교환 상품 정보 테이블 정의 - 인게임에서 사용함.
//
//-- tid				: 보석 교환 상품 고유번호
//-- name			: 상품 이름
//-- itemTypeNo		: 상품 종류
//-- countPerUserLevel	: 유저 레벨에 따른 상품 수량
//-- priceType		: 구입소스 (1:Gold, 2:Gem)
//-- price			: 가격
//-- resourcePath	: 리소스 경로
//--**************************************************************************************
public sealed class Master_GemTradeItem : IMessage
{
	/// <summary>
	/// ID for gem trade rows. Load compares it before reading key_tid.
	/// </summary>
	public	const	int		nMsgID = 78439914;
	private	bool	bSubMessageFlag;
	public uint key_tid;
	public string name;
	public ushort itemTypeNo;
	public ushort itemSerialNo;
	public byte priceType;
	public uint price;
	public string resourcePath;
	/// <summary>
	/// Starts as an empty list, so a new instance encodes a count of zero and no entries. Declared
	/// last, but on the wire it sits between itemSerialNo and priceType.
	/// </summary>
	public List<uint> countPerUserLevel = new System.Collections.Generic.List<uint>();
	public Master_GemTradeItem()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Master_GemTradeItem";
	}
	public override int GetLength()
	{
		int __nSize = 0;
		if (!bSubMessageFlag) {
			__nSize += Serializer.GetIntLength(nMsgID);
		}
		__nSize += Serializer.GetUIntLength(key_tid);
		__nSize += Serializer.GetStringLength(name, "utf-8");
		__nSize += Serializer.GetUShortLength(itemTypeNo);
		__nSize += Serializer.GetUShortLength(itemSerialNo);
		// The literal 4 matches the Int32 count that Save writes with BinaryWriter.Write(int). For
		// example, three entries add 4 plus three GetUIntLength results.
		__nSize += 4; // Size of CountPerUserLevel
		foreach (uint entry in countPerUserLevel) {
			__nSize += Serializer.GetUIntLength(entry);
		}
		__nSize += Serializer.GetByteLength(priceType);
		__nSize += Serializer.GetUIntLength(price);
		__nSize += Serializer.GetStringLength(resourcePath, "utf-8");
		return __nSize;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_tid);
		Serializer.SaveString(stream, name, "utf-8");
		Serializer.SaveUShort(stream, itemTypeNo);
		Serializer.SaveUShort(stream, itemSerialNo);
		// The count is written big-endian like the ID, followed by each entry in list order. Load
		// relies on this count to know how many uints to read.
		stream.Write(IPAddress.HostToNetworkOrder(countPerUserLevel.Count));
		foreach (uint entry in countPerUserLevel) {
			Serializer.SaveUInt(stream, entry);
		}
		Serializer.SaveByte(stream, priceType);
		Serializer.SaveUInt(stream, price);
		Serializer.SaveString(stream, resourcePath, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int __nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (__nMessageID != nMsgID) {
				// 메시지 에러
				throw new XDRException("Master_GemTradeItem.Load() - Invalid message identifier");
			}
		}
		key_tid = Serializer.LoadUInt(stream);
		name = Serializer.LoadString(stream, "utf-8");
		itemTypeNo = Serializer.LoadUShort(stream);
		itemSerialNo = Serializer.LoadUShort(stream);
		// Cleared first so a reused instance replaces its list instead of appending to the entries
		// from an earlier Load.
		countPerUserLevel.Clear();
		// The loop runs only for a positive count. A zero or negative value leaves the list empty
		// and goes straight on to priceType.
		int __nCountPerUserLevel_size = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int __nCountPerUserLevel_i = 0; __nCountPerUserLevel_i < __nCountPerUserLevel_size; __nCountPerUserLevel_i++) {
			uint __nItem_CountPerUserLevel = Serializer.LoadUInt(stream);
			countPerUserLevel.Add(__nItem_CountPerUserLevel);
		}
		// These fields come after the list on the wire, so they are read only once every counted
		// entry has been consumed.
		priceType = Serializer.LoadByte(stream);
		price = Serializer.LoadUInt(stream);
		resourcePath = Serializer.LoadString(stream, "utf-8");
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
//--**************************************************************************************
//-- 이벤트 보상 공통 메시지 정의 - 발송용.
//
//-- rewardExp			: 경험치
//-- rewardGold			: 골드
//-- rewardGem			: 보석
//-- rewardFood			: 먹이
//-- rewardWooparoo 		: 우파루
//-- rewardItemTypeNo		: 아이템 종류
//-- rewardItemSerialNo	: 아이템 일련번호
//-- message				: 보상 지급시 표시 메시지
//-- sendMessage			: 보상 발송 메시지
//--**************************************************************************************
public sealed class Master_EventReward : IMessage
{
	/// <summary>
	/// ID for event reward rows. Load compares it before reading key_tid.
	/// </summary>
	public	const	int		nMsgID = 119222026;
	private	bool	bSubMessageFlag;
	public uint key_tid;
	public string name;
	public uint rewardExp;
	public uint rewardGold;
	public uint rewardGem;
	public uint rewardFood;
	public uint rewardWooparoo;
	public ushort rewardItemTypeNo;
	public ushort rewardItemSerialNo;
	public string message;
	public string sendMessage;
	public Master_EventReward()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Master_EventReward";
	}
	public override int GetLength()
	{
		// Adds the optional ID, the uint key, name, five uint rewards, two ushort item numbers and
		// two trailing strings. The three strings make the total depend on their UTF-8 content.
		int __nSize = 0;
		if (!bSubMessageFlag) {
			__nSize += Serializer.GetIntLength(nMsgID);
		}
		__nSize += Serializer.GetUIntLength(key_tid);
		__nSize += Serializer.GetStringLength(name, "utf-8");
		__nSize += Serializer.GetUIntLength(rewardExp);
		__nSize += Serializer.GetUIntLength(rewardGold);
		__nSize += Serializer.GetUIntLength(rewardGem);
		__nSize += Serializer.GetUIntLength(rewardFood);
		__nSize += Serializer.GetUIntLength(rewardWooparoo);
		__nSize += Serializer.GetUShortLength(rewardItemTypeNo);
		__nSize += Serializer.GetUShortLength(rewardItemSerialNo);
		__nSize += Serializer.GetStringLength(message, "utf-8");
		__nSize += Serializer.GetStringLength(sendMessage, "utf-8");
		return __nSize;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_tid);
		Serializer.SaveString(stream, name, "utf-8");
		// The five uint rewards share a type. Misordering them between Save and Load would not
		// throw but would move amounts between reward kinds.
		Serializer.SaveUInt(stream, rewardExp);
		Serializer.SaveUInt(stream, rewardGold);
		Serializer.SaveUInt(stream, rewardGem);
		Serializer.SaveUInt(stream, rewardFood);
		Serializer.SaveUInt(stream, rewardWooparoo);
		Serializer.SaveUShort(stream, rewardItemTypeNo);
		Serializer.SaveUShort(stream, rewardItemSerialNo);
		// message and sendMessage are consecutive strings. If their order differed between Save
		// and Load, Load would still complete but return the two texts swapped.
		Serializer.SaveString(stream, message, "utf-8");
		Serializer.SaveString(stream, sendMessage, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int __nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (__nMessageID != nMsgID) {
				// 메시지 에러
				throw new XDRException("Master_EventReward.Load() - Invalid message identifier");
			}
		}
		// Reads in Save's order. key_tid is a uint here, unlike Master_CashItem's byte key.
		key_tid = Serializer.LoadUInt(stream);
		name = Serializer.LoadString(stream, "utf-8");
		rewardExp = Serializer.LoadUInt(stream);
		rewardGold = Serializer.LoadUInt(stream);
		rewardGem = Serializer.LoadUInt(stream);
		rewardFood = Serializer.LoadUInt(stream);
		rewardWooparoo = Serializer.LoadUInt(stream);
		rewardItemTypeNo = Serializer.LoadUShort(stream);
		rewardItemSerialNo = Serializer.LoadUShort(stream);
		message = Serializer.LoadString(stream, "utf-8");
		// Last field read. A stream ending inside this string leaves every earlier field already
		// overwritten.
		sendMessage = Serializer.LoadString(stream, "utf-8");
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
