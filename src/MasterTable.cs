/*
 * Ten record classes, each implementing IMessage, that turn their public fields into bytes through
 * the XDR Serializer and read them back. In every class Save writes an optional Int32 identifier
 * and then each field in a fixed order. Load reads the same fields in the same order and rejects a
 * wrong identifier. GetLength adds up the Serializer's sizes for that same sequence, so a caller
 * can size a buffer before calling Save. The stream has no field tags or counts, so the order and
 * type of each field is the format itself. A private per-object flag, changed through
 * SetSubMessageFlag, removes the identifier from all three methods, so the writer and the reader
 * must set it the same way.
 */
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Holds key_tid, priceType and three UTF-8 strings. Its field layout is byte-for-byte the same as
/// Master_Gem's, so on the wire only the leading identifier tells the two apart.
/// </summary>
public sealed class Master_Manaball:IMessage
{
	/// <summary>
	/// Save writes this first and Load compares it. Changing the value makes Load throw an
	/// XDRException for any stream written with the old value.
	/// </summary>
	public const Int32		nMsgID = 105740170;
	/// <summary>
	/// When true, GetLength, Save and Load all skip the identifier. The flag is kept per instance
	/// and is never written to the stream, so the reading side must be set up to match the writer.
	/// If they differ, the reader treats the first four bytes of the fields as an identifier.
	/// </summary>
	private bool			bSubMessageFlag;

	// declare fields ---------------------------
	public UInt32	key_tid;
	/// <summary>
	/// Stored as a single Byte, so values run from 0 to 255. Widening it would move every later
	/// field in the layout.
	/// </summary>
	public Byte	priceType;
	public String	name;
	public String	desc;
	public String	resourcePath;

	// -------------------------------------------
	public Master_Manaball()
	{
		// Starts false, so a newly built object writes and expects the identifier until
		// SetSubMessageFlag(true) is called.
		bSubMessageFlag	= false;
	}
	// -------------------------------------------
	public override Int32 GetID()
	{
		// Returns the same constant that Save writes and Load checks.
		return nMsgID;
	}
	public override String GetName()
	{
		// Returns a literal rather than a value taken from the type, so renaming the class leaves
		// this string unchanged.
		return "Master_Manaball";
	}
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		// Counts the identifier only in the same case where Save writes it, so this total stays
		// equal to what Save produces.
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// Each addend matches one Save call, in the same order and with the same type. A field
		// added to Save but not here makes the reported length too short.
		nLength += Serializer.GetUIntLength(key_tid);
		nLength += Serializer.GetByteLength(priceType);
		// The size of a string depends on its current value, so the length has to be recomputed
		// after any string field changes.
		nLength += Serializer.GetStringLength(name, "utf-8");
		nLength += Serializer.GetStringLength(desc, "utf-8");
		nLength += Serializer.GetStringLength(resourcePath, "utf-8");
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder writes the identifier big-endian on any host; for example,
			// 0x01020304 goes out as the bytes 01 02 03 04. This write bypasses Serializer and is
			// the four bytes that BinaryWriter writes for an Int32.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_tid);
		Serializer.SaveByte(stream, priceType);
		// The strings are written under the "utf-8" encoding name, and Load must read them back
		// with the same name.
		Serializer.SaveString(stream, name, "utf-8");
		Serializer.SaveString(stream, desc, "utf-8");
		Serializer.SaveString(stream, resourcePath, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// This local shadows the class constant, which is why the comparison on the next line
			// names the constant through its class.
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Master_Manaball.nMsgID)
			{
				// Thrown before any field is assigned, so a rejected stream leaves the object's
				// earlier values in place. The four identifier bytes have already been read from
				// the stream by then.
				throw new XDRException("Master_Manaball.Load() - Invalid message identifier");
			}
		}
		// Each field is assigned as soon as it is read. If a later read throws, the fields already
		// read hold new values and the rest keep their old ones.
		key_tid = Serializer.LoadUInt(stream);
		priceType = Serializer.LoadByte(stream);
		name = Serializer.LoadString(stream, "utf-8");
		desc = Serializer.LoadString(stream, "utf-8");
		resourcePath = Serializer.LoadString(stream, "utf-8");
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		// Only affects calls made after it is set. Nothing stops a caller from changing it between
		// a Save and a later Load on the same object.
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		// Lets a caller check the current mode before sizing, writing or reading.
		return bSubMessageFlag;
	}
};
/// <summary>
/// Same fields and layout as Master_Manaball, with only the identifier and name different. A change
/// made to one class does not carry over to the other.
/// </summary>
public sealed class Master_Gem:IMessage
{
	public const Int32		nMsgID = 36958298;
	private bool			bSubMessageFlag;

