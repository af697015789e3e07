/// <summary>
/// The mission selection: each mission holds this many levels.
/// </summary>
public class mission_sel_locking
{
	public static int levels_in_mission = 5;
}
