using UnityEngine;

/// <summary>
/// The level's manager, on the object tagged "Ingamegui"; the gameplay counts the kills here.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static int total_enemies_killed;
}
