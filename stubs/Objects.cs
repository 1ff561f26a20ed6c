// Stand-in for the Unity engine (not Unity itself): objects, components, scripts and transforms,
// with only the members that the game's scripts and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Objects, components and transforms for the stubbed engine; Instantiate copies a tree by
	/// walking CopyInto, then has each copied script repoint its fields to the copies.
	/// </summary>
	public class Object {
		public string name { get; set; }

		internal virtual Object Clone () => (Object)MemberwiseClone ();

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = ((GameObject)original).CopyInto (null, copies);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour script in copies.Values.OfType<MonoBehaviour> ()) {
				script.PointAtCopies (copies);
			}
			return copy;
		}

		/// <summary>
		/// Takes only a GameObject; a component passed here fails the cast and throws, where Unity
		/// destroys just that component.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.doomed.Add ((GameObject)obj);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal bool started;

		public static void print (object message) {
			Console.WriteLine (message);
		}

		public void StartCoroutine (string methodName) {
			Engine.Run (this, methodName, (IEnumerator)Method (methodName).Invoke (this, null));
		}

		public void StopCoroutine (string methodName) {
			Engine.Stop (this, methodName);
		}

		MethodInfo Method (string methodName) {
			if (!methods.TryGetValue ((GetType (), methodName), out MethodInfo method)) {
				method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods [(GetType (), methodName)] = method;
			}
			return method;
		}

		internal void Call (string methodName, object value) {
			MethodInfo method = Method (methodName);
			object[] arguments = method?.GetParameters ().Length == 1 ? new[] { value } : null;
			method?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		// After a copy, a field that named an object inside the copied tree names its copy, as Unity's Instantiate does.
		internal void PointAtCopies (Dictionary<Object, Object> copies) {
			started = false;
			for (Type type = GetType (); type != typeof (MonoBehaviour); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (field.GetValue (this) is Object original && copies.TryGetValue (original, out Object copy)) {
						field.SetValue (this, copy);
					}
				}
			}
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool isPrefab;
		internal bool destroyed;
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool inScene => !destroyed && (transform.parent == null ? !isPrefab : transform.parent.gameObject.inScene);
		internal bool live => inScene && activeInHierarchy;

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name && o.live);

		/// <summary>
		/// Any tag string gives matches or an empty array, unlike Unity, which throws for a tag
		/// that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.objects.Where (o => o.tag == tag && o.live).ToArray ();

		// Calls the named method on each of this object's scripts, private ones too, as Unity's messages do.
		public void SendMessage (string methodName, object value = null) {
			// A script without the method is skipped silently, where Unity's default SendMessage
			// logs an error when no script receives the message.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ()) {
				script.Call (methodName, value);
			}
		}

		internal GameObject CopyInto (Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject (name) { tag = tag, active = active };
			copies [this] = copy;
			copies [transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Skip (1)) {
				Component clone = (Component)component.Clone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
				copies [component] = clone;
			}
			foreach (Transform child in transform.children) {
				child.gameObject.CopyInto (copy.transform, copies);
			}
			return copy;
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		// Keeps the world position and rotation, as Unity does.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 right => rotation * new Vector3 (1, 0, 0);
		public Vector3 up => rotation * Vector3.up;

		public void Translate (Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Rotate (Vector3 axis, float angle, Space relativeTo) {
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			if (relativeTo == Space.Self) {
				localRotation = localRotation * turn;
			} else {
				rotation = turn * rotation;
			}
		}

		public void LookAt (Vector3 worldPosition) {
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 0) {
				rotation = Quaternion.LookRotation (direction);
			}
		}
	}
}
