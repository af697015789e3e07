using UnityEngine;

/// <summary>
/// The tutorial, on the object of the same tag, which gets the menu's messages while it runs.
/// </summary>
public class tut_manager_for_main_menu : MonoBehaviour
{
	public static bool is_tut_running;
}
