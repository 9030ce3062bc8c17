/*
 * Gives every test a freshly built player and a way to drive it. The constructor resets shared
 * static game settings, captures console output in Printed, builds the scene and runs one frame.
 * Tests then advance time only in 0.1-second frames through Frame, Up and Wait, send messages
 * through Send, and read results from the player's components, the captured text and the world's
 * object list.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the player through the example's scene and plays it as the host does: keys and
/// buttons in frames of 0.1 seconds, and messages sent to the player.
/// </summary>
public abstract class PlayerTest
{
	protected readonly StringWriter Printed = new StringWriter();
	protected GameObject Player;

	protected PlayerTest()
	{
		// These settings are static and outlive a test, so each test starts from the same values;
		// the assembly attribute keeps tests from running at the same time over them.
		Clock.Dark = Clock.InCave = Clock.Raining = false;
		Cheats.NoEnemies = Craft_Structure.CreativeOn = PlayerSfx.MusicPlaying = false;
		Craft_Structure.BuildNeedsRocks = Craft_Structure.BuildNeedsSticks = Craft_Structure.BuildNeedsLeaves = Craft_Structure.BuildNeedsLogs = 0;
		TheForestQualitySettings.UserSettings.GrassDistance = 50f;
		TheForestQualitySettings.UserSettings.LightDistance = 91f;
		TheForestQualitySettings.UserSettings.LightmapResolution = 2048;
		// Output is captured before the build, so text printed while building or playing can be
		// checked with Said.
		Console.SetOut(this.Printed);
		this.Player = PlayerScene.Build();
		this.Frame();
	}

	protected PlayerItems Items => this.Player.GetComponent<PlayerItems>();
	protected PlayerStats Stats => this.Player.GetComponent<PlayerStats>();
	protected bool ViewLocked => this.Player.GetComponent<FirstPersonCharacter>().ViewLocked;
	protected string Events => string.Join(",", this.Player.GetComponentInChildren<PlayMakerFSM>().Events);

	protected void Send(string message, object value = null) => this.Player.SendMessage(message, value);
	protected void Frame(params string[] down) => World.RunFrame(0.1f, down);
	protected void Up(string button) => World.RunFrame(0.1f, null, new[] { button });
	protected bool Flag(string name) => this.Player.GetComponentInChildren<Animator>().BoolsOn.Contains(name);
	protected bool Said(string line) => this.Printed.ToString().Contains(line);

	protected void Wait(float seconds)
	{
		// Seconds are rounded to whole frames: 5.1 seconds gives 51 frames, and anything under
		// 0.05 seconds gives none.
		for (int frames = (int)Math.Round(seconds / 0.1f); frames > 0; frames--)
		{
			this.Frame();
		}
	}

	protected static GameObject Get(string name) => World.Objects.First(o => o.name == name);
	protected static bool Active(string name) => Get(name).activeSelf;
	/// <summary>
	/// Counts only active copies carrying Unity's (Clone) suffix, so the original object is never
	/// counted.
	/// </summary>
	protected static int Spawned(string name) => World.Objects.Count(o => o.name == name + "(Clone)" && o.activeSelf);
}
