using UnityEngine;

/// <summary>
/// On the inventory object: opening the inventory cuts the view to the inventory's camera.
/// </summary>
public class InventoryCut : MonoBehaviour
{
	public GameObject InventoryCam;

	private void CutteyCut()
	{
		this.InventoryCam.SetActive(true);
	}
}
