/*
 * Reads and writes a nine-field record whose key is a single byte rather than a uint, followed by
 * a ulong, two bytes and five uint values. GetLength, Save and Load walk these fields in the same
 * order. A four-byte identifier header comes first unless the sub-message flag is set.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class Master_UserLevel : IMessage
{
    /// <summary>
    /// Expected as the header on Load. A mismatch raises XDRException before any field is read.
    /// </summary>
    public const int nMsgID = 84552426;
    private bool bSubMessageFlag;

    public byte key_userLevel;
    public ulong reqExp;
    public byte maxHabitat;
    public byte maxFarm;
    public uint boosterReward;
    public uint cropReward;
    public uint manaballReward;
    public uint foodReward;
    public uint gemReward;

    public Master_UserLevel()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Master_UserLevel";
    }

    public override int GetLength()
    {
        int nLength = 0;
        // Header size is included only for standalone instances, matching the branch in Save.
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetByteLength(key_userLevel);
        nLength += Serializer.GetULongLength(reqExp);
        nLength += Serializer.GetByteLength(maxHabitat);
        nLength += Serializer.GetByteLength(maxFarm);
        nLength += Serializer.GetUIntLength(boosterReward);
        nLength += Serializer.GetUIntLength(cropReward);
        nLength += Serializer.GetUIntLength(manaballReward);
        nLength += Serializer.GetUIntLength(foodReward);
        nLength += Serializer.GetUIntLength(gemReward);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // Byte-swapped to network order so the identifier appears big-endian on the stream.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveByte(stream, key_userLevel);
        Serializer.SaveULong(stream, reqExp);
        Serializer.SaveByte(stream, maxHabitat);
        Serializer.SaveByte(stream, maxFarm);
        Serializer.SaveUInt(stream, boosterReward);
        Serializer.SaveUInt(stream, cropReward);
        Serializer.SaveUInt(stream, manaballReward);
        Serializer.SaveUInt(stream, foodReward);
        Serializer.SaveUInt(stream, gemReward);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("Master_UserLevel.Load() - Invalid message identifier");
            }
        }
        // Field reads mirror Save one for one. Reading a different-width type here would misalign
        // every later field.
        key_userLevel = Serializer.LoadByte(stream);
        reqExp = Serializer.LoadULong(stream);
        maxHabitat = Serializer.LoadByte(stream);
        maxFarm = Serializer.LoadByte(stream);
        boosterReward = Serializer.LoadUInt(stream);
        cropReward = Serializer.LoadUInt(stream);
        manaballReward = Serializer.LoadUInt(stream);
        foodReward = Serializer.LoadUInt(stream);
        gemReward = Serializer.LoadUInt(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // Both ends must agree on this flag, because it adds or removes the header from the
        // stream.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
