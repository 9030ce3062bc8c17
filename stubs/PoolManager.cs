// Small replacement for the object-pool package: named pools that spawn a prefab, reusing an
// instance of it that has been put away (deactivated) before cloning a new one.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool
	{
		private readonly Dictionary<Transform, List<Transform>> spawned = new Dictionary<Transform, List<Transform>>();

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			if (!this.spawned.TryGetValue(prefab, out List<Transform> instances))
			{
				instances = this.spawned[prefab] = new List<Transform>();
			}
			Transform instance = instances.FirstOrDefault(t => !t.gameObject.activeSelf);
			if (instance == null)
			{
				instance = ((GameObject)UnityEngine.Object.Instantiate(prefab.gameObject, pos, rot)).transform;
				instances.Add(instance);
				return instance;
			}
			instance.position = pos;
			instance.rotation = rot;
			instance.gameObject.SetActive(true);
			Console.WriteLine("spawned " + instance.gameObject.name + " at " + pos);
			return instance;
		}
	}
}
