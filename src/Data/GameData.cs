/// <summary>
/// The player's game data as the server sends it.
/// </summary>
public class GameData
{
	public static GameData data = new GameData();

	public class Wooparoo
	{
	}

	public class Habitat
	{
	}
}
