// Stand-in for the Unity engine: the members that the game's scripts call, and the little that a
// host needs to build a scene (new GameObject, AddComponent, Application.scenes) and run its frames
// (Application.Step). No renderer and no physics engine: colliders are spheres.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
	}

	public struct Quaternion {
		internal Vector3 euler;
		public static Quaternion Euler (float x, float y, float z) => new Quaternion { euler = new Vector3 (x, y, z) };
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red => new Color { r = 1, a = 1 };
	}

	public static class Time {
		public static float timeScale = 1, deltaTime;
		internal static double time;
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
		/// <summary>
		/// Draws nothing in this stub; Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public static class AudioListener {
		public static bool pause;
		public static float volume = 1;
	}

	public class Object {
		public string name;

		/// <summary>
		/// Removes the object at once in this stub, while Unity delays destruction until after the
		/// current frame's Update loop.
		/// </summary>
		public static void Destroy (GameObject obj) => Application.objects.Remove (obj);

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			// The copy keeps the original's name, where Unity appends (Clone). It also gets its
			// Awake only in the next Step, where Unity calls Awake on an active copy during
			// Instantiate.
			var copy = new GameObject (original.name) { tag = original.tag };
			copy.SetActive (original.activeSelf);
			foreach (var c in original.components.Skip (1)) {
				var clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.euler;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;
		internal readonly List<Component> components = new List<Component> ();
		internal bool live => activeSelf && Application.objects.Contains (this);

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Application.objects.Add (this);
		}

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		internal void Send (string message, object arg) {
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				b.Send (message, arg);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component {
		public Vector3 position;
		Vector3 angles;
		public Vector3 eulerAngles { get => angles; set => angles = new Vector3 (Degrees (value.x), Degrees (value.y), Degrees (value.z)); }
		public Vector3 localPosition { get => position; set => position = value; }
		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
		public Vector3 up => TransformDirection (new Vector3 (0, 1, 0));

		// Turns by z, then x, then y, as Unity's euler angles do.
		public Vector3 TransformDirection (Vector3 v) {
			Turn (ref v.x, ref v.y, eulerAngles.z);
			Turn (ref v.y, ref v.z, eulerAngles.x);
			Turn (ref v.z, ref v.x, eulerAngles.y);
			return v;
		}

		static float Degrees (float angle) => (angle % 360 + 360) % 360;

		static void Turn (ref float a, ref float b, float degrees) {
			float r = degrees * MathF.PI / 180, t = a * MathF.Cos (r) - b * MathF.Sin (r);
			b = a * MathF.Sin (r) + b * MathF.Cos (r);
			a = t;
		}

		public void LookAt (Transform target) {
			var d = target.position - position;
			eulerAngles = new Vector3 (-MathF.Atan2 (d.y, MathF.Sqrt (d.x * d.x + d.z * d.z)), MathF.Atan2 (d.x, d.z), 0) * (180 / MathF.PI);
		}
	}

	public class MonoBehaviour : Component {
		internal bool awake, started;

		public static void print (object message) => Debug.Log (message);

		public void StartCoroutine (IEnumerator routine) {
			var c = new Coroutine { owner = this, routine = routine };
			Application.coroutines.Add (c);
			Application.Resume (c);
		}

		public void StopAllCoroutines () => Application.coroutines.RemoveAll (c => c.owner == this);

		internal void Send (string message, object arg) {
			var method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { arg }, null);
		}
	}

	class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double until;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Animator : Component { }

	public class Rigidbody : Component {
		public float mass = 1;
		public RigidbodyConstraints constraints;
	}

	public enum RigidbodyConstraints { None }

	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class CharacterController : Collider {
		/// <summary>
		/// Moves by the full motion in this stub; Unity's CharacterController stops the move at
		/// colliders in the way.
		/// </summary>
		public void Move (Vector3 motion) => transform.position += motion;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// The nearest collider that the ray meets, passing over one that it starts inside.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			direction = direction * (1 / MathF.Sqrt (Vector3.Dot (direction, direction)));
			foreach (var c in Application.Live<Collider> ()) {
				var to = c.transform.position - origin;
				float along = Vector3.Dot (to, direction), r2 = c.radius * c.radius, miss = Vector3.Dot (to, to) - along * along;
				if (Vector3.Dot (to, to) <= r2 || along < 0 || miss > r2)
					continue;
				float distance = along - MathF.Sqrt (r2 - miss);
				if (distance <= maxDistance) {
					maxDistance = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public static class PlayerPrefs {
		const string file = "playerprefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null)
					prefs = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('\t')).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
				return prefs;
			}
		}

		public static int GetInt (string key, int defaultValue = 0) => HasKey (key) ? int.Parse (Prefs[key]) : defaultValue;
		public static float GetFloat (string key, float defaultValue = 0) => HasKey (key) ? float.Parse (Prefs[key], CultureInfo.InvariantCulture) : defaultValue;
		public static string GetString (string key) => HasKey (key) ? Prefs[key] : "";
		public static void SetInt (string key, int value) => Prefs[key] = value.ToString ();
		public static void SetFloat (string key, float value) => Prefs[key] = value.ToString (CultureInfo.InvariantCulture);
		public static void SetString (string key, string value) => Prefs[key] = value;
		public static bool HasKey (string key) => Prefs.ContainsKey (key);
		public static void DeleteAll () => Prefs.Clear ();
		public static void Save () => File.WriteAllLines (file, Prefs.Select (p => p.Key + "\t" + p.Value));
	}

	public static class Application {
		// The scenes of the build settings, by index: a name and what builds the scene.
		public static List<(string name, Action build)> scenes = new List<(string, Action)> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)> ();
		public static int loadedLevel { get; private set; }

		public static void LoadLevel (string name) => LoadLevel (scenes.FindIndex (s => s.name == name));

		public static void LoadLevel (int index) {
			objects.Clear ();
			coroutines.Clear ();
			contacts.Clear ();
			loadedLevel = index;
			scenes[index].build ();
		}

		internal static List<T> Live<T> () => objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<T> ()).ToList ();

		// One frame of the given seconds.
		public static void Step (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Live<MonoBehaviour> ().Where (b => !b.awake)) {
				b.awake = true;
				b.Send ("Awake", null);
			}
			foreach (var b in Live<MonoBehaviour> ().Where (b => !b.started)) {
				b.started = true;
				b.Send ("Start", null);
			}
			foreach (var b in Live<MonoBehaviour> ())
				b.Send ("Update", null);
			foreach (var c in coroutines.ToList ())
				if (coroutines.Contains (c) && c.owner.gameObject.live && Time.time >= c.until)
					Resume (c);
			var colliders = Live<Collider> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					var d = a.transform.position - b.transform.position;
					if (Vector3.Dot (d, d) > (a.radius + b.radius) * (a.radius + b.radius))
						contacts.Remove ((a, b));
					else if (contacts.Add ((a, b))) {
						Touch (a, b);
						Touch (b, a);
					}
				}
		}

		static void Touch (Collider self, Collider other) {
			if (!self.gameObject.live)
				return;
			if (self.isTrigger || other.isTrigger)
				self.gameObject.Send ("OnTriggerEnter", other);
			else
				self.gameObject.Send ("OnCollisionEnter", new Collision { gameObject = other.gameObject });
		}

		// Runs a coroutine to its next yield; WaitForSeconds counts scaled time.
		internal static void Resume (Coroutine c) {
			if (c.routine.MoveNext ())
				c.until = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
			else
				coroutines.Remove (c);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
		public Color color;
	}
}
