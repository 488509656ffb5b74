/*
 * Serializes one friend list row of eleven fields: user number and nickname, level, social point,
 * last login time, two byte flags, guild name and grade byte, and two more strings. Save writes
 * them after an optional message id, Load reads them back in the same order, and GetLength sums
 * the size of each in that order. A field added or moved must therefore change all three methods
 * alike. The id is left out when the sub-message flag is true, which SetSubMessageFlag sets before
 * the row is written or read inside another message.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// One of the player's friends as the friend list shows them.
/// </summary>
public sealed class WOOPAROOMT_FRIEND_INFO_CANVAS : IMessage
{
    public const int nMsgID = 130030010;

    public ulong unUSN;
    public string strNick;
    public ushort unUserLevel;
    public int nSocialPoint;
    public ulong unLastLoginTime;
    /// <summary>
    /// Kept as raw bytes rather than bool, so Load stores whatever byte value arrives without
    /// mapping it to true or false.
    /// </summary>
    public byte bKakaoFriend;
    public byte bImYourBestFriend;
    public string strGuildName;
    public byte unGuildGrade;
    public string strPhotoUrl;
    public string strFbId;

    public WOOPAROOMT_FRIEND_INFO_CANVAS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_FRIEND_INFO_CANVAS";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            // Counted only when Save will write the id, so GetLength matches the bytes Save
            // produces for either flag value.
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLen += Translator.Serializer.GetULongLength(unUSN);
        nLen += Translator.Serializer.GetStringLength(strNick, "utf-8");
        nLen += Translator.Serializer.GetUShortLength(unUserLevel);
        nLen += Translator.Serializer.GetIntLength(nSocialPoint);
        nLen += Translator.Serializer.GetULongLength(unLastLoginTime);
        nLen += Translator.Serializer.GetByteLength(bKakaoFriend);
        nLen += Translator.Serializer.GetByteLength(bImYourBestFriend);
        nLen += Translator.Serializer.GetStringLength(strGuildName, "utf-8");
        nLen += Translator.Serializer.GetByteLength(unGuildGrade);
        nLen += Translator.Serializer.GetStringLength(strPhotoUrl, "utf-8");
        nLen += Translator.Serializer.GetStringLength(strFbId, "utf-8");

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveULong(stream, unUSN);
        Translator.Serializer.SaveString(stream, strNick, "utf-8");
        Translator.Serializer.SaveUShort(stream, unUserLevel);
        Translator.Serializer.SaveInt(stream, nSocialPoint);
        Translator.Serializer.SaveULong(stream, unLastLoginTime);
        Translator.Serializer.SaveByte(stream, bKakaoFriend);
        Translator.Serializer.SaveByte(stream, bImYourBestFriend);
        Translator.Serializer.SaveString(stream, strGuildName, "utf-8");
        Translator.Serializer.SaveByte(stream, unGuildGrade);
        Translator.Serializer.SaveString(stream, strPhotoUrl, "utf-8");
        Translator.Serializer.SaveString(stream, strFbId, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The id is read as a big-endian int and turned back to host order before the check. A
            // mismatch throws after those four bytes have been consumed, leaving the stream past
            // them.
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_FRIEND_INFO_CANVAS.Load() - Invalid message identifier");
            }
        }

        unUSN = Translator.Serializer.LoadULong(stream);
        strNick = Translator.Serializer.LoadString(stream, "utf-8");
        unUserLevel = Translator.Serializer.LoadUShort(stream);
        nSocialPoint = Translator.Serializer.LoadInt(stream);
        unLastLoginTime = Translator.Serializer.LoadULong(stream);
        bKakaoFriend = Translator.Serializer.LoadByte(stream);
        bImYourBestFriend = Translator.Serializer.LoadByte(stream);
        // Strings use the same utf-8 encoding name in GetLength, Save and Load, so the counted
        // size and the text read back agree with what was written.
        strGuildName = Translator.Serializer.LoadString(stream, "utf-8");
        unGuildGrade = Translator.Serializer.LoadByte(stream);
        strPhotoUrl = Translator.Serializer.LoadString(stream, "utf-8");
        strFbId = Translator.Serializer.LoadString(stream, "utf-8");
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
