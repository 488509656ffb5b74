/*
 * Reads and writes one creature row as an XDR message. An optional message-id header comes first.
 * Then come key_tid, name, flags and a counted list of attribute ids, followed by the level,
 * price, experience, evolution, recommendation, time-window and resource-path fields. GetLength,
 * Save and Load walk the fields in one order, and the list is framed by a 32-bit count in network
 * byte order ahead of its items. A field moved or added in one of the three must move in the
 * others, or every later field is read from the wrong bytes.
 */
using System.Net;
using System.IO;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// One creature row. The first attribute decides the kind (11 is a gem creature); flags carry
/// the breeding, limited, gacha and event bits.
/// </summary>
public sealed class Master_Wooparoo : IMessage
{
    public const int nMsgID = 71426442;
    private bool bSubMessageFlag;

    public uint key_tid;
    public string name;
    public byte flags;
    /// <summary>
    /// The list starts empty, so Save and GetLength work on a new row. Load replaces its contents.
    /// </summary>
    public List<uint> attributes = new List<uint>();
    public byte reqUserLevel;
    public uint sellPrice;
    public uint rewardExp;
    public float expFactor;
    public uint starEvolve;
    public uint wooparooSerialEvolve;
    public uint recommand1;
    public uint recommand2;
    public ulong startTime;
    public ulong endTime;
    public string resourcePath;

    public Master_Wooparoo()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Master_Wooparoo";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetUIntLength(key_tid);
        nLength += Serializer.GetStringLength(name, "utf-8");
        nLength += Serializer.GetByteLength(flags);
        // These are the four bytes of the attribute count, which Save writes as a raw int ahead of
        // the items. An empty list still costs these four bytes.
        nLength += 4;
        foreach (uint item in attributes)
        {
            nLength += Serializer.GetUIntLength(item);
        }
        nLength += Serializer.GetByteLength(reqUserLevel);
        nLength += Serializer.GetUIntLength(sellPrice);
        nLength += Serializer.GetUIntLength(rewardExp);
        nLength += Serializer.GetFloatLength(expFactor);
        nLength += Serializer.GetUIntLength(starEvolve);
        nLength += Serializer.GetUIntLength(wooparooSerialEvolve);
        nLength += Serializer.GetUIntLength(recommand1);
        nLength += Serializer.GetUIntLength(recommand2);
        nLength += Serializer.GetULongLength(startTime);
        nLength += Serializer.GetULongLength(endTime);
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
        Serializer.SaveByte(stream, flags);
        // The count goes through HostToNetworkOrder as an int, which matches the
        // NetworkToHostOrder read in Load.
        stream.Write(IPAddress.HostToNetworkOrder(attributes.Count));
        foreach (uint item in attributes)
        {
            Serializer.SaveUInt(stream, item);
        }
        Serializer.SaveByte(stream, reqUserLevel);
        Serializer.SaveUInt(stream, sellPrice);
        Serializer.SaveUInt(stream, rewardExp);
        Serializer.SaveFloat(stream, expFactor);
        Serializer.SaveUInt(stream, starEvolve);
        Serializer.SaveUInt(stream, wooparooSerialEvolve);
        Serializer.SaveUInt(stream, recommand1);
        Serializer.SaveUInt(stream, recommand2);
        Serializer.SaveULong(stream, startTime);
        Serializer.SaveULong(stream, endTime);
        Serializer.SaveString(stream, resourcePath, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("Master_Wooparoo.Load() - Invalid message identifier");
            }
        }
        key_tid = Serializer.LoadUInt(stream);
        name = Serializer.LoadString(stream, "utf-8");
        flags = Serializer.LoadByte(stream);
        // The list is cleared first, so loading into a reused row replaces its attributes instead
        // of adding to them.
        attributes.Clear();
        // A count of zero or less leaves the list empty, since the loop does not run.
        int attributesCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < attributesCount; i++)
        {
            attributes.Add(Serializer.LoadUInt(stream));
        }
        reqUserLevel = Serializer.LoadByte(stream);
        sellPrice = Serializer.LoadUInt(stream);
        rewardExp = Serializer.LoadUInt(stream);
        expFactor = Serializer.LoadFloat(stream);
        starEvolve = Serializer.LoadUInt(stream);
        wooparooSerialEvolve = Serializer.LoadUInt(stream);
        recommand1 = Serializer.LoadUInt(stream);
        recommand2 = Serializer.LoadUInt(stream);
        // The two times are read in the same order they are saved. If they were swapped, they
        // would still load without error, but with their values exchanged.
        startTime = Serializer.LoadULong(stream);
        endTime = Serializer.LoadULong(stream);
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
