/// <summary>
/// What the main menu is told when it is loaded from a level.
/// </summary>
public class main_menu_1
{
	public static bool coming_from_inner_scene;
	public static bool dummy;
}