	// declare fields ---------------------------
	public UInt32	key_tid;
	public Byte	priceType;
	public String	name;
	public String	desc;
	public String	resourcePath;

	// -------------------------------------------
	public Master_Gem()
	{
		bSubMessageFlag	= false;
	}
	// -------------------------------------------
	public override Int32 GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "Master_Gem";
	}
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			// With the flag off, this identifier is the only part of the total that differs from
			// Master_Manaball.
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUIntLength(key_tid);
		nLength += Serializer.GetByteLength(priceType);
		nLength += Serializer.GetStringLength(name, "utf-8");
		nLength += Serializer.GetStringLength(desc, "utf-8");
		nLength += Serializer.GetStringLength(resourcePath, "utf-8");
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_tid);
		Serializer.SaveByte(stream, priceType);
		Serializer.SaveString(stream, name, "utf-8");
		Serializer.SaveString(stream, desc, "utf-8");
		Serializer.SaveString(stream, resourcePath, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A stream written by Master_Manaball fails this check, even though its field bytes
			// would otherwise parse here.
			if (nMsgID != Master_Gem.nMsgID)
			{
				throw new XDRException("Master_Gem.Load() - Invalid message identifier");
			}
		}
		key_tid = Serializer.LoadUInt(stream);
		priceType = Serializer.LoadByte(stream);
		name = Serializer.LoadString(stream, "utf-8");
		desc = Serializer.LoadString(stream, "utf-8");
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
};
/// <summary>
/// Holds key_tid followed by three UTF-8 strings and no priceType byte. This is the same layout as
/// Master_Dung and Master_Ruby.
/// </summary>
public sealed class Master_Exp:IMessage
{
	public const Int32		nMsgID = 81114090;
	private bool			bSubMessageFlag;

	// declare fields ---------------------------
	public UInt32	key_tid;
	public String	name;
	public String	desc;
	public String	resourcePath;

	// -------------------------------------------
	public Master_Exp()
	{
		bSubMessageFlag	= false;
	}
	// -------------------------------------------
	public override Int32 GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "Master_Exp";
	}
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// Unlike Master_Manaball, no byte sits between key_tid and the first string.
		nLength += Serializer.GetUIntLength(key_tid);
		nLength += Serializer.GetStringLength(name, "utf-8");
		nLength += Serializer.GetStringLength(desc, "utf-8");
		nLength += Serializer.GetStringLength(resourcePath, "utf-8");
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_tid);
		Serializer.SaveString(stream, name, "utf-8");
		Serializer.SaveString(stream, desc, "utf-8");
		Serializer.SaveString(stream, resourcePath, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// Only this identifier check separates this record from Master_Dung and Master_Ruby,
			// whose fields parse identically.
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Master_Exp.nMsgID)
			{
				throw new XDRException("Master_Exp.Load() - Invalid message identifier");
			}
		}
		key_tid = Serializer.LoadUInt(stream);
		name = Serializer.LoadString(stream, "utf-8");
		desc = Serializer.LoadString(stream, "utf-8");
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
};
/// <summary>
/// Same layout as Master_Exp and Master_Ruby; only the identifier and name differ.
/// </summary>
public sealed class Master_Dung:IMessage
{
	public const Int32		nMsgID = 171709978;
	private bool			bSubMessageFlag;

