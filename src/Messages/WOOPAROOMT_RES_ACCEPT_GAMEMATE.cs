/*
 * Serializes a response holding a uint error code, a ulong unFriendUSN and an embedded
 * WOOPAROOMT_FRIEND_INFO_CANVAS. The nested object is always handled as a sub-message: GetLength,
 * Save and Load switch its flag on before delegating, so it contributes only its fields and no ID
 * of its own. On the stream, the optional outer message ID comes first, then the error, the USN
 * and the nested fields.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// The answer to an accept, with the new best friend.
/// </summary>
public sealed class WOOPAROOMT_RES_ACCEPT_GAMEMATE : IMessage
{
    public const int nMsgID = 130030090;

    public uint unError;
    public ulong unFriendUSN;
    /// <summary>
    /// It starts out initialized so that GetLength and Save work on a fresh instance, and Load
    /// replaces it with a new object.
    /// </summary>
    public WOOPAROOMT_FRIEND_INFO_CANVAS newGameMateInfo = new WOOPAROOMT_FRIEND_INFO_CANVAS();

    public WOOPAROOMT_RES_ACCEPT_GAMEMATE()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_RES_ACCEPT_GAMEMATE";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLen += Translator.Serializer.GetUIntLength(unError);
        nLen += Translator.Serializer.GetULongLength(unFriendUSN);
        // The nested object keeps this state, so its flag stays on after the call returns.
        newGameMateInfo.SetSubMessageFlag(true);
        nLen += newGameMateInfo.GetLength();

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveUInt(stream, unError);
        Translator.Serializer.SaveULong(stream, unFriendUSN);
        newGameMateInfo.SetSubMessageFlag(true);
        newGameMateInfo.Save(stream);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_RES_ACCEPT_GAMEMATE.Load() - Invalid message identifier");
            }
        }

        unError = Translator.Serializer.LoadUInt(stream);
        unFriendUSN = Translator.Serializer.LoadULong(stream);
        // A new instance is created rather than the old one being reused, so any outside reference
        // to the previous newGameMateInfo keeps its old data.
        newGameMateInfo = new WOOPAROOMT_FRIEND_INFO_CANVAS();
        newGameMateInfo.SetSubMessageFlag(true);
        newGameMateInfo.Load(stream);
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
