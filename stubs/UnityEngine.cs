// Stand-in for the game engine's scripting API (UnityEngine, UnityEngine.UI, UnityEngine.SocialPlatforms):
// only the members the game's scripts call, plus what Engine.cs, the stand-in driver, needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static Object Instantiate (Object original) {
			var from = original as GameObject ?? ((Component)original).gameObject;
			return Instantiate (original, from.transform.position, from.transform.rotation);
		}

		// Clones the object with its tag and components; the clone joins the scene and wakes.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var from = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject (from.name + "(Clone)") { tag = from.tag, activeSelf = from.activeSelf };
			copy.components.Clear ();
			foreach (var c in from.components) {
				var k = (Component)c.MemberwiseClone ();
				k.gameObject = copy;
				copy.components.Add (k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.objects.Add (copy);
			Engine.Wake ();
			return original is GameObject ? copy : copy.components[from.components.IndexOf ((Component)original)];
		}

		/// <summary>
		/// Only GameObjects leave the scene at the frame's end, so a component passed here stays
		/// attached, unlike Unity, which removes just that component.
		/// </summary>
		public static void Destroy (Object obj) => Engine.doomed.Add (obj);
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public List<Component> components = new List<Component> ();
		public GameObject (string name) { this.name = name; AddComponent<Transform> (); }
		public Transform transform => GetComponent<Transform> ();
		/// <summary>
		/// Only sets the flag, unlike Unity, which also sends OnEnable or OnDisable to the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => gameObject.GetComponent<Rigidbody2D> ();
		public AudioSource audio => gameObject.GetComponent<AudioSource> ();
		public GUITexture guiTexture => gameObject.GetComponent<GUITexture> ();
		public Animation animation => gameObject.GetComponent<Animation> ();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void StartCoroutine (IEnumerator routine) => Engine.Resume (this, routine);
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			var q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 right => new Vector2 (1, 0);
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 back => new Vector3 (0, 0, -1);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static float Distance (Vector3 a, Vector3 b) => MathF.Sqrt (Dot (a - b, a - b));
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0f, 1f);
		internal static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		internal static Vector3 Cross (Vector3 a, Vector3 b) =>
			new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion FromToRotation (Vector3 from, Vector3 to) {
			var c = Vector3.Cross (from, to);
			var q = new Quaternion (c.x, c.y, c.z, MathF.Sqrt (Vector3.Dot (from, from) * Vector3.Dot (to, to)) + Vector3.Dot (from, to));
			float n = MathF.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}

		internal static Quaternion AngleAxis (float degrees, Vector3 axis) {
			var u = axis * (MathF.Sin (degrees * MathF.PI / 360) / Vector3.Distance (axis, new Vector3 ()));
			return new Quaternion (u.x, u.y, u.z, MathF.Cos (degrees * MathF.PI / 360));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var u = new Vector3 (q.x, q.y, q.z);
			var t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		internal Vector2 force;
		public void AddForce (Vector2 f) => force = force + f;
	}

	public class BoxCollider2D : Component { public Vector2 size = new Vector2 (1, 1); }

	public class Collision2D {
		public ContactPoint2D[] contacts;
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public struct ContactPoint2D { public Vector2 point, normal; }

	public enum KeyCode { Space, Mouse1, Escape }
	public enum TouchPhase { Began }
	public struct Touch { public TouchPhase phase; public Vector2 position; }

	// Keys and touches last one frame: the driver fills them and clears them at the frame's end.
	public static class Input {
		public static List<KeyCode> keys = new List<KeyCode> ();
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches[index];
		public static bool GetKeyDown (KeyCode key) => keys.Contains (key);
	}

	public class Camera : Behaviour {
		public float orthographicSize, aspect;
		/// <summary>
		/// Takes the first scene object tagged MainCamera, active or not and even with no enabled
		/// Camera, unlike Unity, which looks only at enabled cameras.
		/// </summary>
		public static Camera main => Engine.objects.FirstOrDefault (o => o.tag == "MainCamera")?.GetComponent<Camera> ();
	}

	public static class Time { public static float deltaTime, time, timeScale = 1; }

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		public static Dictionary<string, object> data = new Dictionary<string, object> ();
		public static int GetInt (string key, int otherwise = 0) => data.TryGetValue (key, out var v) ? (int)v : otherwise;
		public static void SetInt (string key, int value) => data[key] = value;
		public static string GetString (string key) => data.TryGetValue (key, out var v) ? (string)v : "";
		public static void SetString (string key, string value) => data[key] = value;
	}

	public static class Application {
		public static int loadedLevel;
		public static void OpenURL (string url) => Console.WriteLine ("open URL: " + url);
		public static void LoadLevel (int level) => Engine.pending = level;
		public static void LoadLevel (string name) => Engine.pending = Engine.scenes.FindIndex (s => s.name == name);
		public static void Quit () { Console.WriteLine ("quit"); Engine.quit = true; }
	}

	public static class Debug { public static void Log (object message) => Console.Error.WriteLine (message); }

	/// <summary>
	/// % keeps the dividend's sign, so a negative t can give a negative result, unlike Unity's,
	/// which stays in 0 to length: t -0.5 with length 1 gives -0.5 here but 0.5 in Unity.
	/// </summary>
	public static class Mathf { public static float PingPong (float t, float length) => length - Math.Abs (t % (2 * length) - length); }

	public class GUIText : Behaviour { public string text; }

	// min and max are the button's screen rect in pixels.
	public class GUITexture : Behaviour {
		public Vector2 min, max;
		public bool HitTest (Vector3 p) => p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
	}

	public class AudioClip : Object { }
	public class AudioSource : Component { public void PlayOneShot (AudioClip clip) => Console.WriteLine ("sound: " + clip.name); }
	public class Animation : Component { public void Play () => Console.WriteLine ("animation: " + name); }
	public class Canvas : Behaviour { }

	public static class Social {
		public static ISocialPlatform Active;
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore (long score, string board, Action<bool> callback) => Active.ReportScore (score, board, callback);
		public static void ShowLeaderboardUI () => Active.ShowLeaderboardUI ();
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour { public string text; }
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ShowLeaderboardUI ();
	}
}
