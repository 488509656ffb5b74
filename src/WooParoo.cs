/*
 * Serializes eight kinds of data records to and from binary streams using the XDR Serializer
 * helpers. Each class keeps the same cycle: GetLength adds up the size of every field, Save writes
 * the fields in a fixed order, and Load reads them back in that same order. Unless the sub-message
 * flag is set, an Int32 message identifier comes first, and Load throws XDRException when that
 * identifier does not match. The stream carries no field names, so the field order in GetLength,
 * Save and Load must stay identical within each class. A caller must give the flag the same value
 * on both sides, since it decides whether the identifier is present.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Collections;
using XDR.Translator;

public sealed class Master_Dungeon : IMessage
{
	/// <summary>
	/// Written ahead of the fields when the object is not a sub-message, and compared on Load. A
	/// stream that carries any other value makes Load throw XDRException.
	/// </summary>
	public const int nMsgID = 249346042;
	/// <summary>
	/// False after construction, so a standalone object writes and expects its identifier. When it
	/// is true, GetLength, Save and Load all skip the identifier. A writer and a reader that
	/// disagree on this flag are four bytes out of step.
	/// </summary>
	private bool bSubMessageFlag;
	public UInt32 key_tid;
	public System.String name;
	public Byte size;
	public UInt32 tidNextLevel;
	public UInt32 level;
	public Byte priceType;
	public UInt32 price;
	public UInt32 realPrice;
	public UInt32 removeTime;
	public UInt32 rewardExp;
	public Byte reqUserLevel;
	public System.String desc;
	public System.String resourcePath;
	public Int32 y;
	public float scale;
	
	public Master_Dungeon()
	{
		bSubMessageFlag = false;
	}
	
	public override Int32 GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "Master_Dungeon";
	}
	
	/// <summary>
	/// Mirrors Save term by term, with the same fields in the same order and the same helper type.
	/// A field added to Save but not here makes the reported size differ from the bytes actually
	/// written.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		
		if (!this.bSubMessageFlag)
		{
			// The header is counted only in the case where Save will also write it.
			nSize += Serializer.GetIntLength(Master_Dungeon.nMsgID);
		}
		nSize += Serializer.GetUIntLength(this.key_tid);
		// String sizes come from the encoded text, so unlike the fixed-size fields this total
		// changes whenever name, desc or resourcePath change.
		nSize += Serializer.GetStringLength(this.name, "utf-8");
		nSize += Serializer.GetByteLength(this.size);
		nSize += Serializer.GetUIntLength(this.tidNextLevel);
		nSize += Serializer.GetUIntLength(this.level);
		nSize += Serializer.GetByteLength(this.priceType);
		nSize += Serializer.GetUIntLength(this.price);
		nSize += Serializer.GetUIntLength(this.realPrice);
		nSize += Serializer.GetUIntLength(this.removeTime);
		nSize += Serializer.GetUIntLength(this.rewardExp);
		nSize += Serializer.GetByteLength(this.reqUserLevel);
		nSize += Serializer.GetStringLength(this.desc, "utf-8");
		nSize += Serializer.GetStringLength(this.resourcePath, "utf-8");
		nSize += Serializer.GetIntLength(this.y);
		nSize += Serializer.GetFloatLength(this.scale);
		
		return nSize;
	}
	
	/// <summary>
	/// Writes the header and then every field in Load's order. Swapping two fields here alone would
	/// shift every later field when the bytes are read back.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			// BinaryWriter writes little-endian, so on a little-endian host HostToNetworkOrder
			// puts the identifier on the stream big-endian. Load undoes this with
			// NetworkToHostOrder.
			stream.Write(IPAddress.HostToNetworkOrder(Master_Dungeon.nMsgID));
		}
		Serializer.SaveUInt(stream, this.key_tid);
		Serializer.SaveString(stream, this.name, "utf-8");
		Serializer.SaveByte(stream, this.size);
		Serializer.SaveUInt(stream, this.tidNextLevel);
		Serializer.SaveUInt(stream, this.level);
		Serializer.SaveByte(stream, this.priceType);
		Serializer.SaveUInt(stream, this.price);
		Serializer.SaveUInt(stream, this.realPrice);
		Serializer.SaveUInt(stream, this.removeTime);
		Serializer.SaveUInt(stream, this.rewardExp);
		Serializer.SaveByte(stream, this.reqUserLevel);
		Serializer.SaveString(stream, this.desc, "utf-8");
		Serializer.SaveString(stream, this.resourcePath, "utf-8");
		Serializer.SaveInt(stream, this.y);
		Serializer.SaveFloat(stream, this.scale);
	}
	
	/// <summary>
	/// Assigns the fields one at a time. If reading fails partway, fields before the failure
	/// already hold the new values and later fields keep their old ones.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			// ReadInt32 reads little-endian, so the byte swap here recovers the identifier exactly
			// as Save produced it.
			Int32 msgid = IPAddress.NetworkToHostOrder((Int32)stream.ReadInt32());
			// The check comes before any field is assigned, so a wrong identifier leaves the whole
			// object unchanged.
			if (msgid != Master_Dungeon.nMsgID) throw new XDRException("Master_Dungeon.Load() - Invalid message identifier");
		}
		this.key_tid = Serializer.LoadUInt(stream);
		this.name = Serializer.LoadString(stream, "utf-8");
		this.size = Serializer.LoadByte(stream);
		this.tidNextLevel = Serializer.LoadUInt(stream);
		this.level = Serializer.LoadUInt(stream);
		this.priceType = Serializer.LoadByte(stream);
		this.price = Serializer.LoadUInt(stream);
		this.realPrice = Serializer.LoadUInt(stream);
		this.removeTime = Serializer.LoadUInt(stream);
		this.rewardExp = Serializer.LoadUInt(stream);
		this.reqUserLevel = Serializer.LoadByte(stream);
		this.desc = Serializer.LoadString(stream, "utf-8");
		this.resourcePath = Serializer.LoadString(stream, "utf-8");
		this.y = Serializer.LoadInt(stream);
		this.scale = Serializer.LoadFloat(stream);
	}
	
	/// <summary>
	/// Set this the same way before Save and before Load of the same bytes, and before GetLength
	/// when sizing them.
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

/// <summary>
/// The wire layout is name, admissionMoney and coolTime, identical to Master_WooparooTemple. Only
/// the identifier tells the two apart, so with the sub-message flag set, bytes from one load into
/// the other without error.
/// </summary>
public sealed class Master_WooparooForest : IMessage
{
	public const int nMsgID = 26770394;
	private bool bSubMessageFlag;
	public System.String name;
	public UInt32 admissionMoney;
	public UInt32 coolTime;
	
	public Master_WooparooForest()
	{
		bSubMessageFlag = false;
	}
	
	public override Int32 GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "Master_WooparooForest";
	}
	
	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		
		if (!this.bSubMessageFlag)
		{
			// With the header counted, the size is the identifier plus one string and two UInt
			// fields.
			nSize += Serializer.GetIntLength(Master_WooparooForest.nMsgID);
		}
		nSize += Serializer.GetStringLength(this.name, "utf-8");
		nSize += Serializer.GetUIntLength(this.admissionMoney);
		nSize += Serializer.GetUIntLength(this.coolTime);
		
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(Master_WooparooForest.nMsgID));
		}
		Serializer.SaveString(stream, this.name, "utf-8");
		Serializer.SaveUInt(stream, this.admissionMoney);
		Serializer.SaveUInt(stream, this.coolTime);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			Int32 msgid = IPAddress.NetworkToHostOrder((Int32)stream.ReadInt32());
			if (msgid != Master_WooparooForest.nMsgID) throw new XDRException("Master_WooparooForest.Load() - Invalid message identifier");
		}
		// The read order must match Save: the string first, then the two UInt values.
		this.name = Serializer.LoadString(stream, "utf-8");
		this.admissionMoney = Serializer.LoadUInt(stream);
		this.coolTime = Serializer.LoadUInt(stream);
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

/// <summary>
/// Has the same three fields and order as Master_WooparooForest, but a different nMsgID. Keep the
/// two layouts in step deliberately or apart deliberately, since only the header distinguishes
/// them.
/// </summary>
public sealed class Master_WooparooTemple : IMessage
{
	public const int nMsgID = 97553850;
	private bool bSubMessageFlag;
	public System.String name;
	public UInt32 admissionMoney;
	public UInt32 coolTime;
	
	public Master_WooparooTemple()
	{
		bSubMessageFlag = false;
	}
	
	public override Int32 GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "Master_WooparooTemple";
	}
	
	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		
		if (!this.bSubMessageFlag)
		{
			nSize += Serializer.GetIntLength(Master_WooparooTemple.nMsgID);
		}
		nSize += Serializer.GetStringLength(this.name, "utf-8");
		nSize += Serializer.GetUIntLength(this.admissionMoney);
		nSize += Serializer.GetUIntLength(this.coolTime);
		
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(Master_WooparooTemple.nMsgID));
		}
		Serializer.SaveString(stream, this.name, "utf-8");
		Serializer.SaveUInt(stream, this.admissionMoney);
		Serializer.SaveUInt(stream, this.coolTime);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			Int32 msgid = IPAddress.NetworkToHostOrder((Int32)stream.ReadInt32());
			// The error text names this class, which tells a Temple mismatch apart from a Forest
			// mismatch with the same layout.
			if (msgid != Master_WooparooTemple.nMsgID) throw new XDRException("Master_WooparooTemple.Load() - Invalid message identifier");
		}
		this.name = Serializer.LoadString(stream, "utf-8");
		this.admissionMoney = Serializer.LoadUInt(stream);
		this.coolTime = Serializer.LoadUInt(stream);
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

/// <summary>
/// Carries pricing, level links, two float boosts, a duration, and a start and end value stored as
/// UInt64. It mixes byte, 32-bit, 64-bit, float and string helpers, so every position in the stream
/// depends on the exact helper chosen for each earlier field.
/// </summary>
public sealed class Master_WooparooBooster : IMessage
{
	public const int nMsgID = 262186890;
	private bool bSubMessageFlag;
	public UInt32 key_tid;
	public System.String name;
	public Byte priceType;
	public UInt32 price;
	public UInt32 rewardExp;
	public UInt32 sellPrice;
	public Byte reqUserLevel;
	public UInt32 tidNextLevel;
	public UInt32 level;
	public System.String desc;
	public System.String resourcePath;
	/// <summary>
	/// goldBoost and goldBoost2 are adjacent floats that are read back by position alone. Reversing
	/// them in only one method would silently swap their values.
	/// </summary>
	public float goldBoost;
	public float goldBoost2;
	public UInt32 duration;
	public UInt64 startTime;
	public UInt64 endTime;
	public Int32 y;
	public float scale;
	
	public Master_WooparooBooster()
	{
		bSubMessageFlag = false;
	}
	
	public override Int32 GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "Master_WooparooBooster";
	}
	
	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		
		if (!this.bSubMessageFlag)
		{
			nSize += Serializer.GetIntLength(Master_WooparooBooster.nMsgID);
		}
		nSize += Serializer.GetUIntLength(this.key_tid);
		nSize += Serializer.GetStringLength(this.name, "utf-8");
		nSize += Serializer.GetByteLength(this.priceType);
		nSize += Serializer.GetUIntLength(this.price);
		nSize += Serializer.GetUIntLength(this.rewardExp);
		nSize += Serializer.GetUIntLength(this.sellPrice);
		nSize += Serializer.GetByteLength(this.reqUserLevel);
		nSize += Serializer.GetUIntLength(this.tidNextLevel);
		nSize += Serializer.GetUIntLength(this.level);
		nSize += Serializer.GetStringLength(this.desc, "utf-8");
		nSize += Serializer.GetStringLength(this.resourcePath, "utf-8");
		nSize += Serializer.GetFloatLength(this.goldBoost);
		nSize += Serializer.GetFloatLength(this.goldBoost2);
		nSize += Serializer.GetUIntLength(this.duration);
		// The 64-bit fields use the ULong helpers in all three methods. Switching one to the UInt
		// helpers would shrink its slot and misalign every field after it.
		nSize += Serializer.GetULongLength(this.startTime);
		nSize += Serializer.GetULongLength(this.endTime);
		nSize += Serializer.GetIntLength(this.y);
		nSize += Serializer.GetFloatLength(this.scale);
		
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(Master_WooparooBooster.nMsgID));
		}
		Serializer.SaveUInt(stream, this.key_tid);
		Serializer.SaveString(stream, this.name, "utf-8");
		Serializer.SaveByte(stream, this.priceType);
		Serializer.SaveUInt(stream, this.price);
		Serializer.SaveUInt(stream, this.rewardExp);
		Serializer.SaveUInt(stream, this.sellPrice);
		Serializer.SaveByte(stream, this.reqUserLevel);
		Serializer.SaveUInt(stream, this.tidNextLevel);
		Serializer.SaveUInt(stream, this.level);
		Serializer.SaveString(stream, this.desc, "utf-8");
		Serializer.SaveString(stream, this.resourcePath, "utf-8");
		Serializer.SaveFloat(stream, this.goldBoost);
		Serializer.SaveFloat(stream, this.goldBoost2);
		Serializer.SaveUInt(stream, this.duration);
		// This must match LoadULong at the same position, or endTime and every later field are
		// read from the wrong offset.
		Serializer.SaveULong(stream, this.startTime);
		Serializer.SaveULong(stream, this.endTime);
		Serializer.SaveInt(stream, this.y);
		Serializer.SaveFloat(stream, this.scale);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			Int32 msgid = IPAddress.NetworkToHostOrder((Int32)stream.ReadInt32());
			if (msgid != Master_WooparooBooster.nMsgID) throw new XDRException("Master_WooparooBooster.Load() - Invalid message identifier");
		}
		this.key_tid = Serializer.LoadUInt(stream);
		this.name = Serializer.LoadString(stream, "utf-8");
		this.priceType = Serializer.LoadByte(stream);
		this.price = Serializer.LoadUInt(stream);
		this.rewardExp = Serializer.LoadUInt(stream);
		this.sellPrice = Serializer.LoadUInt(stream);
		this.reqUserLevel = Serializer.LoadByte(stream);
		this.tidNextLevel = Serializer.LoadUInt(stream);
		this.level = Serializer.LoadUInt(stream);
		this.desc = Serializer.LoadString(stream, "utf-8");
		this.resourcePath = Serializer.LoadString(stream, "utf-8");
		this.goldBoost = Serializer.LoadFloat(stream);
		this.goldBoost2 = Serializer.LoadFloat(stream);
		this.duration = Serializer.LoadUInt(stream);
		this.startTime = Serializer.LoadULong(stream);
		this.endTime = Serializer.LoadULong(stream);
		this.y = Serializer.LoadInt(stream);
		this.scale = Serializer.LoadFloat(stream);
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

/// <summary>
/// Shares many field names with Master_Dungeon, but in a different order: size comes after
/// rewardExp here rather than after name. The record is also shorter, ending at resourcePath with
/// no y or scale.
/// </summary>
public sealed class Master_Obstacle : IMessage
{
	public const int nMsgID = 86236762;
	private bool bSubMessageFlag;
	public UInt32 key_tid;
	public System.String name;
	public Byte priceType;
	public UInt32 price;
	public UInt32 removeTime;
	public UInt32 rewardExp;
	public Byte size;
	public Byte reqUserLevel;
	public System.String desc;
	public System.String resourcePath;
	
	public Master_Obstacle()
	{
		bSubMessageFlag = false;
	}
	
	public override Int32 GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "Master_Obstacle";
	}
	
	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		
		if (!this.bSubMessageFlag)
		{
			nSize += Serializer.GetIntLength(Master_Obstacle.nMsgID);
		}
		nSize += Serializer.GetUIntLength(this.key_tid);
		nSize += Serializer.GetStringLength(this.name, "utf-8");
		nSize += Serializer.GetByteLength(this.priceType);
		nSize += Serializer.GetUIntLength(this.price);
		nSize += Serializer.GetUIntLength(this.removeTime);
		nSize += Serializer.GetUIntLength(this.rewardExp);
		// In this class size follows rewardExp, which is not where Master_Dungeon places it. Each
		// class's order only has to agree with itself.
		nSize += Serializer.GetByteLength(this.size);
		nSize += Serializer.GetByteLength(this.reqUserLevel);
		nSize += Serializer.GetStringLength(this.desc, "utf-8");
		nSize += Serializer.GetStringLength(this.resourcePath, "utf-8");
		
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(Master_Obstacle.nMsgID));
		}
		Serializer.SaveUInt(stream, this.key_tid);
		Serializer.SaveString(stream, this.name, "utf-8");
		Serializer.SaveByte(stream, this.priceType);
		Serializer.SaveUInt(stream, this.price);
		Serializer.SaveUInt(stream, this.removeTime);
		Serializer.SaveUInt(stream, this.rewardExp);
		Serializer.SaveByte(stream, this.size);
		Serializer.SaveByte(stream, this.reqUserLevel);
		Serializer.SaveString(stream, this.desc, "utf-8");
		Serializer.SaveString(stream, this.resourcePath, "utf-8");
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			Int32 msgid = IPAddress.NetworkToHostOrder((Int32)stream.ReadInt32());
			// Checked before any field is assigned, so a mismatch leaves key_tid and the rest
			// untouched.
			if (msgid != Master_Obstacle.nMsgID) throw new XDRException("Master_Obstacle.Load() - Invalid message identifier");
		}
		this.key_tid = Serializer.LoadUInt(stream);
		this.name = Serializer.LoadString(stream, "utf-8");
		this.priceType = Serializer.LoadByte(stream);
		this.price = Serializer.LoadUInt(stream);
		this.removeTime = Serializer.LoadUInt(stream);
		this.rewardExp = Serializer.LoadUInt(stream);
		this.size = Serializer.LoadByte(stream);
		this.reqUserLevel = Serializer.LoadByte(stream);
		this.desc = Serializer.LoadString(stream, "utf-8");
		this.resourcePath = Serializer.LoadString(stream, "utf-8");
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

/// <summary>
/// Holds a key plus a variable-length list of UInt32 values. The list goes on the wire as an Int32
/// count followed by that many items, which makes its length the only data-dependent part of the
/// record apart from the header.
/// </summary>
public sealed class Master_FoodAmountPerFeed : IMessage
{
	public const int nMsgID = 210035274;
	private bool bSubMessageFlag;
	public UInt32 key_tid;
	/// <summary>
	/// Created with the object, so GetLength and Save can iterate it straight away. Load clears and
	/// refills this same list instead of replacing it, so other references to it see the loaded
	/// values.
	/// </summary>
	public List<UInt32> foodAmountPerFeed = new List<UInt32>();
	
	public Master_FoodAmountPerFeed()
	{
		bSubMessageFlag = false;
	}
	
	public override Int32 GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "Master_FoodAmountPerFeed";
	}
	
	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		
		if (!this.bSubMessageFlag)
		{
			nSize += Serializer.GetIntLength(Master_FoodAmountPerFeed.nMsgID);
		}
		nSize += Serializer.GetUIntLength(this.key_tid);
		// These are the four bytes of the element count that Save writes with
		// BinaryWriter.Write(Int32). For example, three items add these 4 bytes plus three UInt
		// lengths, on top of key_tid and any header.
		nSize += 4;
		foreach (UInt32 _item in foodAmountPerFeed)
		{
			nSize += Serializer.GetUIntLength(_item);
		}
		
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(Master_FoodAmountPerFeed.nMsgID));
		}
		Serializer.SaveUInt(stream, this.key_tid);
		// The count is written directly as an Int32, byte-swapped like the identifier, rather than
		// through Serializer. Load reads it back with the matching ReadInt32 and
		// NetworkToHostOrder.
		stream.Write(IPAddress.HostToNetworkOrder(this.foodAmountPerFeed.Count));
		foreach (UInt32 _item in foodAmountPerFeed)
		{
			Serializer.SaveUInt(stream, _item);
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			Int32 msgid = IPAddress.NetworkToHostOrder((Int32)stream.ReadInt32());
			if (msgid != Master_FoodAmountPerFeed.nMsgID) throw new XDRException("Master_FoodAmountPerFeed.Load() - Invalid message identifier");
		}
		this.key_tid = Serializer.LoadUInt(stream);
		// Clearing first keeps a reused object from appending new entries after the ones it held
		// before.
		this.foodAmountPerFeed.Clear();
		// The count is read before the items. A count of zero, and equally a negative count, skips
		// the loop and leaves the list empty.
		Int32 foodAmountPerFeedCount = IPAddress.NetworkToHostOrder((Int32) stream.ReadInt32());
		for (Int32 i = 0; i < foodAmountPerFeedCount; i++)
		{
			UInt32 _item = Serializer.LoadUInt(stream);
			this.foodAmountPerFeed.Add(_item);
		}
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

public sealed class Master_WooparooLevelUpExp : IMessage
{
	public const int nMsgID = 53643994;
	private bool bSubMessageFlag;
	/// <summary>
	/// Stored as a Byte, so the key covers 0 to 255 and takes a single byte slot on the wire.
	/// </summary>
	public Byte key_wooparooLevel;
	public UInt32 rewardExp;
	
	public Master_WooparooLevelUpExp()
	{
		bSubMessageFlag = false;
	}
	
	public override Int32 GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "Master_WooparooLevelUpExp";
	}
	
	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		
		if (!this.bSubMessageFlag)
		{
			nSize += Serializer.GetIntLength(Master_WooparooLevelUpExp.nMsgID);
		}
		// The size is one Byte field plus one UInt field, plus the header when the flag is false.
		nSize += Serializer.GetByteLength(this.key_wooparooLevel);
		nSize += Serializer.GetUIntLength(this.rewardExp);
		
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(Master_WooparooLevelUpExp.nMsgID));
		}
		// The Byte goes before the UInt here, and Load must read them in that order.
		Serializer.SaveByte(stream, this.key_wooparooLevel);
		Serializer.SaveUInt(stream, this.rewardExp);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			Int32 msgid = IPAddress.NetworkToHostOrder((Int32)stream.ReadInt32());
			if (msgid != Master_WooparooLevelUpExp.nMsgID) throw new XDRException("Master_WooparooLevelUpExp.Load() - Invalid message identifier");
		}
		this.key_wooparooLevel = Serializer.LoadByte(stream);
		this.rewardExp = Serializer.LoadUInt(stream);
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

/// <summary>
/// The widest record here, made of strings, several Byte codes, UInt32 prices, UInt64 start and end
/// values, a float scale and two Int32 values. Its many single-byte fields sit between multi-byte
/// ones, so one missing Byte in any method shifts everything after it.
/// </summary>
public sealed class Master_Decoration : IMessage
{
	public const int nMsgID = 169028298;
	private bool bSubMessageFlag;
	public UInt32 key_tid;
	public System.String name;
	public Byte priceType;
	public UInt32 price;
	public UInt32 realPrice;
	public UInt32 rewardExp;
	public UInt32 sellPrice;
	public Byte size;
	public Byte reqUserLevel;
	public Byte type;
	public Byte category;
	public Byte direction;
	public UInt32 tidMirror;
	public System.String desc;
	public System.String resourcePath;
	/// <summary>
	/// Stored as a Byte, not a bool, so it goes through the Byte helpers like the other small
	/// codes.
	/// </summary>
	public Byte canBuy;
	public UInt64 startTime;
	public UInt64 endTime;
	public Int32 y;
	public float scale;
	public Int32 sortOrder;
	
	public Master_Decoration()
	{
		bSubMessageFlag = false;
	}
	
	public override Int32 GetID()
	{
		return nMsgID;
	}
	
	public override String GetName()
	{
		return "Master_Decoration";
	}
	
	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		
		if (!this.bSubMessageFlag)
		{
			nSize += Serializer.GetIntLength(Master_Decoration.nMsgID);
		}
		nSize += Serializer.GetUIntLength(this.key_tid);
		nSize += Serializer.GetStringLength(this.name, "utf-8");
		nSize += Serializer.GetByteLength(this.priceType);
		nSize += Serializer.GetUIntLength(this.price);
		nSize += Serializer.GetUIntLength(this.realPrice);
		nSize += Serializer.GetUIntLength(this.rewardExp);
		nSize += Serializer.GetUIntLength(this.sellPrice);
		nSize += Serializer.GetByteLength(this.size);
		nSize += Serializer.GetByteLength(this.reqUserLevel);
		nSize += Serializer.GetByteLength(this.type);
		nSize += Serializer.GetByteLength(this.category);
		nSize += Serializer.GetByteLength(this.direction);
		// tidMirror is a UInt counted after the five Byte fields. The same position holds in Save
		// and Load.
		nSize += Serializer.GetUIntLength(this.tidMirror);
		nSize += Serializer.GetStringLength(this.desc, "utf-8");
		nSize += Serializer.GetStringLength(this.resourcePath, "utf-8");
		nSize += Serializer.GetByteLength(this.canBuy);
		nSize += Serializer.GetULongLength(this.startTime);
		nSize += Serializer.GetULongLength(this.endTime);
		nSize += Serializer.GetIntLength(this.y);
		nSize += Serializer.GetFloatLength(this.scale);
		// sortOrder is counted last, matching its place as the final field written and read.
		nSize += Serializer.GetIntLength(this.sortOrder);
		
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(Master_Decoration.nMsgID));
		}
		Serializer.SaveUInt(stream, this.key_tid);
		Serializer.SaveString(stream, this.name, "utf-8");
		Serializer.SaveByte(stream, this.priceType);
		Serializer.SaveUInt(stream, this.price);
		Serializer.SaveUInt(stream, this.realPrice);
		Serializer.SaveUInt(stream, this.rewardExp);
		Serializer.SaveUInt(stream, this.sellPrice);
		Serializer.SaveByte(stream, this.size);
		Serializer.SaveByte(stream, this.reqUserLevel);
		Serializer.SaveByte(stream, this.type);
		Serializer.SaveByte(stream, this.category);
		Serializer.SaveByte(stream, this.direction);
		Serializer.SaveUInt(stream, this.tidMirror);
		Serializer.SaveString(stream, this.desc, "utf-8");
		Serializer.SaveString(stream, this.resourcePath, "utf-8");
		Serializer.SaveByte(stream, this.canBuy);
		// startTime and endTime are written through SaveULong and read back with LoadULong at the
		// same position.
		Serializer.SaveULong(stream, this.startTime);
		Serializer.SaveULong(stream, this.endTime);
		Serializer.SaveInt(stream, this.y);
		Serializer.SaveFloat(stream, this.scale);
		Serializer.SaveInt(stream, this.sortOrder);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			Int32 msgid = IPAddress.NetworkToHostOrder((Int32)stream.ReadInt32());
			if (msgid != Master_Decoration.nMsgID) throw new XDRException("Master_Decoration.Load() - Invalid message identifier");
		}
		this.key_tid = Serializer.LoadUInt(stream);
		this.name = Serializer.LoadString(stream, "utf-8");
		this.priceType = Serializer.LoadByte(stream);
		this.price = Serializer.LoadUInt(stream);
		this.realPrice = Serializer.LoadUInt(stream);
		this.rewardExp = Serializer.LoadUInt(stream);
		this.sellPrice = Serializer.LoadUInt(stream);
		this.size = Serializer.LoadByte(stream);
		this.reqUserLevel = Serializer.LoadByte(stream);
		this.type = Serializer.LoadByte(stream);
		this.category = Serializer.LoadByte(stream);
		this.direction = Serializer.LoadByte(stream);
		this.tidMirror = Serializer.LoadUInt(stream);
		this.desc = Serializer.LoadString(stream, "utf-8");
		this.resourcePath = Serializer.LoadString(stream, "utf-8");
		this.canBuy = Serializer.LoadByte(stream);
		this.startTime = Serializer.LoadULong(stream);
		this.endTime = Serializer.LoadULong(stream);
		this.y = Serializer.LoadInt(stream);
		this.scale = Serializer.LoadFloat(stream);
		// This is the final read. Any bytes left in the stream after it are not consumed by this
		// method.
		this.sortOrder = Serializer.LoadInt(stream);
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
