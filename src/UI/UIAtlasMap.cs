/// <summary>
/// Where each kind of icon starts in the UI atlas.
/// </summary>
public static class UIAtlasMap
{
	public enum ATTRIBUTE_TYPE
	{
		AttributeIcon = 100,
		GoodsIcon = 200,
		MagicStoneIcon = 300,
	}

	/// <summary>
	/// The map of an attribute's icon: the kind's first map plus the attribute.
	/// </summary>
	public static int GetAttributeIndex(ATTRIBUTE_TYPE type, int attribute)
	{
		return (int)type + attribute;
	}
}
