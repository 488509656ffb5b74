/*
 * Carries one friend entry as three fields: a user number, a nickname in utf-8 and a level. It
 * turns the entry to and from a binary stream. GetLength, Save and Load walk the fields in one
 * order, and that order must stay the same in all three so a reader finds each field where the
 * writer put it. Unless the sub-message flag is set, a four-byte message id in network byte order
 * comes first. Load checks that id and throws XDRException on any other.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// One friend of another player, as a friend list page carries it.
/// </summary>
public sealed class WOOPAROOMT_FRIEND_INFO : IMessage
{
    public const int nMsgID = 130020010;

    public ulong unUSN;
    public string strNick;
    public ushort unUserLevel;

    public WOOPAROOMT_FRIEND_INFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_FRIEND_INFO";
    }

    /// <summary>
    /// False from the constructor. When true, the id header is dropped, so the entry can sit inside
    /// an enclosing message that writes its own id.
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
        nLen += Translator.Serializer.GetStringLength(strNick, "utf-8");
        nLen += Translator.Serializer.GetUShortLength(unUserLevel);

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
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_FRIEND_INFO.Load() - Invalid message identifier");
            }
        }

        unUSN = Translator.Serializer.LoadULong(stream);
        strNick = Translator.Serializer.LoadString(stream, "utf-8");
        unUserLevel = Translator.Serializer.LoadUShort(stream);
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
