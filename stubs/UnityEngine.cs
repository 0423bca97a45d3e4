// A stand-in of the Unity engine for running the scripts here: only the members they call, plus the
// frame loop, scene list and touch list that the host (Program.cs) drives. Not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public override string ToString() => $"({r}, {g}, {b}, {a})";
	}

	public struct Ray { public Vector3 origin; }
	public struct RaycastHit { public Collider collider; }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public Vector2 position; public TouchPhase phase; }
	public class HideInInspector : Attribute { }
	public class WaitForSeconds { public float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

	public static class Time { public static float timeScale = 1, deltaTime, time; }

	public static class PlayerPrefs
	{
		internal static Dictionary<string, float> values = new Dictionary<string, float>();
		public static void SetFloat(string key, float value) => values[key] = value;
		public static float GetFloat(string key) => values.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key) => (int)GetFloat(key);
	}

	// The touchscreen: the host fills the touches of each frame.
	public static class Input
	{
		internal static List<Touch> touches = new List<Touch>();
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}

	// A flat picture: a screen point hits the last made active object whose collider box holds it.
	public static class Physics
	{
		/// <summary>
		/// Unity returns the nearest collider along the ray in 3D, but this stub treats the scene
		/// as flat boxes and returns the active one made last whose box holds the point.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			var o = ray.origin;
			hit.collider = GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider>())
				.LastOrDefault(c => c != null && o.x >= c.x && o.x <= c.x + c.w && o.y >= c.y && o.y <= c.y + c.h);
			return hit.collider != null;
		}
	}

	public class GameObject
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> parts = new List<Component>();
		public string name;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); all.Add(this); }
		public GameObject gameObject => this;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => parts.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => parts.FirstOrDefault(c => c.GetType().Name == type);
		public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; parts.Add(c); return c; }
		public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Animation animation => GetComponent<Animation>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Transform parent;
		List<Transform> children = new List<Transform>();
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Unlike in Unity, setting a new parent here does not remove the transform from an earlier
		/// parent's children.
		/// </summary>
		public void SetParent(Transform p) { parent = p; p.children.Add(this); }
	}

	public class Collider : Component { public float x, y, w, h; }
	public class SpriteRenderer : Component { public Color color; }
	public class Rigidbody : Component { public Vector3 force; public void AddForce(float x, float y, float z) => force += new Vector3(x, y, z); }
	public class Behaviour : Component { public bool enabled = true; }
	public class AudioSource : Behaviour { }
	public class Animation : Behaviour
	{
		public string playing;
		public void CrossFade(string name) => playing = name;
		public void Stop(string name) { if (playing == name) playing = null; }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Unity projects the screen point through the camera, but here the ray starts at the point
		/// itself, so screen and box coordinates are the same.
		/// </summary>
		public Ray ScreenPointToRay(Vector2 p) => new Ray { origin = new Vector3(p.x, p.y, 0) };
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine { public string name; public IEnumerator steps; public float at; }
		List<Routine> routines = new List<Routine>();
		bool started;

		object Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		void Begin() { if (!started) { started = true; Call("Start"); } }

		public void StartCoroutine(string name) { var r = new Routine { name = name, steps = (IEnumerator)Call(name) }; routines.Add(r); Resume(r); }
		public void StopCoroutine(string name) => routines.RemoveAll(r => r.name == name);

		void Resume(Routine r)
		{
			if (!r.steps.MoveNext()) routines.Remove(r);
			else r.at = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
		}

		static MonoBehaviour[] Live() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.parts.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray();

		// One frame as Unity orders it: physics forces cleared, Start once, Update, then coroutines due.
		internal static void Frame()
		{
			// Unity's deltaTime is the real frame time, but here every frame lasts a fixed 1/60
			// second times timeScale, so 60 frames make a second and timeScale 0 stops the clock.
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			foreach (var g in GameObject.all.Where(g => g.rigidbody != null)) g.rigidbody.force = new Vector3();
			foreach (var b in Live()) b.Begin();
			foreach (var b in Live()) { b.Begin(); b.Call("Update"); }
			foreach (var b in Live())
				foreach (var r in b.routines.ToArray())
					if (b.routines.Contains(r) && Time.time >= r.at) b.Resume(r);
		}
	}
}
