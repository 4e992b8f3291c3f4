// A plain stand-in for the Unity engine, not the engine itself: objects, components, frames,
// coroutines and triggers, with only the members that the scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static List<GameObject> doomed = new List<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frame;

		class Routine
		{
			public GameObject owner;
			public IEnumerator steps;
			public float at;
			public int frame;
		}

		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			touching.Clear();
			frame = 0;
			Time.time = 0;
			Input.acceleration = new Vector3(0, 0, 0);
			Application.isPlaying = true;
		}

		// Runs one frame: Start, triggers, Update, coroutines, animations, OnGUI, then destroys.
		public static void Step(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var live = objects.Where(o => o.activeInHierarchy).ToList();
			var behaviours = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				b.Send("Start");
			}
			// Any two overlapping boxes raise OnTriggerEnter on both here, with no Rigidbody or
			// trigger flag needed and rotation and scale ignored, unlike Unity; leaving an overlap
			// sends nothing, where Unity sends OnTriggerExit.
			Triggers(live.SelectMany(o => o.components.OfType<Collider>()).ToList());
			Each(behaviours, "Update");
			foreach (var r in routines.ToList())
			{
				if (r.owner != null && r.owner.destroyed || r.frame < frame && Time.time >= r.at && !Advance(r))
				{
					routines.Remove(r);
				}
			}
			foreach (var a in live.SelectMany(o => o.components.OfType<Animation>()))
			{
				a.Advance(deltaTime);
			}
			Each(behaviours, "OnGUI");
			foreach (var o in doomed)
			{
				o.Remove();
			}
			doomed.Clear();
		}

		static void Each(List<MonoBehaviour> behaviours, string message)
		{
			foreach (var b in behaviours.Where(b => b.gameObject.activeInHierarchy))
			{
				b.Send(message);
			}
		}

		static void Triggers(List<Collider> colliders)
		{
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var a = colliders[i];
					var b = colliders[j];
					var d = a.transform.position - b.transform.position;
					if (Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y && Math.Abs(d.z) * 2 < a.size.z + b.size.z)
					{
						now.Add((a, b));
						if (!touching.Contains((a, b)))
						{
							Enter(a, b);
							Enter(b, a);
						}
					}
				}
			}
			touching = now;
		}

		static void Enter(Collider self, Collider other)
		{
			foreach (var b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.Send("OnTriggerEnter", other) is IEnumerator steps)
				{
					b.StartCoroutine(steps);
				}
			}
		}

		internal static void Run(GameObject owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			if (Advance(r))
			{
				routines.Add(r);
			}
		}

		// yield null resumes next frame; WaitForSeconds once that many seconds have passed.
		static bool Advance(Routine r)
		{
			if (!r.steps.MoveNext())
			{
				return false;
			}
			var wait = r.steps.Current as WaitForSeconds;
			r.at = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
			return true;
		}

		internal static IEnumerator After(float seconds, Action action)
		{
			yield return new WaitForSeconds(seconds);
			action();
		}

		internal static void Doom(GameObject o)
		{
			doomed.Add(o);
		}
	}

	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = Copy(source, null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var b in copy.Tree().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
			{
				b.Wake();
			}
			return original is Component c ? copy.components[source.components.IndexOf(c)] : copy;
		}

		static GameObject Copy(GameObject source, Transform parent)
		{
			var copy = new GameObject(source.name) { active = source.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Skip(1))
			{
				var k = c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			foreach (var child in source.transform.children.ToList())
			{
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}

		public static void Destroy(Object o)
		{
			// Destroying a component does nothing in this stub, unlike Unity, which removes that
			// component.
			if (o is GameObject g)
			{
				Engine.Doom(g);
			}
		}

		public static void Destroy(Object o, float t)
		{
			Engine.Run(null, Engine.After(t, () => Destroy(o)));
		}

		public static void DestroyObject(Object o)
		{
			Destroy(o);
		}
	}

	public class GameObject : Object
	{
		// Stand-in only: a prefab waits to be copied and takes no part in frames or triggers.
		public bool prefab;
		public bool active = true;
		internal bool destroyed;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		internal bool live => !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.live);

		public bool activeInHierarchy => active && (transform.parent == null ? live : transform.parent.gameObject.activeInHierarchy);

		public Renderer renderer => GetComponent<Renderer>();

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (live && c is MonoBehaviour b)
			{
				b.Wake();
			}
			return c;
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}

		internal void Remove()
		{
			foreach (var o in Tree().ToList())
			{
				o.destroyed = true;
				Engine.objects.Remove(o);
			}
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public new string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public Animation animation => gameObject.GetComponent<Animation>();
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public Renderer renderer => gameObject.GetComponent<Renderer>();
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();

		internal virtual Component Copy()
		{
			// Shallow copy: fields that point at objects inside the original still point there,
			// unlike Unity, which redirects them to the matching parts of the copy.
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		internal object Send(string message, params object[] args)
		{
			var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(this, args);
		}

		internal void Wake()
		{
			started = false;
			Send("Awake");
			Send("Main");
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(gameObject, routine);
		}

		public void Invoke(string method, float time)
		{
			Engine.Run(gameObject, Engine.After(time, () => Send(method)));
		}
	}

	public class Transform : Component
	{
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// A parent's scale is not applied in this stub, unlike Unity.
			get => up == null ? localPosition : up.position + up.rotation * localPosition;
			set => localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
		}

		public Quaternion rotation
		{
			get => up == null ? localRotation : up.rotation * localRotation;
			set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => up;
			set
			{
				var p = position;
				var r = rotation;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public void Translate(Vector3 v)
		{
			position = position + rotation * v;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		// Only about the world's axes, as the scripts call it.
		public void Rotate(float x, float y, float z, Space relativeTo)
		{
			rotation = Quaternion.Euler(x, y, z) * rotation;
		}

		public Transform Find(string path)
		{
			var t = this;
			foreach (var part in path.Split('/'))
			{
				t = t?.children.FirstOrDefault(c => c.name == part);
			}
			return t;
		}

		public void DetachChildren()
		{
			foreach (var c in children.ToList())
			{
				c.parent = null;
			}
		}
	}
}