	// declare fields ---------------------------
	public UInt32	key_tid;
	public String	name;
	public String	desc;
	public String	resourcePath;

	// -------------------------------------------
	public Master_Dung()
	{
		bSubMessageFlag	= false;
	}
	// -------------------------------------------
	public override Int32 GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "Master_Dung";
	}
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUIntLength(key_tid);
		nLength += Serializer.GetStringLength(name, "utf-8");
		nLength += Serializer.GetStringLength(desc, "utf-8");
		nLength += Serializer.GetStringLength(resourcePath, "utf-8");
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_tid);
		// The three strings follow key_tid directly, in the order name, desc, resourcePath.
		Serializer.SaveString(stream, name, "utf-8");
		Serializer.SaveString(stream, desc, "utf-8");
		Serializer.SaveString(stream, resourcePath, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Master_Dung.nMsgID)
			{
				throw new XDRException("Master_Dung.Load() - Invalid message identifier");
			}
		}
		key_tid = Serializer.LoadUInt(stream);
		name = Serializer.LoadString(stream, "utf-8");
		desc = Serializer.LoadString(stream, "utf-8");
		// Once resourcePath has been read, the stream is positioned just after this record.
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
};
/// <summary>
/// Shares its field layout with Master_Exp and Master_Dung.
/// </summary>
public sealed class Master_Ruby:IMessage
{
	public const Int32		nMsgID = 61209626;
	private bool			bSubMessageFlag;

	// declare fields ---------------------------
	public UInt32	key_tid;
	public String	name;
	public String	desc;
	public String	resourcePath;

	// -------------------------------------------
	public Master_Ruby()
	{
		bSubMessageFlag	= false;
	}
	// -------------------------------------------
	public override Int32 GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "Master_Ruby";
	}
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUIntLength(key_tid);
		nLength += Serializer.GetStringLength(name, "utf-8");
		nLength += Serializer.GetStringLength(desc, "utf-8");
		nLength += Serializer.GetStringLength(resourcePath, "utf-8");
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_tid);
		Serializer.SaveString(stream, name, "utf-8");
		Serializer.SaveString(stream, desc, "utf-8");
		Serializer.SaveString(stream, resourcePath, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		// When the sub-message flag is set, no identifier is checked, so bytes written by
		// Master_Exp or Master_Dung also load here without error.
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Master_Ruby.nMsgID)
			{
				throw new XDRException("Master_Ruby.Load() - Invalid message identifier");
			}
		}
		key_tid = Serializer.LoadUInt(stream);
		name = Serializer.LoadString(stream, "utf-8");
		desc = Serializer.LoadString(stream, "utf-8");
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
};
/// <summary>
/// Mixes bytes, unsigned and signed integers, strings and a Single in one fixed sequence. Its
/// strings are not grouped together, so a reader has to follow this exact order.
/// </summary>
public sealed class Master_RoopaHouse:IMessage
{
	public const Int32		nMsgID = 234554410;
	private bool			bSubMessageFlag;

	// declare fields ---------------------------
	public UInt32	key_tid;
	public String	name;
	/// <summary>
	/// A single byte here, while Master_Map's size is a UInt32, so the two fields are not
	/// interchangeable.
	/// </summary>
	public Byte	size;
	public UInt32	tidNextLevel;
	public UInt32	level;
	public Byte	reqUserLevel;
	public String	desc;
	public String	resourcePath;
	public UInt32	minCollectionCount;
	/// <summary>
	/// The only signed Int32 among the fields and the only one sent through SaveInt, so negative
	/// values go through unchanged.
	/// </summary>
	public Int32	y;
	/// <summary>
	/// A Single that goes through SaveFloat and LoadFloat, the only floating-point field in these
	/// records.
	/// </summary>
	public Single	scale;

