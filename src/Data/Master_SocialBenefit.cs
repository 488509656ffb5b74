/*
 * Reads and writes one social benefit row, keyed by user level, as an XDR message. GetLength, Save
 * and Load share one field order: the optional id header, key_userLevel as a byte, then magicPot,
 * activeBooster and specialCrop as unsigned ints. Changing the order in any one of them breaks
 * round-trips.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// The extra gem sends, boosters and special crops a day that a user level gives.
/// </summary>
public sealed class Master_SocialBenefit : IMessage
{
    public const int nMsgID = 130010314;
    private bool bSubMessageFlag;

    /// <summary>
    /// The key is a byte, so user levels above 255 cannot be keyed.
    /// </summary>
    public byte key_userLevel;
    public uint magicPot;
    public uint activeBooster;
    public uint specialCrop;

    public Master_SocialBenefit()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Master_SocialBenefit";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        // The key's length is taken as a byte, unlike the uint fields that follow. It must stay
        // matched with SaveByte and LoadByte.
        nLength += Serializer.GetByteLength(key_userLevel);
        nLength += Serializer.GetUIntLength(magicPot);
        nLength += Serializer.GetUIntLength(activeBooster);
        nLength += Serializer.GetUIntLength(specialCrop);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveByte(stream, key_userLevel);
        Serializer.SaveUInt(stream, magicPot);
        Serializer.SaveUInt(stream, activeBooster);
        Serializer.SaveUInt(stream, specialCrop);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // A wrong id throws XDRException before any field is loaded.
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("Master_SocialBenefit.Load() - Invalid message identifier");
            }
        }
        key_userLevel = Serializer.LoadByte(stream);
        magicPot = Serializer.LoadUInt(stream);
        activeBooster = Serializer.LoadUInt(stream);
        specialCrop = Serializer.LoadUInt(stream);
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
