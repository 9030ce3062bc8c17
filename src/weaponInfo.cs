using UnityEngine;

/// <summary>
/// A melee weapon's numbers.
/// </summary>
public class weaponInfo : MonoBehaviour
{
	public float weaponDamage;
	public float weaponSpeed;
	public float tiredSpeed;
}