	// -------------------------------------------
	public Master_RoopaHouse()
	{
		bSubMessageFlag	= false;
	}
	// -------------------------------------------
	public override Int32 GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "Master_RoopaHouse";
	}
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUIntLength(key_tid);
		// name comes second in this record, before size, unlike the three-string records where all
		// strings follow key_tid.
		nLength += Serializer.GetStringLength(name, "utf-8");
		nLength += Serializer.GetByteLength(size);
		nLength += Serializer.GetUIntLength(tidNextLevel);
		nLength += Serializer.GetUIntLength(level);
		nLength += Serializer.GetByteLength(reqUserLevel);
		nLength += Serializer.GetStringLength(desc, "utf-8");
		nLength += Serializer.GetStringLength(resourcePath, "utf-8");
		nLength += Serializer.GetUIntLength(minCollectionCount);
		// Uses GetIntLength, the same helper that counts the identifier, because y is a signed
		// Int32.
		nLength += Serializer.GetIntLength(y);
		nLength += Serializer.GetFloatLength(scale);
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_tid);
		Serializer.SaveString(stream, name, "utf-8");
		Serializer.SaveByte(stream, size);
		Serializer.SaveUInt(stream, tidNextLevel);
		Serializer.SaveUInt(stream, level);
		Serializer.SaveByte(stream, reqUserLevel);
		Serializer.SaveString(stream, desc, "utf-8");
		Serializer.SaveString(stream, resourcePath, "utf-8");
		Serializer.SaveUInt(stream, minCollectionCount);
		Serializer.SaveInt(stream, y);
		Serializer.SaveFloat(stream, scale);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Master_RoopaHouse.nMsgID)
			{
				throw new XDRException("Master_RoopaHouse.Load() - Invalid message identifier");
			}
		}
		key_tid = Serializer.LoadUInt(stream);
		// Reading these out of order would shift every following field; for example, reading size
		// before name would take the first string byte as size.
		name = Serializer.LoadString(stream, "utf-8");
		size = Serializer.LoadByte(stream);
		tidNextLevel = Serializer.LoadUInt(stream);
		level = Serializer.LoadUInt(stream);
		reqUserLevel = Serializer.LoadByte(stream);
		desc = Serializer.LoadString(stream, "utf-8");
		resourcePath = Serializer.LoadString(stream, "utf-8");
		minCollectionCount = Serializer.LoadUInt(stream);
		y = Serializer.LoadInt(stream);
		// Because scale is read last, a short stream fails on this call after all the other fields
		// are already assigned.
		scale = Serializer.LoadFloat(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};
/// <summary>
/// Puts the two strings first, then the pricing and level numbers, then resourcePath last.
/// </summary>
public sealed class Master_Map:IMessage
{
	public const Int32		nMsgID = 207001738;
	private bool			bSubMessageFlag;

	// declare fields ---------------------------
	public UInt32	key_tid;
	public String	name;
	public String	desc;
	/// <summary>
	/// Unlike Master_Manaball, priceType here comes after the strings, so the two records cannot
	/// share a parser.
	/// </summary>
	public Byte	priceType;
	public UInt32	price;
	/// <summary>
	/// price and realPrice are both UInt32 and sit next to each other, so swapping them in Save
	/// alone would silently exchange their values when read.
	/// </summary>
	public UInt32	realPrice;
	public Byte	reqUserLevel;
	/// <summary>
	/// A four-byte UInt32, wider than the Byte-sized size in Master_RoopaHouse.
	/// </summary>
	public UInt32	size;
	public String	resourcePath;

