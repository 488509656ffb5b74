/// <summary>
/// Where a user's downloaded photo sits: the atlas and the texture within it.
/// </summary>
public class PhotoInfo
{
	public ulong _unUsn;
	public int _atlasIndex;
	public int _textureIndex;
}
