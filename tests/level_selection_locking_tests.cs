using Xunit;

public class level_selection_locking_tests : scene_test
{
	[Fact]
	public void J20_mission_panel_unlocks_the_levels_reached ()
	{
		run ("pref level_no 3", "press mission_0 SetActive true");
		for (int i = 1; i <= 5; i++) {
			Assert.Equal (i <= 3, shown ("mission_0.unlocked_levels_" + i));
			Assert.Equal (i > 3, shown ("mission_0.locked_levels_" + i));
		}
	}
}
