/// <summary>
/// Named popup sprites, each with an explicit integer; NONE is -1.
/// </summary>
public enum PopupSprite
{
	NONE = -1,

	MANABALL = 40,
	FOOD = 45,

	GEM = 36,

	EXP = 48,
	WOOPAROO = 52,

	DUNG = 55,

	DANJI = 66,
	GIFT_BOX = 67,
	RUBY = 84,
	COOKIE = 86,
	TICKET_FREE = 87,
	TICKET_PREMIUM = 88,
	TICKET_LUCKYCROSS = 89,
}
