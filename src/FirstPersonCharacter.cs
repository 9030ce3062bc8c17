using UnityEngine;

/// <summary>
/// The first-person view. Menus lock it, so that the mouse does not turn the view.
/// </summary>
public class FirstPersonCharacter : MonoBehaviour
{
	public bool ViewLocked;

	public void LockView()
	{
		this.ViewLocked = true;
	}

	public void UnLockView()
	{
		this.ViewLocked = false;
	}
}
