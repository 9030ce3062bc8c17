using UnityEngine;

/// <summary>
/// The player's stats. Attacks spend stamina, food and drink give energy, meds give health.
/// </summary>
public class PlayerStats : MonoBehaviour
{
	public float Energy = 100f;
	public float Stamina = 100f;
	public float Health = 100f;
	public int Armor;

	public void UsedStick()
	{
		this.Stamina -= 5f;
	}

	public void UsedRock()
	{
		this.Stamina -= 3f;
	}

	public void UsedAxe()
	{
		this.Stamina -= 7f;
	}

	public void Drink()
	{
		this.Energy += 10f;
	}

	public void AteChocBar()
	{
		this.Energy += 20f;
	}

	public void DrinkBooze()
	{
		this.Energy += 15f;
	}

	public void AteMeds()
	{
		this.Health += 30f;
	}

	/// <summary>
	/// Armor stays between 0 and 100.
	/// </summary>
	public void CheckArmor()
	{
		if (this.Armor > 100)
		{
			this.Armor = 100;
		}
		if (this.Armor < 0)
		{
			this.Armor = 0;
		}
	}
}