	// -------------------------------------------
	public Master_Map()
	{
		bSubMessageFlag	= false;
	}
	// -------------------------------------------
	public override Int32 GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "Master_Map";
	}
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUIntLength(key_tid);
		nLength += Serializer.GetStringLength(name, "utf-8");
		nLength += Serializer.GetStringLength(desc, "utf-8");
		nLength += Serializer.GetByteLength(priceType);
		nLength += Serializer.GetUIntLength(price);
		nLength += Serializer.GetUIntLength(realPrice);
		nLength += Serializer.GetByteLength(reqUserLevel);
		nLength += Serializer.GetUIntLength(size);
		nLength += Serializer.GetStringLength(resourcePath, "utf-8");
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_tid);
		Serializer.SaveString(stream, name, "utf-8");
		Serializer.SaveString(stream, desc, "utf-8");
		// The numeric group starts after desc, in the order priceType, price, realPrice,
		// reqUserLevel, size.
		Serializer.SaveByte(stream, priceType);
		Serializer.SaveUInt(stream, price);
		Serializer.SaveUInt(stream, realPrice);
		Serializer.SaveByte(stream, reqUserLevel);
		Serializer.SaveUInt(stream, size);
		Serializer.SaveString(stream, resourcePath, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Master_Map.nMsgID)
			{
				throw new XDRException("Master_Map.Load() - Invalid message identifier");
			}
		}
		key_tid = Serializer.LoadUInt(stream);
		name = Serializer.LoadString(stream, "utf-8");
		desc = Serializer.LoadString(stream, "utf-8");
		priceType = Serializer.LoadByte(stream);
		price = Serializer.LoadUInt(stream);
		realPrice = Serializer.LoadUInt(stream);
		reqUserLevel = Serializer.LoadByte(stream);
		size = Serializer.LoadUInt(stream);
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
};
/// <summary>
/// The largest record here, with sixteen fields. Strings and numbers are mixed together, and the
/// closing group of reward values is laid out like Master_Scenario's.
/// </summary>
public sealed class Master_Quest:IMessage
{
	public const Int32		nMsgID = 5841514;
	private bool			bSubMessageFlag;

	// declare fields ---------------------------
	public UInt32	key_tid;
	public String	title;
	public String	guideMessage;
	public String	completeMessage;
	/// <summary>
	/// A UInt32 that sits between completeMessage and resourcePath, breaking up the run of strings.
	/// </summary>
	public UInt32	scenarioId;
	public String	resourcePath;
	public Byte	reqUserLevel;
	/// <summary>
	/// A string even though it follows numeric fields, and it is encoded as UTF-8 like the others.
	/// </summary>
	public String	completeCondition;
	public UInt32	rewardExp;
	public UInt32	rewardGold;
	public UInt32	rewardGem;
	public UInt32	rewardFood;
	public UInt32	rewardWooparoo;
	/// <summary>
	/// Two UInt16 fields, each counted with GetUShortLength and written with SaveUShort, so each
	/// holds values from 0 to 65535.
	/// </summary>
	public UInt16	rewardItemTypeNo;
	public UInt16	rewardItemSerialNo;
	/// <summary>
	/// A single Byte written last; any field added after it must also go last in all three methods.
	/// </summary>
	public Byte	type;

