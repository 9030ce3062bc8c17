using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part for the player: builds it, runs frames of 0.1 seconds, and takes commands,
/// one a line, until the end of input.
/// </summary>
public static class Program
{
	private const float Frame = 0.1f;
	private static GameObject Player;

	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Player = PlayerScene.Build();
		World.RunFrame(Frame);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words.Length > 0 && !Run(words))
				{
					Console.WriteLine("not understood: " + line);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	private static bool Run(string[] words)
	{
		switch (words[0] + " " + words.Length)
		{
			case "key 2":
				World.RunFrame(Frame, new[] { words[1] });
				return true;
			case "up 2":
				World.RunFrame(Frame, null, new[] { words[1] });
				return true;
			case "send 2":
				Player.SendMessage(words[1]);
				return true;
			case "send 3":
				Player.SendMessage(words[1], words[2]);
				return true;
			case "wait 2":
				for (int frames = (int)Math.Round(float.Parse(words[1]) / Frame); frames > 0; frames--)
				{
					World.RunFrame(Frame);
				}
				return true;
			case "set 3":
				int dot = words[1].LastIndexOf('.');
				Type type = typeof(PlayerItems).Assembly.GetTypes().First(t => t.FullName.Replace('+', '.') == words[1].Substring(0, dot));
				FieldInfo field = type.GetField(words[1].Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
				field.SetValue(null, Convert.ChangeType(words[2], field.FieldType));
				return true;
			case "show 1":
				Show();
				return true;
			case "save 2":
				Serializer.Save(Player, words[1]);
				return true;
			case "load 2":
				Player = PlayerScene.Build();
				Serializer.Load(Player, words[1]);
				World.RunFrame(Frame);
				return true;
		}
		return false;
	}

	/// <summary>
	/// What a player could check: the active objects under the player, the inventory counts that
	/// are not zero, the stats, the animator flags that are on, the quality settings, the view lock
	/// and the two cheat switches, and the lights, flames and weapon numbers of all its objects.
	/// </summary>
	private static void Show()
	{
		Console.WriteLine("active: " + string.Join(", ", Objects(Player.transform, true).Select(part => part.name)));
		PlayerInventory inventory = Player.GetComponent<PlayerInventory>();
		var counts = typeof(PlayerInventory).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance)
			.Where(f => f.FieldType == typeof(int) && f.IsDefined(typeof(SerializeThis)))
			.Select(f => f.Name + " " + f.GetValue(inventory)).Append("Logs " + PlayerItems.Logs).Where(count => !count.EndsWith(" 0"));
		Console.WriteLine("inventory: " + string.Join(", ", counts));
		PlayerStats stats = Player.GetComponent<PlayerStats>();
		Console.WriteLine("stats: energy " + stats.Energy + ", stamina " + stats.Stamina + ", health " + stats.Health + ", armor " + stats.Armor);
		Console.WriteLine("animator: " + string.Join(", ", Player.GetComponentInChildren<Animator>().BoolsOn));
		Console.WriteLine("quality: grass " + TheForestQualitySettings.UserSettings.GrassDistance + ", light " + TheForestQualitySettings.UserSettings.LightDistance + ", lightmap " + TheForestQualitySettings.UserSettings.LightmapResolution);
		Console.WriteLine("switches: view locked " + Player.GetComponent<FirstPersonCharacter>().ViewLocked + ", no enemies " + Cheats.NoEnemies + ", creative " + Craft_Structure.CreativeOn);
		foreach (GameObject part in Objects(Player.transform, false))
		{
			Light light = part.GetComponent<Light>();
			ParticleScaler flame = part.GetComponent<ParticleScaler>();
			weaponInfo weapon = part.GetComponent<weaponInfo>();
			if (light != null)
			{
				Console.WriteLine("light: " + part.name + " range " + light.range + ", intensity " + light.intensity + ", color " + light.color.r + " " + light.color.g + " " + light.color.b);
			}
			if (flame != null)
			{
				Console.WriteLine("flame: " + part.name + " scale " + flame.particleScale);
			}
			if (weapon != null)
			{
				Console.WriteLine("weapon: " + part.name + " damage " + weapon.weaponDamage + ", speed " + weapon.weaponSpeed + ", tired speed " + weapon.tiredSpeed);
			}
		}
	}

	/// <summary>
	/// The objects under the parent, depth first; with activeOnly, the active ones under active
	/// parents only.
	/// </summary>
	private static IEnumerable<GameObject> Objects(Transform parent, bool activeOnly)
	{
		foreach (Transform child in parent)
		{
			if (!activeOnly || child.gameObject.activeSelf)
			{
				yield return child.gameObject;
				foreach (GameObject part in Objects(child, activeOnly))
				{
					yield return part;
				}
			}
		}
	}
}
