using System.Collections.Generic;

/// <summary>
/// The game's master tables, each keyed as the rows' users look them up.
/// </summary>
public class MasterData
{
	public static MasterData data = new MasterData();

	public enum COUPON_TYPE
	{
		FORTUNECOOKIE = 1,
		GACHATICKET = 2,
		PREMIUMGACHATICKET = 3,
		LUCKYUPTICKET = 4,
	}

	public Dictionary<uint, Master_Bag> bags = new Dictionary<uint, Master_Bag>();
	public Dictionary<uint, Master_Decoration> decorations = new Dictionary<uint, Master_Decoration>();
	public Dictionary<uint, Master_GemTradeItem> gemTradeItems = new Dictionary<uint, Master_GemTradeItem>();
	/// <summary>
	/// Icon resource of each item type number.
	/// </summary>
	public Dictionary<ushort, string> inventoryResources = new Dictionary<ushort, string>();
	public Dictionary<uint, Master_MagicPot> magicPot = new Dictionary<uint, Master_MagicPot>();
	public Dictionary<uint, Master_MagicStone> magicStone = new Dictionary<uint, Master_MagicStone>();
	public Dictionary<uint, Master_RoopaJar> roopaJar = new Dictionary<uint, Master_RoopaJar>();
	/// <summary>
	/// Seconds of waiting that one gem saves.
	/// </summary>
	public float saveTimePerGem = 1f;
	public Master_Setup setup = new Master_Setup();
	public Dictionary<uint, Master_SocialBenefit> socialBenefit = new Dictionary<uint, Master_SocialBenefit>();
	/// <summary>
	/// The item type number of each master row's message id.
	/// </summary>
	public Dictionary<uint, ushort> typenoList = new Dictionary<uint, ushort>();
	public Dictionary<byte, Master_UserLevel> userLevels = new Dictionary<byte, Master_UserLevel>();
	public Dictionary<uint, Master_WooparooAttribute> wooparooAttributes = new Dictionary<uint, Master_WooparooAttribute>();
	public Dictionary<uint, Master_Wooparoo> wooparoos = new Dictionary<uint, Master_Wooparoo>();
}
