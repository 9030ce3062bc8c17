using System;
using System.Collections.Generic;
using System.Reflection;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Builds the player as the game's scene holds it: the player object with its components, one
/// object for each object field of theirs, named after the field, the thrown and dropped prefabs,
/// the main camera and the PickUps pool. What the scene starts hidden starts inactive. The host and
/// the tests both build the player here.
/// </summary>
public static class PlayerScene
{
	public const int IconSlots = 10;

	private static readonly string[] Prefabs = { "Head", "Arm", "Leg", "BombTimed", "BombSticky", "Club", "Molotov", "Stick", "Rock", "FishSpawn", "LizardSpawn", "RabbitSpawn", "Spear", "Flare", "FlareDead", "FlareGun", "ShotFlare", "TennisBall", "SmallRock", "FireStick", "Axe", "AxeRusty", "AxeCrafted", "RabbitAlive", "RabbitDead", "Log" };
	private static readonly Type[] Parts = { typeof(Light), typeof(UIGrid), typeof(TweenAlpha), typeof(weaponInfo) };

	public static GameObject Build()
	{
		World.Clear();
		GameObject player = new GameObject("Player");
		player.AddComponent<AudioSource>();
		player.AddComponent<Collider>();
		Component[] scripts = { player.AddComponent<PlayerItems>(), player.AddComponent<PlayerInventory>(), player.AddComponent<PlayerSfx>(), player.AddComponent<PlayerStats>(), player.AddComponent<PlayerTuts>(), player.AddComponent<FirstPersonCharacter>(), player.AddComponent<PlayerBook>(), player.AddComponent<PlayerBuild>() };
		GameObject model = new GameObject("Model");
		model.transform.parent = player.transform;
		model.AddComponent<Animator>();
		model.AddComponent<playerScriptSetup>().pmControl = model.AddComponent<PlayMakerFSM>();
		Camera.mainCamera = new GameObject("MainCamera").AddComponent<Camera>();
		PoolManager.Pools["PickUps"] = new SpawnPool();
		Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
		foreach (Component script in scripts)
		{
			Wire(script, player, objects);
		}
		Wire(objects["Inventory"].AddComponent<InventoryCut>(), player, objects);
		objects["InventoryCam"].transform.parent = objects["Inventory"].transform;
		objects["FireStickFlame"].AddComponent<ParticleScaler>();
		objects["MissionLog"].SetActive(true);
		player.GetComponent<PlayerItems>().TorchBaseColor = new Color(1f, 1f, 1f);
		player.GetComponent<PlayerItems>().TorchBloodyColor = new Color(0.6f, 0f, 0f);
		foreach (KeyValuePair<string, GameObject> pair in objects)
		{
			if (pair.Key.EndsWith("Show") || pair.Key.StartsWith("InventoryFull") || (pair.Key.StartsWith("Got") && pair.Key.EndsWith("M")))
			{
				pair.Value.transform.parent = objects["MissionLog"].transform;
			}
		}
		return player;
	}

	private static void Wire(Component script, GameObject player, Dictionary<string, GameObject> objects)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(script, new AudioClip { name = field.Name });
			}
			else if (field.FieldType == typeof(GameObject[]))
			{
				GameObject[] icons = new GameObject[IconSlots];
				for (int i = 0; i < icons.Length; i++)
				{
					icons[i] = Get(field.Name + "[" + i + "]", player, objects);
				}
				field.SetValue(script, icons);
			}
			else if (field.FieldType == typeof(GameObject))
			{
				field.SetValue(script, Get(field.Name, player, objects));
			}
			else if (field.FieldType == typeof(Transform))
			{
				field.SetValue(script, Get(field.Name, player, objects).transform);
			}
			else if (Array.IndexOf(Parts, field.FieldType) >= 0)
			{
				field.SetValue(script, Get(field.Name, player, objects).AddComponent(field.FieldType));
			}
		}
	}

	/// <summary>
	/// A prefab is a root object with a Rigidbody and a Collider; anything else starts hidden
	/// under the player.
	/// </summary>
	private static GameObject Get(string name, GameObject player, Dictionary<string, GameObject> objects)
	{
		if (!objects.TryGetValue(name, out GameObject found))
		{
			found = objects[name] = new GameObject(name);
			if (Array.IndexOf(Prefabs, name) >= 0)
			{
				found.AddComponent<Rigidbody>();
				found.AddComponent<Collider>();
			}
			else
			{
				found.transform.parent = player.transform;
				found.SetActive(false);
			}
		}
		return found;
	}
}
