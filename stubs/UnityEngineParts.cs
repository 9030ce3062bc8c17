// Stand-in for the game engine, continued: the values, input, time, physics, light, sound and
// animation parts the player scripts call. There is no renderer, physics or sound here; what a
// player would see or hear is printed as one line.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward
		{
			get { return new Vector3(0f, 0f, 1f); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator *(float d, Vector3 a)
		{
			return a * d;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", this.x, this.y, this.z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity
		{
			get { return new Quaternion { w = 1f }; }
		}

		/// <summary>
		/// Rotates the vector: v + 2w(q x v) + 2 q x (q x v), with q the vector part.
		/// </summary>
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float cx = q.y * v.z - q.z * v.y, cy = q.z * v.x - q.x * v.z, cz = q.x * v.y - q.y * v.x;
			float dx = q.y * cz - q.z * cy, dy = q.z * cx - q.x * cz, dz = q.x * cy - q.y * cx;
			return new Vector3(v.x + 2f * (q.w * cx + dx), v.y + 2f * (q.w * cy + dy), v.z + 2f * (q.w * cz + dz));
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public enum KeyCode
	{
		Escape,
		F1,
		F2,
		F3,
		F4,
		F5,
		F6,
		J,
		P
	}

	/// <summary>
	/// The keys and buttons of the frame that World.RunFrame is running.
	/// </summary>
	public static class Input
	{
		internal static HashSet<string> Down = new HashSet<string>();
		internal static HashSet<string> Up = new HashSet<string>();

		public static bool GetKeyDown(KeyCode key)
		{
			return Down.Contains(key.ToString());
		}

		public static bool GetButtonDown(string buttonName)
		{
			return Down.Contains(buttonName);
		}

		public static bool GetButtonUp(string buttonName)
		{
			return Up.Contains(buttonName);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }
	}

	public static class Random
	{
		private static readonly System.Random Generator = new System.Random();

		/// <summary>
		/// Excludes max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return Generator.Next(min, max);
		}

		/// <summary>
		/// Takes its bounds in either order.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)Generator.NextDouble() * (max - min);
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Console.WriteLine("open page " + url);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera mainCamera;
	}

	public class Light : Behaviour
	{
		public float range = 10f;
		public float intensity = 1f;
		public Color color = new Color(1f, 1f, 1f);
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public IEnumerable<string> BoolsOn
		{
			get
			{
				foreach (KeyValuePair<string, bool> pair in this.bools)
				{
					if (pair.Value)
					{
						yield return pair.Key;
					}
				}
			}
		}

		public void SetBool(string name, bool value)
		{
			this.bools[name] = value;
		}
	}

	/// <summary>
	/// A force or torque acts as one physics step of 0.02 seconds on a unit mass.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public void AddForce(Vector3 force)
		{
			this.velocity = this.velocity + force * 0.02f;
		}

		public void AddTorque(Vector3 torque)
		{
			this.angularVelocity = this.angularVelocity + torque * 0.02f;
		}
	}

	public class Collider : Component
	{
	}

	public static class Physics
	{
		/// <summary>
		/// Nothing collides in the stand-in, so there is nothing to ignore.
		/// </summary>
		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound " + clip.name);
		}

		public void Play()
		{
			Console.WriteLine("music " + this.clip.name);
		}

		public void Stop()
		{
			Console.WriteLine("music stopped");
		}
	}
}
