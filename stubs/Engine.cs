// Stand-in for the engine's own driver around the scripts: scenes in build order, the frame loop
// (Awake, Start, physics, Update, coroutines, destroys, scene load), 2D box physics and one-frame input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<(string name, Action build)> scenes = new List<(string, Action)> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static List<Object> doomed = new List<Object> ();
		internal static int? pending;
		static List<(MonoBehaviour owner, IEnumerator routine, float until, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, float, int)> ();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)> ();
		static int frame;

		// The scene's objects go and the new scene is built; statics stay.
		public static void Load (int level) {
			objects.Clear ();
			coroutines.Clear ();
			touching.Clear ();
			Application.loadedLevel = level;
			scenes[level].build ();
			Wake ();
		}

		internal static void Wake () {
			foreach (var b in objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ())
				if (!b.awoken) { b.awoken = true; Send (b, "Awake"); }
		}

		public static void Run (float seconds) {
			for (int i = (int)Math.Round (seconds * 60); i > 0 && !quit; i--) Frame ();
		}

		public static void Frame () {
			frame++;
			Time.deltaTime = Time.timeScale / 60;
			Time.time += Time.deltaTime;
			foreach (var b in Behaviours ())
				if (!b.started) { b.started = true; Send (b, "Start"); }
			Physics ();
			foreach (var b in Behaviours ())
				if (b.started && b.enabled) Send (b, "Update");
			foreach (var c in coroutines.ToList ())
				if (c.frame < frame && Time.time >= c.until) { coroutines.Remove (c); Resume (c.owner, c.routine); }
			objects.RemoveAll (doomed.Contains);
			coroutines.RemoveAll (c => doomed.Contains (c.owner.gameObject));
			doomed.Clear ();
			if (pending is int level) { pending = null; Load (level); }
			Input.keys.Clear ();
			Input.touches = new Touch[0];
		}

		// Runs a coroutine to its next yield: 0 or null waits a frame, WaitForSeconds scaled seconds.
		internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ())
				coroutines.Add ((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
		}

		static List<MonoBehaviour> Behaviours () =>
			objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();

		static void Send (MonoBehaviour b, string message, params object[] args) =>
			b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, args);

		// Bodies of mass 1 integrate gravity and forces; a body that comes down into a box is set on
		// top of it, and a pair's first frame of touching sends OnCollisionEnter2D to both objects.
		static void Physics () {
			var now = new HashSet<(GameObject, GameObject)> ();
			var live = objects.Where (o => o.activeSelf).ToList ();
			foreach (var go in live) {
				var rb = go.GetComponent<Rigidbody2D> ();
				if (rb == null) continue;
				rb.velocity = rb.velocity + (rb.force + new Vector2 (0, -9.81f) * rb.gravityScale) * Time.deltaTime;
				rb.force = new Vector2 ();
				go.transform.position = go.transform.position + rb.velocity * Time.deltaTime;
				var a = go.GetComponent<BoxCollider2D> ();
				if (a == null) continue;
				foreach (var other in live) {
					var b = other.GetComponent<BoxCollider2D> ();
					if (b == null || other == go) continue;
					Vector3 p = go.transform.position, q = other.transform.position;
					float w = (a.size.x + b.size.x) / 2, h = (a.size.y + b.size.y) / 2;
					if (p.y <= q.y || p.y - q.y >= h || Math.Abs (p.x - q.x) >= w) continue;
					p.y = q.y + h;
					go.transform.position = p;
					rb.velocity.y = 0;
					now.Add ((go, other));
					if (touching.Contains ((go, other))) continue;
					var contacts = new[] { new ContactPoint2D { point = new Vector2 (p.x, q.y + b.size.y / 2), normal = new Vector2 (0, 1) } };
					Hit (go, other, contacts);
					Hit (other, go, contacts);
				}
			}
			touching = now;
		}

		static void Hit (GameObject to, GameObject other, ContactPoint2D[] contacts) {
			foreach (var b in to.components.OfType<MonoBehaviour> ().ToList ())
				Send (b, "OnCollisionEnter2D", new Collision2D { gameObject = other, contacts = contacts });
		}
	}
}