	// -------------------------------------------
	public Master_Quest()
	{
		bSubMessageFlag	= false;
	}
	// -------------------------------------------
	public override Int32 GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "Master_Quest";
	}
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			// Only included when Save writes the identifier; the fields below are always counted.
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUIntLength(key_tid);
		nLength += Serializer.GetStringLength(title, "utf-8");
		nLength += Serializer.GetStringLength(guideMessage, "utf-8");
		nLength += Serializer.GetStringLength(completeMessage, "utf-8");
		nLength += Serializer.GetUIntLength(scenarioId);
		nLength += Serializer.GetStringLength(resourcePath, "utf-8");
		nLength += Serializer.GetByteLength(reqUserLevel);
		nLength += Serializer.GetStringLength(completeCondition, "utf-8");
		nLength += Serializer.GetUIntLength(rewardExp);
		nLength += Serializer.GetUIntLength(rewardGold);
		nLength += Serializer.GetUIntLength(rewardGem);
		nLength += Serializer.GetUIntLength(rewardFood);
		nLength += Serializer.GetUIntLength(rewardWooparoo);
		nLength += Serializer.GetUShortLength(rewardItemTypeNo);
		nLength += Serializer.GetUShortLength(rewardItemSerialNo);
		nLength += Serializer.GetByteLength(type);
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_tid);
		Serializer.SaveString(stream, title, "utf-8");
		Serializer.SaveString(stream, guideMessage, "utf-8");
		Serializer.SaveString(stream, completeMessage, "utf-8");
		Serializer.SaveUInt(stream, scenarioId);
		Serializer.SaveString(stream, resourcePath, "utf-8");
		// reqUserLevel is a Byte here, written between two strings.
		Serializer.SaveByte(stream, reqUserLevel);
		Serializer.SaveString(stream, completeCondition, "utf-8");
		Serializer.SaveUInt(stream, rewardExp);
		Serializer.SaveUInt(stream, rewardGold);
		Serializer.SaveUInt(stream, rewardGem);
		Serializer.SaveUInt(stream, rewardFood);
		Serializer.SaveUInt(stream, rewardWooparoo);
		Serializer.SaveUShort(stream, rewardItemTypeNo);
		Serializer.SaveUShort(stream, rewardItemSerialNo);
		Serializer.SaveByte(stream, type);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Master_Quest.nMsgID)
			{
				throw new XDRException("Master_Quest.Load() - Invalid message identifier");
			}
		}
		key_tid = Serializer.LoadUInt(stream);
		title = Serializer.LoadString(stream, "utf-8");
		guideMessage = Serializer.LoadString(stream, "utf-8");
		completeMessage = Serializer.LoadString(stream, "utf-8");
		scenarioId = Serializer.LoadUInt(stream);
		resourcePath = Serializer.LoadString(stream, "utf-8");
		reqUserLevel = Serializer.LoadByte(stream);
		completeCondition = Serializer.LoadString(stream, "utf-8");
		rewardExp = Serializer.LoadUInt(stream);
		rewardGold = Serializer.LoadUInt(stream);
		rewardGem = Serializer.LoadUInt(stream);
		rewardFood = Serializer.LoadUInt(stream);
		rewardWooparoo = Serializer.LoadUInt(stream);
		rewardItemTypeNo = Serializer.LoadUShort(stream);
		rewardItemSerialNo = Serializer.LoadUShort(stream);
		// If type is missing from a stream, this final read fails after the other fifteen fields
		// are already assigned.
		type = Serializer.LoadByte(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};
/// <summary>
/// The smallest record here: key_tid and two strings.
/// </summary>
public sealed class Master_QuestType:IMessage
{
	public const Int32		nMsgID = 10522890;
	private bool			bSubMessageFlag;

	// declare fields ---------------------------
	public UInt32	key_tid;
	public String	name;
	public String	resourcePath;

	// -------------------------------------------
	public Master_QuestType()
	{
		bSubMessageFlag	= false;
	}
	// -------------------------------------------
	public override Int32 GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "Master_QuestType";
	}
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// With the flag off, the total is the identifier's size, key_tid's size and the two string
		// sizes added together.
		nLength += Serializer.GetUIntLength(key_tid);
		nLength += Serializer.GetStringLength(name, "utf-8");
		nLength += Serializer.GetStringLength(resourcePath, "utf-8");
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_tid);
		Serializer.SaveString(stream, name, "utf-8");
		Serializer.SaveString(stream, resourcePath, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Master_QuestType.nMsgID)
			{
				throw new XDRException("Master_QuestType.Load() - Invalid message identifier");
			}
		}
		key_tid = Serializer.LoadUInt(stream);
		name = Serializer.LoadString(stream, "utf-8");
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
};
/// <summary>
/// Its reward block uses the same types and order as Master_Quest's, followed by reqUserLevel and
/// resourcePath.
/// </summary>
public sealed class Master_Scenario:IMessage
{
	public const Int32		nMsgID = 211298410;
	private bool			bSubMessageFlag;

