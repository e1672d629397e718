// A plain stand-in for the Unity engine: objects, game objects, components and behaviours.
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 660, 661
namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aliveA = (object)a != null && !a.destroyed;
			bool aliveB = (object)b != null && !b.destroyed;
			return (!aliveA && !aliveB) || ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return o != null;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object o) {
			Engine.doomed.Add(o);
		}

		public static Object Instantiate(Object original) {
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			return copy;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		bool active = true;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Unlike Unity, this stub sends no OnEnable or OnDisable here.
		/// </summary>
		public void SetActive(bool value) {
			active = value;
		}

		/// <summary>
		/// Unity sends Awake during AddComponent on an active object; this stub waits for the next
		/// Engine.Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		// Copies this object, its children and its components' fields into the running scene.
		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name);
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components) {
				// MemberwiseClone is shallow, so a clone's references to prefab objects or lists
				// stay on the prefab's; Unity remaps references within the copied hierarchy to the
				// copies.
				Component clone = (Component)component.MemberwiseCloneOf();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal object MemberwiseCloneOf() {
			return MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awoken;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) {
			Debug.Log(message);
		}

		// Runs to the first yield at once; `yield return null` waits a frame, WaitForSeconds game time.
		public void StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(this, routine);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		Vector3 place;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// Rotation and scale don't pass to children here, unlike Unity.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		// World position; moving an object moves its children with it.
		public Vector3 position {
			get { return place; }
			set {
				Vector3 delta = value - place;
				place = value;
				foreach (Transform child in children) {
					child.position += delta;
				}
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if ((object)parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if ((object)value != null) {
					value.children.Add(this);
				}
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Vector3 up {
			get { return rotation * new Vector3(0, 1, 0); }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public void Rotate(Vector3 axis, float angle) {
			rotation = rotation * Quaternion.AngleAxis(angle, axis);
		}

		public void Translate(Vector3 translation) {
			position += rotation * translation;
		}
	}
}
