using UnityEngine;

/// <summary>
/// The survival book on the player: shows and hides the book, locking the view while it is open.
/// </summary>
public class PlayerBook : MonoBehaviour
{
	public GameObject Book;
	private FirstPersonCharacter FPC;

	private void Start()
	{
		this.FPC = base.gameObject.GetComponent<FirstPersonCharacter>();
	}

	private void OpenBook()
	{
		this.Book.SetActive(true);
		this.FPC.LockView();
	}

	private void CloseTheBook()
	{
		this.Book.SetActive(false);
		this.FPC.UnLockView();
	}

	/// <summary>
	/// The inventory opening keeps the view locked.
	/// </summary>
	private void CloseBookForInventory()
	{
		this.Book.SetActive(false);
	}
}
