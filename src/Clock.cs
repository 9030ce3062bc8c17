using UnityEngine;

/// <summary>
/// Time of day and weather, as the world sets them.
/// </summary>
public class Clock : MonoBehaviour
{
	public static bool Dark;
	public static bool InCave;
	public static bool Raining;
}
