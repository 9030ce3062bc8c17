// Small replacement for the save-game serializer: the attributes the scripts carry, and a save and
// load of every field marked SerializeThis, static and instance, of the player's components.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class SerializeThis : Attribute
{
}

[AttributeUsage(AttributeTargets.Class)]
public class DoNotSerializePublic : Attribute
{
}

public static class Serializer
{
	private const BindingFlags Fields = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly;

	/// <summary>
	/// Writes one line a field: Component.Field=value.
	/// </summary>
	public static void Save(GameObject player, string path)
	{
		List<string> lines = new List<string>();
		foreach (Component component in player.components)
		{
			foreach (FieldInfo field in Marked(component))
			{
				lines.Add(Key(component, field) + "=" + Convert.ToString(field.GetValue(component), CultureInfo.InvariantCulture));
			}
		}
		File.WriteAllLines(path, lines);
	}

	/// <summary>
	/// Sets the saved fields on a freshly built player, then sends OnDeserialized before its first
	/// frame runs Start.
	/// </summary>
	public static void Load(GameObject player, string path)
	{
		Dictionary<string, string> values = File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
		foreach (Component component in player.components)
		{
			foreach (FieldInfo field in Marked(component))
			{
				if (values.TryGetValue(Key(component, field), out string value))
				{
					field.SetValue(component, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
				}
			}
		}
		player.SendMessage("OnDeserialized");
	}

	private static IEnumerable<FieldInfo> Marked(Component component)
	{
		return component.GetType().GetFields(Fields).Where(field => field.IsDefined(typeof(SerializeThis)));
	}

	private static string Key(Component component, FieldInfo field)
	{
		return component.GetType().Name + "." + field.Name;
	}
}
