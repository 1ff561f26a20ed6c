// Stand-in for the Unity engine (not Unity itself): bodies, colliders, animators, sounds and UI text,
// with only the members that the game's scripts and the start call. No gravity, no collision detection,
// no animation clips and no audio output.
using System.Collections.Generic;

namespace UnityEngine {
	public enum RigidbodyConstraints { None = 0, FreezePositionY = 4 }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public float drag;
		public RigidbodyConstraints constraints;

		// A body with no mass is not pushed.
		public void AddForce (Vector3 force) {
			if (mass > 0) {
				velocity += force * (Time.deltaTime / mass);
			}
		}

		internal void Move () {
			velocity *= System.Math.Max (0, 1 - drag * Time.deltaTime);
			if (constraints == RigidbodyConstraints.FreezePositionY) {
				velocity.y = 0;
			}
			transform.position += velocity * Time.deltaTime;
		}
	}

	public class Collider : Behaviour {
		public bool isTrigger;
	}

	public class SphereCollider : Collider {
	}

	public class Collision {
		public GameObject gameObject { get; }

		internal Collision (GameObject other) {
			gameObject = other;
		}
	}

	// With no controller asset, the state changes only through Play.
	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		string state = "";

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;

		public void Play (string stateName) {
			state = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) => new AnimatorStateInfo (state);

		internal override Object Clone () {
			Animator copy = (Animator)base.Clone ();
			copy.bools = new Dictionary<string, bool> (bools);
			return copy;
		}
	}

	public struct AnimatorStateInfo {
		readonly string state;

		internal AnimatorStateInfo (string state) {
			this.state = state;
		}

		public bool IsName (string name) => name == state;
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}
}
