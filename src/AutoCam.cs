using UnityEngine;

public class AutoCam : MonoBehaviour
{
	/// <summary>
	/// Set once the player is placed in the level; the creatures look for the player only then.
	/// </summary>
	public static bool PlayerEnabled = false;
}
