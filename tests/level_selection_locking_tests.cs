/*
 * Checks that a shown mission panel unlocks levels up to the saved level_no, with each mission
 * covering levels_in_mission levels.
 */
using Xunit;

public class level_selection_locking_tests : scene_test
{
	[Fact]
	public void mission_panel_unlocks_the_levels_reached ()
	{
		run ("pref level_no 3", "press mission_0 SetActive true");
		for (int i = 1; i <= 5; i++) {
			Assert.Equal (i <= 3, shown ("mission_0.unlocked_levels_" + i));
			Assert.Equal (i > 3, shown ("mission_0.locked_levels_" + i));
		}
	}

	[Fact]
	public void each_panel_shows_its_own_mission ()
	{
		// Level 7 fills mission 0. In mission 1, levels 6 and 7 map to entries 1 and 2, and
		// mission 2 stays locked.
		run ("pref level_no 7", "press mission_0 SetActive true", "press mission_1 SetActive true", "press mission_2 SetActive true");
		for (int i = 1; i <= 5; i++) {
			Assert.True (shown ("mission_0.unlocked_levels_" + i));
			Assert.Equal (i <= 2, shown ("mission_1.unlocked_levels_" + i));
			Assert.Equal (i > 2, shown ("mission_1.locked_levels_" + i));
			Assert.True (shown ("mission_2.locked_levels_" + i));
		}
	}
}
