/// <summary>
/// The game's web addresses; the real ones are not known, so these are placeholders.
/// </summary>
public class links
{
	public static string rate_us_link = "https://example.com/rate_us";
	public static string more_games_link1 = "https://example.com/more_games";
}
