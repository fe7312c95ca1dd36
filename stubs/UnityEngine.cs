// A plain stand-in for the Unity engine: only what the scripts call, and Engine.Frame, which runs them as the engine would.
// Colliders are points: OverlapSphere finds each collider whose object's position lies within the radius.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		public static float Distance (Vector3 a, Vector3 b)
		{
			var d = a - b;
			return MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public Vector3 normalized {
			get {
				float m = Distance (this, default);
				return m == 0 ? this : new Vector3 (x / m, y / m, z / m);
			}
		}

		public static Vector3 MoveTowards (Vector3 from, Vector3 to, float step)
		{
			var d = (to - from).normalized;
			return Distance (from, to) <= step ? to : new Vector3 (from.x + d.x * step, from.y + d.y * step, from.z + d.z * step);
		}
	}

	public struct Quaternion
	{
		internal static Quaternion identity = new Quaternion (N.Quaternion.Identity);
		N.Quaternion q;

		Quaternion (N.Quaternion q) => this.q = q;

		public static Quaternion LookRotation (Vector3 forward)
		{
			var d = forward.normalized;
			return new Quaternion (N.Quaternion.CreateFromYawPitchRoll (MathF.Atan2 (d.x, d.z), -MathF.Asin (d.y), 0));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion (N.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0, 1)));
	}

	public static class Mathf
	{
		public static float Abs (float f) => Math.Abs (f);
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public class Object
	{
		public static void Destroy (GameObject obj) => Engine.scene.Remove (obj);
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when a tag that is not defined in the
		/// project is assigned.
		/// </summary>
		public string name, tag;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		List<Transform> children = new List<Transform> ();
		public int childCount => children.Count;

		public Transform GetChild (int index) => children [index];

		/// <summary>
		/// Passing null throws here, while Unity detaches the transform; and since position is a
		/// plain field here, moving a parent leaves its children where they are, unlike Unity.
		/// </summary>
		public void SetParent (Transform parent) => parent.children.Add (this);
	}

	public class Collider : Component
	{
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal List<(float at, string method)> invokes = new List<(float, string)> ();

		public void Invoke (string method, float delay) => invokes.Add ((Engine.now + delay, method));
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere (Vector3 position, float radius) =>
			Engine.scene.SelectMany (g => g.components).OfType<Collider> ().Where (c => Vector3.Distance (c.transform.position, position) <= radius).ToArray ();
	}

	// The engine's part: the live objects of the one scene, and the frame loop.
	public static class Engine
	{
		public static List<GameObject> scene = new List<GameObject> ();
		internal static float now;

		// Destroy takes effect after the frame's updates, as in the engine; OverlapSphere misses the object at once.
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds;
			now += seconds;
			// Only Start, due Invoke calls and Update are run here; Unity also sends Awake,
			// OnEnable and LateUpdate.
			foreach (var b in scene.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ()) {
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
				foreach (var i in b.invokes.FindAll (i => i.at <= now)) {
					b.invokes.Remove (i);
					Call (b, i.method);
				}
				Call (b, "Update");
			}
		}

		static void Call (MonoBehaviour b, string method) =>
			b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, null);
	}
}
