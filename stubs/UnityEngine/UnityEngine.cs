// A plain stand-in for the Unity engine, not rebuilt here: only what src/ calls, 2D, no drawing or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		/// <summary>
		/// Unlike Unity, where a destroyed object compares equal to null, this checks only for a
		/// null reference.
		/// </summary>
		public static implicit operator bool (Object o) => o != null;
		public static T FindObjectOfType<T> () where T : Object => FindObjectsOfType<T> ().FirstOrDefault ();
		public static T[] FindObjectsOfType<T> () where T : Object => GameObject.scene.SelectMany (g => g.components).OfType<T> ().ToArray ();
		/// <summary>
		/// Unlike Unity, which destroys a component passed here and only at the end of the frame,
		/// this stub removes only a GameObject and does so at once. A component is ignored.
		/// </summary>
		public static void Destroy (Object o) => GameObject.scene.Remove (o as GameObject);
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var copy = new GameObject (original.name + "(Clone)");
			foreach (var c in original.components.Skip (1)) {
				var k = (Component) c.MemberwiseClone ();
				k.gameObject = copy;
				copy.components.Add (k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		internal void Call (string method, object value = null) {
			MethodInfo m = null;
			for (var t = GetType (); m == null && t != null; t = t.BaseType)
				m = t.GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			m?.Invoke (this, value == null ? null : new [] { value });
		}
	}
	public class GameObject : Object {
		internal static List<GameObject> scene = new ();
		internal List<Component> components = new ();
		public Transform transform;
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public static GameObject Find (string name) => scene.FirstOrDefault (g => g.name == name);
		public void SendMessage (string method, object value = null) {
			// A message with no receiver passes silently here; Unity's default logs an error.
			foreach (var c in components.ToArray ()) c.Call (method, value);
		}
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name => gameObject.name;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public void SendMessage (string method, object value = null) => gameObject.SendMessage (method, value);
	}
	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) Engine.routines.Add ((this, routine));
		}
	}
	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	// The player loop, which is not a Unity member.
	public static class Engine {
		static HashSet<MonoBehaviour> started = new ();
		internal static List<(MonoBehaviour, IEnumerator)> routines = new ();
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			var scripts = Object.FindObjectsOfType<MonoBehaviour> ();
			foreach (var s in scripts) if (started.Add (s)) s.Call ("Start");
			foreach (var s in scripts) s.Call ("Update");
			foreach (var (s, r) in routines.ToArray ()) {
				if (!scripts.Contains (s) || r.Current is WaitForSeconds w && (w.seconds -= deltaTime) > 0) continue;
				if (!r.MoveNext ()) routines.Remove ((s, r));
			}
		}
	}
	public class Transform : Component {
		/// <summary>
		/// Position is a plain world field. A child does not move or turn with its parent as in
		/// Unity, so "signal" stays at (-2.5, 0).
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
		public Vector3 right => new Vector3 (MathF.Cos (rotation.eulerAngles.z * MathF.PI / 180), MathF.Sin (rotation.eulerAngles.z * MathF.PI / 180), 0);
		public Transform FindChild (string name) => GameObject.scene.Select (g => g.transform).FirstOrDefault (t => t.parent == this && t.name == name);
		public void Rotate (Vector3 axis, float angle) { rotation.eulerAngles.z += axis.z * angle; }
		public void Rotate (float x, float y, float z) { rotation.eulerAngles.z += z; }
	}
	/// <summary>
	/// Angles are not wrapped to 0..360 as in Unity, so a turn of -12 reads as -12, not 348.
	/// </summary>
	public struct Quaternion { public Vector3 eulerAngles; }
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public static Vector3 MoveTowards (Vector3 from, Vector3 to, float step) {
			Vector3 d = to - from;
			float m = d.magnitude;
			return m <= step ? to : new Vector3 (from.x + d.x * step / m, from.y + d.y * step / m, from.z + d.z * step / m);
		}
		public override string ToString () => $"({x}, {y}, {z})";
	}
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new ();
	}
	public static class Time { public static float deltaTime; }
	public enum TouchPhase { Began, Moved }
	public struct Touch { public TouchPhase phase; public Vector3 position; }
	public static class Input {
		public static Touch[] touches = new Touch [0];
		public static int touchCount => touches.Length;
		public static Vector3 mousePosition;
	}
	public class Camera {
		public static Camera main = new ();
		/// <summary>
		/// Returns the point unchanged, unlike Unity's projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) => position;
	}
	public struct RaycastHit2D { public Collider2D collider; }
	public static class Physics2D {
		// Only the zero-length ray: the collider whose circle holds the point.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) => new RaycastHit2D {
			collider = Object.FindObjectsOfType<Collider2D> ().FirstOrDefault (c => (c.transform.position - new Vector3 (origin.x, origin.y, 0)).magnitude <= c.radius)
		};
	}
	public class Collider : Component { }
	public class Collider2D : Component { public float radius = 0.5f; }
	public class Collision2D { public Collider2D collider; }
	public class Rigidbody2D : Component {
		/// <summary>
		/// Nothing integrates velocity, so a body never moves by it, unlike Unity.
		/// </summary>
		public Vector2 velocity;
		// One fixed step of 0.02 s on mass 1.
		public void AddForce (Vector2 force) { velocity = new Vector2 (velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f); }
	}
	public class AudioSource : Component {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}
	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogWarning (object message) => Console.WriteLine (message);
		public static void LogError (object message) => Console.WriteLine (message);
	}
	public static class Application {
		public static event Action quitting;
		public static void Quit () { quitting?.Invoke (); }
	}
}
namespace UnityEngine.SceneManagement {
	public struct Scene { public string name; }
	public static class SceneManager {
		static Scene active;
		public static void LoadScene (string name) {
			// Unlike Unity, which finishes a load on the next frame, this empties the scene at
			// once.
			GameObject.scene.Clear ();
			active.name = name;
		}
		public static Scene GetActiveScene () => active;
	}
}
