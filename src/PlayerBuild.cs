using UnityEngine;

/// <summary>
/// Build mode on the player, where structures are placed.
/// </summary>
public class PlayerBuild : MonoBehaviour
{
	public GameObject BuildMode;

	private void CloseBuildMode()
	{
		this.BuildMode.SetActive(false);
	}
}
