using System;
using System.Collections.Generic;

/// <summary>
/// Users' photos: each is downloaded once and then found in the photo atlas.
/// </summary>
public class PhotoManager
{
	public static PhotoManager instance = new PhotoManager();

	public enum PhotoKind
	{
		Picture,
	}

	/// <summary>
	/// The atlas that downloaded photos are put in, one texture each.
	/// </summary>
	const int PHOTO_ATLAS = 10;

	Dictionary<ulong, PhotoInfo> _photos = new Dictionary<ulong, PhotoInfo>();
	Dictionary<ulong, PhotoDownloadInfo> _downloads = new Dictionary<ulong, PhotoDownloadInfo>();

	public bool isExistInPhotoList(PhotoKind kind, ulong usn)
	{
		return _photos.ContainsKey(usn);
	}

	public PhotoInfo GetPhotoInfo(PhotoKind kind, ulong usn)
	{
		PhotoInfo info;
		return _photos.TryGetValue(usn, out info) ? info : null;
	}

	/// <summary>
	/// The user's photo from the game's download folder.
	/// </summary>
	public void TryDownloadPhoto(ulong usn, Action<PhotoInfo> onComplete)
	{
		Download(usn, Global.GetDownloadFolder() + "photo/" + usn + ".png", onComplete);
	}

	/// <summary>
	/// The photo at the user's own photo address.
	/// </summary>
	public void TryDownloadPhoto(FriendListInfo friendInfo, Action<PhotoInfo> onComplete)
	{
		Download(friendInfo._unUSN, friendInfo._photoUrl, onComplete);
	}

	void Download(ulong usn, string url, Action<PhotoInfo> onComplete)
	{
		if (_photos.ContainsKey(usn) || _downloads.ContainsKey(usn))
		{
			return;
		}
		PhotoDownloadInfo download = new PhotoDownloadInfo();
		download._usn = usn;
		download._url = url;
		download._onComplete = texture =>
		{
			_downloads.Remove(usn);
			PhotoInfo photo = new PhotoInfo();
			photo._unUsn = usn;
			photo._atlasIndex = PHOTO_ATLAS;
			photo._textureIndex = _photos.Count;
			_photos[usn] = photo;
			onComplete(photo);
		};
		_downloads[usn] = download;
		PhotoHost.Download(download._url, download._onComplete);
	}
}
