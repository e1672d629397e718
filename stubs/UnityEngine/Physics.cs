// A plain stand-in for the Unity engine's physics, kept plain: boxes of each object's position and
// scale, bodies moved by their velocity, triggers, and rays from an orthographic camera along +z.
using System.Collections.Generic;

namespace UnityEngine {
	public class Rigidbody : Component {
		public float mass = 1;
		/// <summary>
		/// Unlike Unity, no gravity acts on a body here.
		/// </summary>
		public Vector3 velocity;

		public void AddForce(Vector3 force) {
			velocity += force * (Time.deltaTime / mass);
		}

		public void SetDensity(float density) {
			Vector3 size = transform.localScale;
			mass = density * size.x * size.y * size.z;
		}
	}

	public class Collider : Component {
		public bool isTrigger;

		internal bool Overlaps(Collider other) {
			Vector3 d = transform.position - other.transform.position;
			Vector3 reach = (transform.localScale + other.transform.localScale) * 0.5f;
			return System.Math.Abs(d.x) < reach.x && System.Math.Abs(d.y) < reach.y && System.Math.Abs(d.z) < reach.z;
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Moves the bodies, then calls OnTriggerEnter on both objects the first frame a box overlaps a trigger.
		internal static void Step() {
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in Engine.objects) {
				if (go.activeInHierarchy) {
					Rigidbody body = go.GetComponent<Rigidbody>();
					if (body != null) {
						go.transform.position += body.velocity * Time.deltaTime;
					}
					Collider collider = go.GetComponent<Collider>();
					if (collider != null) {
						colliders.Add(collider);
					}
				}
			}
			touching.RemoveWhere(pair => !colliders.Contains(pair.Item1) || !colliders.Contains(pair.Item2) || !pair.Item1.Overlaps(pair.Item2));
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					// Unity sends trigger messages only when one of the pair has a Rigidbody or
					// CharacterController, and also sends OnTriggerStay and OnTriggerExit; this
					// stub needs neither and sends only OnTriggerEnter.
					if ((a.isTrigger || b.isTrigger) && a.Overlaps(b) && touching.Add((a, b))) {
						Engine.SendTo(a.gameObject, "OnTriggerEnter", b);
						Engine.SendTo(b.gameObject, "OnTriggerEnter", a);
					}
				}
			}
		}

		// The nearest collider whose box the ray along +z crosses.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject go in Engine.objects) {
				Vector3 p = go.transform.position, half = go.transform.localScale * 0.5f;
				if (go.GetComponent<Collider>() != null && go.activeInHierarchy && p.z + half.z >= ray.origin.z && p.z - half.z < nearest
					&& System.Math.Abs(ray.origin.x - p.x) <= half.x && System.Math.Abs(ray.origin.y - p.y) <= half.y) {
					nearest = p.z - half.z;
					hit.transform = go.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public class Camera : Behaviour {
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 1);
		public float orthographicSize = 5;

		public static Camera main {
			get {
				// Unity's Camera.main is the first enabled camera tagged MainCamera; this stub
				// takes the first active object with any Camera.
				GameObject go = Engine.objects.Find(o => o.GetComponent<Camera>() != null && o.activeInHierarchy);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 position) {
			Ray ray = new Ray();
			ray.origin = transform.position + new Vector3((position.x / Screen.width * 2 - 1) * HalfWidth(),
				(position.y / Screen.height * 2 - 1) * orthographicSize, 0);
			return ray;
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 d = position - transform.position;
			return new Vector3((d.x / HalfWidth() + 1) / 2 * Screen.width, (d.y / orthographicSize + 1) / 2 * Screen.height, d.z);
		}

		float HalfWidth() {
			return orthographicSize * Screen.width / Screen.height;
		}
	}
}