	// declare fields ---------------------------
	public UInt32	key_tid;
	public String	name;
	public String	desc;
	/// <summary>
	/// Another UInt32 that sits between desc and the reward values.
	/// </summary>
	public UInt32	scenarioNo;
	public UInt32	rewardExp;
	public UInt32	rewardGold;
	public UInt32	rewardGem;
	public UInt32	rewardFood;
	public UInt32	rewardWooparoo;
	/// <summary>
	/// Unlike Master_Quest, these two UInt16 fields are followed by reqUserLevel and a string
	/// rather than by a type byte.
	/// </summary>
	public UInt16	rewardItemTypeNo;
	public UInt16	rewardItemSerialNo;
	public Byte	reqUserLevel;
	public String	resourcePath;

	// -------------------------------------------
	public Master_Scenario()
	{
		bSubMessageFlag	= false;
	}
	// -------------------------------------------
	public override Int32 GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "Master_Scenario";
	}
	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetUIntLength(key_tid);
		nLength += Serializer.GetStringLength(name, "utf-8");
		nLength += Serializer.GetStringLength(desc, "utf-8");
		nLength += Serializer.GetUIntLength(scenarioNo);
		nLength += Serializer.GetUIntLength(rewardExp);
		nLength += Serializer.GetUIntLength(rewardGold);
		nLength += Serializer.GetUIntLength(rewardGem);
		nLength += Serializer.GetUIntLength(rewardFood);
		nLength += Serializer.GetUIntLength(rewardWooparoo);
		nLength += Serializer.GetUShortLength(rewardItemTypeNo);
		nLength += Serializer.GetUShortLength(rewardItemSerialNo);
		// reqUserLevel is counted as a Byte here, to match SaveByte and LoadByte below.
		nLength += Serializer.GetByteLength(reqUserLevel);
		nLength += Serializer.GetStringLength(resourcePath, "utf-8");
		return nLength;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveUInt(stream, key_tid);
		Serializer.SaveString(stream, name, "utf-8");
		Serializer.SaveString(stream, desc, "utf-8");
		Serializer.SaveUInt(stream, scenarioNo);
		Serializer.SaveUInt(stream, rewardExp);
		Serializer.SaveUInt(stream, rewardGold);
		Serializer.SaveUInt(stream, rewardGem);
		Serializer.SaveUInt(stream, rewardFood);
		Serializer.SaveUInt(stream, rewardWooparoo);
		Serializer.SaveUShort(stream, rewardItemTypeNo);
		Serializer.SaveUShort(stream, rewardItemSerialNo);
		// reqUserLevel is written just before resourcePath, and Load reads them in that same
		// order.
		Serializer.SaveByte(stream, reqUserLevel);
		Serializer.SaveString(stream, resourcePath, "utf-8");
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Master_Scenario.nMsgID)
			{
				throw new XDRException("Master_Scenario.Load() - Invalid message identifier");
			}
		}
		key_tid = Serializer.LoadUInt(stream);
		name = Serializer.LoadString(stream, "utf-8");
		desc = Serializer.LoadString(stream, "utf-8");
		scenarioNo = Serializer.LoadUInt(stream);
		rewardExp = Serializer.LoadUInt(stream);
		rewardGold = Serializer.LoadUInt(stream);
		rewardGem = Serializer.LoadUInt(stream);
		rewardFood = Serializer.LoadUInt(stream);
		rewardWooparoo = Serializer.LoadUInt(stream);
		rewardItemTypeNo = Serializer.LoadUShort(stream);
		rewardItemSerialNo = Serializer.LoadUShort(stream);
		// A Byte read between the UInt16 pair and the final string, matching Save's order.
		reqUserLevel = Serializer.LoadByte(stream);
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
};
