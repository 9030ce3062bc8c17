/*
 * Holds one static flag, NoEnemies, shared process-wide; the F3 hotkey sets it.
 */
using UnityEngine;

public class Cheats : MonoBehaviour
{
	public static bool NoEnemies;
}
