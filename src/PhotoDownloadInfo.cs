/*
 * Bundles a _usn value, a URL string and a callback taking a Texture2D.
 */
using System;
using SocialMob;
using UnityEngine;

public class PhotoDownloadInfo
{
    public ulong _usn;
    public string _url;
    public Action<Texture2D> _onComplete;
}
