// Stand-in for the Unity engine, not the real one: objects, components, messages,
// coroutines and the frame loop, written from what the game's scripts call.
// A host builds the scene, feeds the input and runs it frame by frame with Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) => (object)o != null && !o.destroyed;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !Alive(a) && !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			var copy = Clone(original, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != null; t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var v = f.GetValue(c);
						if (v is Array a)
						{
							a = (Array)a.Clone();
							for (int i = 0; i < a.Length; i++) a.SetValue(Map(a.GetValue(i), map), i);
							f.SetValue(c, a);
						}
						else f.SetValue(c, Map(v, map));
					}
			foreach (var b in map.Values.OfType<Behaviour>()) if (b.gameObject.Live) Engine.Send(b, "Awake");
			return copy;
		}

		static object Map(object v, Dictionary<object, object> map) => v != null && map.TryGetValue(v, out var m) ? m : v;

		static GameObject Clone(GameObject o, Dictionary<object, object> map)
		{
			// Copies keep the template's name, whereas Unity's Instantiate appends "(Clone)", so a
			// lookup by the template's name finds copies here.
			var g = new GameObject(o.name) { tag = o.tag, layer = o.layer, active = o.active };
			map[o] = g;
			map[o.transform] = g.transform;
			g.transform.localPosition = o.transform.localPosition;
			g.transform.localRotation = o.transform.localRotation;
			foreach (var c in o.components.Skip(1))
			{
				var n = (Component)c.MemberwiseClone();
				n.gameObject = g;
				if (n is Behaviour b) b.started = false;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (var t in o.transform.children) Clone(t.gameObject, map).transform.Attach(g.transform);
			return g;
		}

		public static void Destroy(Object obj, float t = 0) => Engine.pending.Add((obj, Time.time + t));

		/// <summary>
		/// Only a GameObject is accepted: a component argument fails the cast, whereas Unity also
		/// takes a component and keeps its whole object.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).keep = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		internal bool keep;
		internal List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.all.Add(this);
		}

		public Transform transform => (Transform)components[0];
		internal bool Live => active && !destroyed && (transform.parent == null || transform.parent.gameObject.Live);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (Live && c is Behaviour b) Engine.Send(b, "Awake");
			return c;
		}

		public static GameObject Find(string name) => Engine.all.Find(g => g.Live && g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.all.Find(g => g.Live && g.tag == tag);
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.all.FindAll(g => g.Live && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Send(this, methodName);
		}
	}

	public class Transform : Component
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform above;

		public Vector3 position
		{
			get => above == null ? localPosition : above.position + above.rotation * localPosition;
			set => localPosition = above == null ? value : Quaternion.Inverse(above.rotation) * (value - above.position);
		}
		public Quaternion rotation
		{
			get => above == null ? localRotation : above.rotation * localRotation;
			set => localRotation = above == null ? value : Quaternion.Inverse(above.rotation) * value;
		}
		public Transform parent
		{
			get => above;
			set { var p = position; var r = rotation; Attach(value); position = p; rotation = r; }
		}
		internal void Attach(Transform p)
		{
			above?.children.Remove(this);
			above = p;
			p?.children.Add(this);
		}

		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public Vector3 up => rotation * new Vector3(0, 1, 0);

		public Transform Find(string path)
		{
			var t = this;
			foreach (var n in path.Split('/')) t = t?.children.Find(c => c.gameObject.name == n);
			return t;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The host's side: one frame at a time, a clean start for each test.
	public static class Engine
	{
		/// <summary>
		/// Every frame advances game time by exactly 0.02 s times timeScale, unlike Unity's
		/// deltaTime, which follows real time. FixedUpdate runs once per frame here rather than on
		/// its own timestep.
		/// </summary>
		public const float frameTime = 0.02f;
		internal static List<GameObject> all = new List<GameObject>();
		internal static List<(Object obj, float at)> pending = new List<(Object, float)>();
		static List<(MonoBehaviour owner, IEnumerator routine, int frame, float until)> routines = new List<(MonoBehaviour, IEnumerator, int, float)>();
		static int frame;

		// A prefab is kept out of the scene: it never runs, it is only copied.
		public static GameObject Prefab(GameObject g)
		{
			all.Remove(g);
			foreach (var t in g.transform.children) Prefab(t.gameObject);
			return g;
		}

		public static void Reset()
		{
			all.Clear(); pending.Clear(); routines.Clear(); Physics.touching.Clear(); Physics.ignored.Clear();
			Time.time = Time.deltaTime = 0; Time.timeScale = 1;
			Input.axes.Clear(); Input.down.Clear();
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.held.Clear();
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.down.Clear();
			PlayerPrefs.values.Clear(); Application.level = null; Application.quit = false;
		}

		public static void Step(int frames = 1)
		{
			for (int n = 0; n < frames; n++) Frame();
		}

		static void Frame()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Running())
				if (!b.started && b.enabled && b.gameObject.Live)
				{
					b.started = true;
					if (Send(b, "Start") is IEnumerator e) Run((MonoBehaviour)b, e);
				}
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Physics.Simulate(frameTime * Time.timeScale);
			}
			Each("Update");
			foreach (var r in routines.ToList())
				if (r.owner.destroyed || r.frame < frame && Time.time >= r.until)
				{
					routines.Remove(r);
					if (!r.owner.destroyed) Run(r.owner, r.routine);
				}
			foreach (var p in pending.ToList())
				if (p.at <= Time.time)
				{
					pending.Remove(p);
					Kill(p.obj);
				}
			Input.down.Clear();
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.down.Clear();
		}

		static List<Behaviour> Running() => all.Where(g => g.Live).SelectMany(g => g.components).OfType<Behaviour>().ToList();

		static void Each(string message)
		{
			foreach (var b in Running()) if (b.started && b.enabled && b.gameObject.Live) Send(b, message);
		}

		// The host's messages, such as OnApplicationPause, go to every running script.
		public static void Broadcast(string message, params object[] args)
		{
			foreach (var b in Running()) Send(b, message, args);
		}

		internal static void SendAll(GameObject g, string message, object arg)
		{
			foreach (var b in g.components.OfType<Behaviour>().ToList()) Send(b, message, arg);
		}

		internal static object Send(Behaviour b, string message, params object[] args)
		{
			var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { return m?.Invoke(b, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine($"{b.GetType().Name}.{message}: {e.InnerException}"); return null; }
		}

		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			try { if (!routine.MoveNext()) return; }
			catch (Exception e) { Console.Error.WriteLine(e); return; }
			var wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			routines.Add((owner, routine, frame, Time.time + wait));
		}

		static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is Component c) c.gameObject.components.Remove(c);
			if (o is not GameObject g) return;
			foreach (var t in g.transform.children.ToList()) Kill(t.gameObject);
			foreach (var k in g.components) k.destroyed = true;
			g.transform.Attach(null);
			all.Remove(g);
		}
	}
}
