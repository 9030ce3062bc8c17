using UnityEngine;

/// <summary>
/// What the structure being built still needs, and whether creative mode builds for free.
/// </summary>
public class Craft_Structure : MonoBehaviour
{
	public static bool CreativeOn;
	public static int BuildNeedsRocks;
	public static int BuildNeedsSticks;
	public static int BuildNeedsLeaves;
	public static int BuildNeedsLogs;
}
