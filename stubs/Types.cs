// Stand-in for the Unity engine's value types, physics, animation, sound, input, settings
// and application calls, and for Standard Assets' CrossPlatformInput: not the real ones,
// only the members that the game's scripts call, plus what a host needs to feed them.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => default;
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			var m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		N.Quaternion n => new N.Quaternion(x, y, z, w);
		static Quaternion Q(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
		const float Deg = 180 / MathF.PI;

		public static Quaternion operator *(Quaternion a, Quaternion b) => Q(a.n * b.n);
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.n);
			return new Vector3(r.X, r.Y, r.Z);
		}
		public static Quaternion Inverse(Quaternion q) => Q(N.Quaternion.Inverse(q.n));
		public static Quaternion Euler(float x, float y, float z) => Q(N.Quaternion.CreateFromYawPitchRoll(y / Deg, x / Deg, z / Deg));
		public static Quaternion LookRotation(Vector3 forward) =>
			Euler(-MathF.Asin(forward.y / forward.magnitude) * Deg, MathF.Atan2(forward.x, forward.z) * Deg, 0);

		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			var angle = MathF.Acos(MathF.Min(MathF.Abs(N.Quaternion.Dot(from.n, to.n)), 1)) * 2 * Deg;
			return angle <= maxDegreesDelta ? to : Q(N.Quaternion.Slerp(from.n, to.n, maxDegreesDelta / angle));
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
		public static Quaternion rotation => Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f));
		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.magnitude > 1);
				return v;
			}
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Velocity changes only through AddForce, and no mass is involved. Unity would also pull
		/// the body down by gravity, which this stub never does.
		/// </summary>
		public Vector3 velocity;
		public void AddForce(Vector3 force) => velocity = velocity + force * Engine.frameTime;
	}

	// A box of `size` around its object; a trigger only reports what enters it.
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		internal static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			var key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore) ignored.Add(key); else ignored.Remove(key);
		}

		// One physics step: bodies move by their velocity, then every pair that has just
		// come to overlap, on layers that collide, is told so.
		internal static void Simulate(float dt)
		{
			var live = Engine.all.Where(g => g.Live).ToList();
			foreach (var b in live.SelectMany(g => g.components).OfType<Rigidbody>()) b.transform.position = b.transform.position + b.velocity * dt;
			var cs = live.SelectMany(g => g.components).OfType<Collider>().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider a = cs[i], b = cs[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					// Boxes are compared along the world axes with rotation ignored. Any
					// overlapping pair is reported even when neither side has a Rigidbody, which
					// Unity requires before it sends either message.
					if (ignored.Contains((Math.Min(a.gameObject.layer, b.gameObject.layer), Math.Max(a.gameObject.layer, b.gameObject.layer)))
						|| Math.Abs(pa.x - pb.x) * 2 > a.size.x + b.size.x || Math.Abs(pa.y - pb.y) * 2 > a.size.y + b.size.y
						|| Math.Abs(pa.z - pb.z) * 2 > a.size.z + b.size.z) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Engine.SendAll(a.gameObject, "OnTriggerEnter", b);
						Engine.SendAll(b.gameObject, "OnTriggerEnter", a);
						continue;
					}
					var contact = new[] { new ContactPoint { point = (pa + pb) * 0.5f } };
					Engine.SendAll(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = contact });
					Engine.SendAll(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = contact });
				}
			touching = now;
		}
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float speed = 1, weight;
		public int layer;
	}

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		/// <summary>
		/// Any name yields a state, made on first use, whereas Unity gives null for a clip the
		/// component does not have.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
		public void Play(string animation) { playing = animation; }
		public void CrossFade(string animation) { playing = animation; }
		public void Blend(string animation) { this[animation].weight = 1; }
		public bool IsPlaying(string name) => playing == name;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, float> values = new Dictionary<string, float>();
		public static float GetFloat(string key) => values.TryGetValue(key, out var v) ? v : 0;
		public static int GetInt(string key) => (int)GetFloat(key);
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	// Loading a level clears the scene and leaves its name for the host, which builds it.
	public static class Application
	{
		public static string level;
		public static bool quit;

		public static void LoadLevel(int index) => LoadLevel(index.ToString());
		public static void LoadLevel(string name)
		{
			level = name;
			foreach (var g in Engine.all.ToList())
				if (!g.keep && g.transform.parent == null) Object.Destroy(g);
		}
		public static void Quit() { quit = true; }
		/// <summary>
		/// The address is printed, whereas Unity opens it in a browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum KeyCode { X, Z }

	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		/// <summary>
		/// An axis never set reads 0 here, whereas Unity throws for an axis missing from its input
		/// settings. A set value is also returned at once, without the smoothing Unity gives
		/// keyboard axes.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void PressKey(KeyCode key) { down.Add(key); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	// The on-screen controls press and release their buttons here.
	public static class CrossPlatformInputManager
	{
		internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		public static bool GetButton(string name) => held.Contains(name);
		public static bool GetButtonDown(string name) => down.Contains(name);
		public static void SetButtonDown(string name) { held.Add(name); down.Add(name); }
		public static void SetButtonUp(string name) { held.Remove(name); }
	}
}
