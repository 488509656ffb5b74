/*
 * Serializes a friend's user number, a signed social point and three byte flags, in that order,
 * after an optional message id. The same order runs through GetLength, Save and Load.
 * WOOPAROOMT_FRIEND_SOCIAL_INFO_3 embeds this type whole and sets its sub-message flag to true, so
 * no id of its own is written or expected there.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// What the player can do for a friend today, and the friend's social point.
/// </summary>
public sealed class WOOPAROOMT_FRIEND_SOCIAL_INFO : IMessage
{
    public const int nMsgID = 130030026;

    public ulong unUSN;
    public int nSocialPoint;
    public byte bCanCrop;
    public byte bCanBooster;
    public byte bCanGem;

    public WOOPAROOMT_FRIEND_SOCIAL_INFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_FRIEND_SOCIAL_INFO";
    }

    /// <summary>
    /// GetLength, Save and Load all read this flag. If it changes between GetLength and Save, the
    /// counted length will disagree with what Save writes.
    /// </summary>
    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLen += Translator.Serializer.GetULongLength(unUSN);
        nLen += Translator.Serializer.GetIntLength(nSocialPoint);
        nLen += Translator.Serializer.GetByteLength(bCanCrop);
        nLen += Translator.Serializer.GetByteLength(bCanBooster);
        nLen += Translator.Serializer.GetByteLength(bCanGem);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveULong(stream, unUSN);
        Translator.Serializer.SaveInt(stream, nSocialPoint);
        Translator.Serializer.SaveByte(stream, bCanCrop);
        Translator.Serializer.SaveByte(stream, bCanBooster);
        Translator.Serializer.SaveByte(stream, bCanGem);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Load on a stream positioned at another message's id throws XDRException instead of
            // filling the fields with that message's bytes.
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_FRIEND_SOCIAL_INFO.Load() - Invalid message identifier");
            }
        }

        unUSN = Translator.Serializer.LoadULong(stream);
        nSocialPoint = Translator.Serializer.LoadInt(stream);
        // Each flag is one byte, read in the order the fields are declared: crop, booster, gem.
        bCanCrop = Translator.Serializer.LoadByte(stream);
        bCanBooster = Translator.Serializer.LoadByte(stream);
        bCanGem = Translator.Serializer.LoadByte(stream);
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
}
