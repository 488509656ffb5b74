/*
 * Serializes the reply to a social-list request as a binary message. The fields go in this order:
 * the id unless nested, the error code, the list type as one byte, then a big-endian int count and
 * that many entries. GetLength, Save and Load all follow that order. Each entry is put in
 * sub-message mode so that it is handled without its own id. Load checks the id first and throws
 * XDRException on a mismatch.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;

namespace XDR.game {

/// <summary>
/// The social info asked for, tagged with the list type of the request.
/// </summary>
public sealed class WOOPAROOMT_RES_FRIEND_SOCIAL_LIST_3 : IMessage
{
    public const int nMsgID = 130030218;

    public uint unError;
    /// <summary>
    /// It is stored as a single byte, so only list types 0 to 255 can travel.
    /// </summary>
    public byte unListType;
    public List<WOOPAROOMT_FRIEND_SOCIAL_INFO_3> friendSocialInfoList = new List<WOOPAROOMT_FRIEND_SOCIAL_INFO_3>();

    public WOOPAROOMT_RES_FRIEND_SOCIAL_LIST_3()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_RES_FRIEND_SOCIAL_LIST_3";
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
        nLen += Translator.Serializer.GetByteLength(unListType);
        // These are the four bytes of the entry count that Save writes before the entries.
        nLen += 4;
        foreach (WOOPAROOMT_FRIEND_SOCIAL_INFO_3 it in friendSocialInfoList)
        {
            it.SetSubMessageFlag(true);
            nLen += it.GetLength();
        }

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveUInt(stream, unError);
        Translator.Serializer.SaveByte(stream, unListType);
        // The count goes ahead of the entries so that Load knows how many to read; it is
        // big-endian like the id.
        stream.Write((int)IPAddress.HostToNetworkOrder(friendSocialInfoList.Count));
        foreach (WOOPAROOMT_FRIEND_SOCIAL_INFO_3 it in friendSocialInfoList)
        {
            it.SetSubMessageFlag(true);
            it.Save(stream);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_RES_FRIEND_SOCIAL_LIST_3.Load() - Invalid message identifier");
            }
        }

        unError = Translator.Serializer.LoadUInt(stream);
        unListType = Translator.Serializer.LoadByte(stream);
        // The list is cleared so that a reused instance is replaced, not appended to; a count of
        // zero or less yields an empty list.
        friendSocialInfoList.Clear();
        int friendSocialInfoListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < friendSocialInfoListCount; i++)
        {
            WOOPAROOMT_FRIEND_SOCIAL_INFO_3 it = new WOOPAROOMT_FRIEND_SOCIAL_INFO_3();
            it.SetSubMessageFlag(true);
            it.Load(stream);
            friendSocialInfoList.Add(it);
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
}
