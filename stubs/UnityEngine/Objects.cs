/*
 * Plain stand-in for the engine's object model: game objects holding components, transforms with
 * parents, behaviours with their messages, coroutines and Invokes. The loop that drives them is in
 * Host.cs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the engine's object model over shared lists in Host: each game object registers
	/// there when built, and components wake, sleep and run coroutines and Invokes through Host's
	/// calls.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object original)
		{
			// A component passed here fails the cast in this stub, unlike Unity, which copies any
			// object, a component along with its game object.
			Transform t = ((GameObject)original).transform;
			return Host.Copy((GameObject)original, t.position, t.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Copy((GameObject)original, position, rotation);
		}

		// A game object or a component goes at the end of the frame, or after t seconds of game time.
		public static void Destroy(Object obj, float t = 0)
		{
			Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		// Set on prefabs, which are kept out of the level.
		internal bool prefab;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Add(transform);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (Host.loading || was == activeInHierarchy)
				return;
			if (value)
				Host.Wake(this);
			else
				Host.Sleep(this);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			// Children on inactive objects are searched too in this stub, unlike Unity, whose
			// default call skips them.
			return GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		public Component AddComponent(string className)
		{
			return Add((Component)System.Activator.CreateInstance(typeof(Component).Assembly.GetType("UnityEngine." + className)));
		}

		// A component added while playing wakes at once; one added while a level is built waits
		// for the level's wake.
		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (!Host.loading && activeInHierarchy)
				Host.Wake(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		// What the engine's own components do when their object turns on or off.
		internal virtual void Enabled() { }
		internal virtual void Disabled() { }
	}

	public class Transform : Component
	{
		internal Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Vector3 localEuler;
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 position
		{
			// The parent's scale is left out of the world position in this stub, unlike Unity,
			// which scales the child's offset by it.
			get { return parent == null ? localPosition : parent.position + localPosition.Turn(parent.eulerAngles.z); }
			set { localPosition = parent == null ? value : (value - parent.position).Turn(-parent.eulerAngles.z); }
		}

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 e = parent == null ? localEuler : parent.eulerAngles + localEuler;
				e.z = (e.z % 360 + 360) % 360;
				return e;
			}
			set { localEuler = parent == null ? value : value - parent.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return new Quaternion { euler = eulerAngles }; }
			set { eulerAngles = value.euler; }
		}

		public Vector3 right { get { return Vector3.right.Turn(eulerAngles.z); } }

		// Reparenting keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position, e = eulerAngles;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				eulerAngles = e;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }

		// Moves in the object's own turned frame.
		public void Translate(Vector3 translation) { position = position + translation.Turn(eulerAngles.z); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulers) { localEuler = localEuler + eulers; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message)
		{
			System.Console.WriteLine(message);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Begin(routine, null);
		}

		public void StartCoroutine(string methodName)
		{
			Begin((IEnumerator)Host.Send(this, methodName), methodName);
		}

		// Runs to the first yield at once.
		private void Begin(IEnumerator routine, string name)
		{
			Routine r = new Routine { owner = this, body = routine, name = name, at = Time.time };
			Host.routines.Add(r);
			Host.Step(r);
		}

		// Only a coroutine started by its name stops by name.
		public void StopCoroutine(string methodName)
		{
			Host.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}

		public void Invoke(string methodName, float time)
		{
			Host.routines.Add(new Routine { owner = this, invoke = methodName, at = Time.time + time, frame = Host.frame });
		}

		public void CancelInvoke(string methodName)
		{
			Host.routines.RemoveAll(r => r.owner == this && r.invoke == methodName);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A coroutine, or with a method name instead of a body, an Invoke.
	internal class Routine
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal string invoke;
		internal string name;
		internal float at;
		internal int frame;
	}
}
