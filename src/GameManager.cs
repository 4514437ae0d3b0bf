using UnityEngine;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Set when the level is won; the pause button is refused from then on.
	/// </summary>
	public static bool LevelCompleted = false;
}
