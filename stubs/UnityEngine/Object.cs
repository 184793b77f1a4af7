// Stand-in for Unity's engine (UnityEngine): objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		string objectName = string.Empty;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal static bool Dead (Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		// A destroyed object compares equal to null, as Unity's objects do.
		public static bool operator == (Object a, Object b) {
			if (Dead(a) || Dead(b))
				return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !Dead(o); }
		public override bool Equals (object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Host.Instantiate(original, position, rotation);
		}
		public static void Destroy (Object obj) { Host.Destroy(obj); }
		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}
		public static Object FindObjectOfType (Type type) {
			return Host.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components)
				.FirstOrDefault(c => type.IsInstanceOfType(c));
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;
		/// <summary>
		/// Any string is accepted as a tag in this stub, while Unity's tag setter throws for a tag
		/// not defined in the project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			Host.Register(this);
			Host.Attach(this, new Transform());
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Host.ActivityChanged(this, !was);
		}

		public Component AddComponent (Type type) { return Host.AddComponent(this, type); }
		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent (Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public Component GetComponent (string type) { return components.FirstOrDefault(c => Host.IsNamed(c.GetType(), type)); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public void SendMessage (string methodName, object value) { Host.Send(this, methodName, value); }

		/// <summary>
		/// Only an exact name is matched in this stub, while Unity's GameObject.Find reads a name
		/// containing a slash as a path through the hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return Host.Live().FirstOrDefault(g => g.activeInHierarchy && g.name == name); }
		public static GameObject FindWithTag (string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Host.Live().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool awoken;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		/// <summary>
		/// Like the game object's tag, any string is stored here, where Unity throws for an
		/// undefined tag.
		/// </summary>
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T> () where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent (Type type) { return owner.GetComponent(type); }
		public Component GetComponent (string type) { return owner.GetComponent(type); }
		public Component[] GetComponentsInChildren (Type type) {
			return Host.Hierarchy(owner).Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}
		public void SendMessage (string methodName, object value) { owner.SendMessage(methodName, value); }
	}

	public class Behaviour : Component {
		internal bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (awoken && owner.activeInHierarchy)
					Host.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) { Host.AddInvoke(this, methodName, time, 0f); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Host.AddInvoke(this, methodName, time, repeatRate);
		}
		public void CancelInvoke () { Host.CancelInvoke(this, null); }
		public void CancelInvoke (string methodName) { Host.CancelInvoke(this, methodName); }
		public Coroutine StartCoroutine (IEnumerator routine) { return Host.StartCoroutine(this, routine); }
	}

	public class Transform : Component, IEnumerable {
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			// Only world position and rotation survive a change of parent here, while Unity's
			// parent setter also keeps the world scale by adjusting localScale.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		Vector3 TransformPoint (Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }

		public Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 s = lossyScale;
			return Vector3.Scale(new Vector3(1f / s.x, 1f / s.y, 1f / s.z), InverseTransformDirection(point - position));
		}

		public Vector3 InverseTransformDirection (Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

		public void LookAt (Transform target) { LookAt(target.position); }
		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

		public IEnumerator GetEnumerator () { return children.ToList().GetEnumerator(); }
	}
}
