// Stand-in for the photo host, a server that can't be had: it answers a blank placeholder
// picture for any user's photo URL, and keeps the URLs asked for.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PhotoHost
{
	public static readonly List<string> requests = new List<string>();

	public static void Download(string url, Action<Texture2D> onComplete)
	{
		requests.Add(url);
		onComplete(new Texture2D(128, 128, TextureFormat.ARGB32, false));
	}
}
