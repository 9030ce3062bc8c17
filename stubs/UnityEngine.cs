// Stand-in for the game engine, which is not rebuilt here: objects, components and behaviours with
// only the members the player scripts call, and World, which runs frames for a host. What a player
// would see or hear outside the objects is printed as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Clones a GameObject with its components; the clone is printed as spawned.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, since anything else fails this cast, and its
			// child objects are not copied, unlike Unity, which also clones a component's object
			// and the whole hierarchy below it.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				// Each component is a shallow member copy that includes the internal started flag,
				// so reference fields still point at the original's objects and an already started
				// behaviour never gets Start on the clone, unlike Unity, which remaps references
				// inside the copy and calls Start on the new instance.
				copy.components.Add(component.CopyTo(copy));
			}
			Console.WriteLine("spawned " + copy.name + " at " + position);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			this.transform = (Transform)this.AddComponent(typeof(Transform));
			World.Objects.Add(this);
		}

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody
		{
			get { return this.GetComponent<Rigidbody>(); }
		}

		public Collider collider
		{
			get { return this.GetComponent<Collider>(); }
		}

		public void SetActive(bool value)
		{
			this.activeSelf = value;
		}

		public void SetActiveRecursively(bool state)
		{
			this.SetActive(state);
			foreach (Transform child in this.transform)
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public Component AddComponent(Type componentType)
		{
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : class
		{
			return this.components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			// Inactive objects are searched too, unlike Unity's parameterless
			// GetComponentInChildren, which skips components on inactive objects.
			T found = this.GetComponent<T>();
			foreach (Transform child in this.transform)
			{
				found = found ?? child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public void SendMessage(string methodName)
		{
			this.SendMessage(methodName, null);
		}

		/// <summary>
		/// Calls every method of that name, private ones too, on all components of the object. A
		/// value is converted to the method's parameter type.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component component in this.components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, World.Methods);
				if (method != null)
				{
					ParameterInfo[] parameters = method.GetParameters();
					object[] arguments = parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
					received = true;
				}
			}
			if (!received)
			{
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public Collider collider
		{
			get { return this.gameObject.collider; }
		}

		public void SendMessage(string methodName)
		{
			this.gameObject.SendMessage(methodName);
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)this.MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			World.Schedule(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			World.Schedule(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			World.Calls.RemoveAll(call => call.Target == this && call.Method == methodName);
		}
	}

	public class Transform : Component, IEnumerable<Transform>
	{
		private readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		/// <summary>
		/// A plain field: a child's position ignores its parent, so moving or re-parenting never
		/// moves children, unlike Unity's world position.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return this.parentTransform; }
			set
			{
				this.parentTransform?.children.Remove(this);
				this.parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform root
		{
			get { return this.parent == null ? this : this.parent.root; }
		}

		public Vector3 forward
		{
			get { return this.rotation * Vector3.forward; }
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return this.rotation * direction;
		}

		public IEnumerator<Transform> GetEnumerator()
		{
			return this.children.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}

	/// <summary>
	/// Not the engine's API: what a host needs to run the objects frame by frame.
	/// </summary>
	public static class World
	{
		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Call> Calls = new List<Call>();

		public static void Clear()
		{
			Objects.Clear();
			Calls.Clear();
			Time.time = 0f;
		}

		/// <summary>
		/// One frame: Start on each new enabled behaviour of an active object, then Update, then
		/// every Invoke and InvokeRepeating call that comes due within the frame (to a float's
		/// rounding).
		/// </summary>
		public static void RunFrame(float seconds, IEnumerable<string> down = null, IEnumerable<string> up = null)
		{
			Input.Down = new HashSet<string>(down ?? Enumerable.Empty<string>());
			Input.Up = new HashSet<string>(up ?? Enumerable.Empty<string>());
			Time.deltaTime = seconds;
			List<Behaviour> live = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();
			foreach (Behaviour behaviour in live.Where(b => !b.started))
			{
				behaviour.started = true;
				Run(behaviour, "Start", false);
			}
			foreach (Behaviour behaviour in live.Where(b => b.enabled && b.gameObject.activeInHierarchy))
			{
				Run(behaviour, "Update", false);
			}
			float end = Time.time + seconds;
			Call due;
			while ((due = Calls.Where(c => c.Due <= end + 0.0001f).OrderBy(c => c.Due).FirstOrDefault()) != null)
			{
				Time.time = Math.Max(Time.time, due.Due);
				if (due.Rate < 0f)
				{
					Calls.Remove(due);
				}
				else
				{
					due.Due += due.Rate;
				}
				Run(due.Target, due.Method, true);
			}
			Time.time = end;
			Input.Down.Clear();
			Input.Up.Clear();
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay, float rate)
		{
			Calls.Add(new Call { Target = target, Method = method, Due = Time.time + delay, Rate = rate });
		}

		private static void Run(Behaviour target, string name, bool required)
		{
			MethodInfo method = target.GetType().GetMethod(name, Methods, null, Type.EmptyTypes, null);
			if (method != null)
			{
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			else if (required)
			{
				Console.Error.WriteLine("Trying to Invoke method: " + target.GetType().Name + "." + name + " couldn't be called.");
			}
		}

		internal class Call
		{
			public MonoBehaviour Target;
			public string Method;
			public float Due;
			public float Rate;
		}
	}
}
