// Stand-in for the Unity engine (not Unity itself): the engine's own part, which is not Unity API.
// It runs frames at a fixed 1/60 s, holds and lets go of keys, makes contacts between two objects
// and keeps prefabs out of the scene: what the start and the tests need to play the game.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<GameObject> doomed = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		internal static int frame;

		// Empties the scene and sets time and keys back to their start.
		public static void Clear () {
			objects.Clear ();
			doomed.Clear ();
			routines.Clear ();
			frame = 0;
			Input.held.Clear ();
			Input.pressedOn.Clear ();
			Input.releasedOn.Clear ();
		}

		// The scene's active objects, in the order they were made.
		public static IEnumerable<GameObject> Scene => objects.Where (o => o.live);

		// Keeps the object and its children out of the scene: no Start or Update, not found by Find.
		public static GameObject Prefab (GameObject original) {
			original.isPrefab = true;
			return original;
		}

		public static void Hold (string key) {
			if (Input.held.Add (key)) {
				Input.pressedOn [key] = frame;
			}
		}

		public static void Release (string key) {
			if (Input.held.Remove (key)) {
				Input.releasedOn [key] = frame;
			}
		}

		public static void Frame () {
			StartNew ();
			CallAll ("Update");
			foreach (Routine routine in routines.ToList ()) {
				routine.Resume ();
			}
			CallAll ("FixedUpdate");
			foreach (Rigidbody body in Scene.SelectMany (o => o.components.OfType<Rigidbody> ()).ToList ()) {
				body.Move ();
			}
			Sweep ();
			frame++;
		}

		// Where either collider is a trigger, each gets OnTriggerEnter with the other's collider; else each
		// gets OnCollisionEnter. Nothing where either collider is missing or disabled.
		public static void Contact (GameObject a, GameObject b) {
			StartNew ();
			Collider colliderA = a.GetComponent<Collider> ();
			Collider colliderB = b.GetComponent<Collider> ();
			if (colliderA == null || colliderB == null || !colliderA.enabled || !colliderB.enabled) {
				return;
			}
			if (colliderA.isTrigger || colliderB.isTrigger) {
				a.SendMessage ("OnTriggerEnter", colliderB);
				b.SendMessage ("OnTriggerEnter", colliderA);
			} else {
				a.SendMessage ("OnCollisionEnter", new Collision (b));
				b.SendMessage ("OnCollisionEnter", new Collision (a));
			}
			Sweep ();
		}

		// Each started script, unless an earlier one in the same pass turned it or its object off.
		static void CallAll (string methodName) {
			foreach (MonoBehaviour script in objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (s => s.started).ToList ()) {
				if (script.enabled && script.gameObject.live) {
					script.Call (methodName, null);
				}
			}
		}

		// Every script of an active object gets Start once before anything else reaches it.
		static void StartNew () {
			for (int i = 0; i < objects.Count; i++) {
				if (objects [i].live) {
					foreach (MonoBehaviour script in objects [i].components.OfType<MonoBehaviour> ().Where (s => !s.started && s.enabled).ToList ()) {
						script.started = true;
						script.Call ("Start", null);
					}
				}
			}
		}

		static void Sweep () {
			foreach (GameObject gameObject in doomed.ToList ()) {
				Remove (gameObject);
			}
			doomed.Clear ();
		}

		static void Remove (GameObject gameObject) {
			gameObject.destroyed = true;
			objects.Remove (gameObject);
			foreach (Transform child in gameObject.transform.children) {
				Remove (child.gameObject);
			}
		}

		internal static void Run (MonoBehaviour owner, string name, IEnumerator steps) {
			Routine routine = new Routine { owner = owner, name = name, steps = steps };
			routines.Add (routine);
			routine.Resume ();
		}

		internal static void Stop (MonoBehaviour owner, string name) {
			routines.RemoveAll (r => r.owner == owner && r.name == name);
		}

		class Routine {
			internal MonoBehaviour owner;
			internal string name;
			internal IEnumerator steps;
			float resumeAt;

			// A step waits for its WaitForSeconds in game time, or else for the next frame; a destroyed owner ends it.
			internal void Resume () {
				if (owner.gameObject.destroyed) {
					routines.Remove (this);
				} else if (Time.time + 1e-4f < resumeAt) {
					return;
				} else if (steps.MoveNext ()) {
					resumeAt = Time.time + (steps.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime / 2);
				} else {
					routines.Remove (this);
				}
			}
		}
	}
}
