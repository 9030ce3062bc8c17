using UnityEngine;

/// <summary>
/// On the player's model: hands the player scripts the state machine that plays the attacks.
/// </summary>
public class playerScriptSetup : MonoBehaviour
{
	public PlayMakerFSM pmControl;
}
