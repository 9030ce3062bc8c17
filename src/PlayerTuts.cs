/*
 * Shows and hides tutorial prompts by switching their objects active or inactive. Each method
 * flips one assigned object and nothing else, so an unassigned slot throws when its method runs,
 * and a shown prompt stays up until something hides it.
 */
using UnityEngine;

/// <summary>
/// The tutorial prompts, each a GameObject shown and hidden here.
/// </summary>
public class PlayerTuts : MonoBehaviour
{
	public GameObject LighterTut;
	public GameObject AxeTut;
	public GameObject InventoryTut;
	public GameObject CraftTut;

	public void ShowLighter()
	{
		this.LighterTut.SetActive(true);
	}

	public void DontShowLighter()
	{
		this.LighterTut.SetActive(false);
	}

	public void ShowAxeTut()
	{
		this.AxeTut.SetActive(true);
	}

	public void InventoryTutorial()
	{
		this.InventoryTut.SetActive(true);
	}

	public void CloseInventoryTutorial()
	{
		this.InventoryTut.SetActive(false);
	}

	public void CraftingTut()
	{
		this.CraftTut.SetActive(true);
	}

	public void CloseCraftingTut()
	{
		this.CraftTut.SetActive(false);
	}
}
