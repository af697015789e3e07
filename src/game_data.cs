using UnityEngine;

/// <summary>
/// The game's data that lasts from scene to scene: the level being played, and, saved, the newest
/// unlocked level and the chosen hero.
/// </summary>
public class game_data
{
	public static readonly game_data Instance = new game_data ();

	// The level being played; a level button sets it.
	public int level_no;

	public int get_level_no ()
	{
		return PlayerPrefs.GetInt ("level_no", 1);
	}

	public void set_level_no (int level)
	{
		PlayerPrefs.SetInt ("level_no", level);
	}

	// The chosen hero, 1 to 4.
	public int get_ist_character_no ()
	{
		return PlayerPrefs.GetInt ("ist_character_no", 1);
	}
}
