/*
 * Sends a request time and a messenger user number, both unsigned longs, after the optional
 * message id. GetLength, Save and Load read and write the same two fields in the same order. Load
 * throws XDRException when the leading id belongs to another message.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// Records that the player invited a sleeping messenger friend back.
/// </summary>
public sealed class WOOPAROOMT_REQ_ADD_INVITE_GAME_HISTORY : IMessage
{
    public const int nMsgID = 130030266;

    public ulong unRequestTime;
    public ulong unKakaoUsn;

    public WOOPAROOMT_REQ_ADD_INVITE_GAME_HISTORY()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_ADD_INVITE_GAME_HISTORY";
    }

    /// <summary>
    /// Set through SetSubMessageFlag before Save or Load. GetLength reads it too, so set it before
    /// taking the length.
    /// </summary>
    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLen += Translator.Serializer.GetULongLength(unRequestTime);
        nLen += Translator.Serializer.GetULongLength(unKakaoUsn);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The time comes before the user number. The reader relies on this order, because both
        // fields are the same type and nothing marks which is which.
        Translator.Serializer.SaveULong(stream, unRequestTime);
        Translator.Serializer.SaveULong(stream, unKakaoUsn);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_REQ_ADD_INVITE_GAME_HISTORY.Load() - Invalid message identifier");
            }
        }

        unRequestTime = Translator.Serializer.LoadULong(stream);
        unKakaoUsn = Translator.Serializer.LoadULong(stream);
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
