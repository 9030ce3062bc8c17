// Stand-in for the visual state machine that plays the attacks: it records and prints each event.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
	public readonly List<string> Events = new List<string>();

	public void SendEvent(string eventName)
	{
		this.Events.Add(eventName);
		Console.WriteLine("fsm event " + eventName);
	}
}
