/// <summary>
/// The enemies' shared count of deaths for the level bar.
/// </summary>
public class EnemyAI
{
	public static int Death_Count_For_Bar;
}
