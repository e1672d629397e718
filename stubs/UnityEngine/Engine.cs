// A plain stand-in for the Unity engine's player loop, for a host: it holds the running scene, builds
// scenes by name with the builders that the host registers (scenes are editor assets, not written) and
// runs frames with the input that the host sets.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static string pending;
		static List<Routine> routines = new List<Routine>();
		static int frameCount;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float until;
			public int frame;
		}

		// One frame of 1/60 s.
		public static void Frame() {
			Input.NextFrame();
			foreach (Behaviour b in Behaviours()) {
				if (!b.awoken) {
					b.awoken = true;
					Send(b, "Awake");
					Send(b, "OnEnable");
				}
			}
			foreach (Behaviour b in Behaviours()) {
				if (!b.started && b.enabled) {
					b.started = true;
					Send(b, "Start");
				}
			}
			SendAll("FixedUpdate");
			Physics.Step();
			SendAll("Update");
			foreach (Routine r in routines.ToArray()) {
				if (r.owner == null || !r.owner.gameObject.activeInHierarchy) {
					routines.Remove(r);
				} else if (frameCount > r.frame && Time.time >= r.until - 0.0001f) {
					Step(r);
				}
			}
			if (Input.mouseWentUp) {
				MouseUp();
			}
			Time.time += Time.deltaTime;
			frameCount++;
			foreach (Object o in doomed.ToArray()) {
				Kill(o);
			}
			doomed.Clear();
			if (pending != null) {
				string name = pending;
				pending = null;
				Load(name);
			}
		}

		// Leaves the running scene and builds the named one.
		public static void Load(string name) {
			Leave();
			Application.loadedLevelName = name;
			System.Action build;
			if (scenes.TryGetValue(name, out build)) {
				build();
			} else {
				Debug.Log("Scene '" + name + "' couldn't be loaded");
			}
		}

		// Starts afresh, as a new run of the game: no scene, no save, no input, no open dialog.
		public static void Reset() {
			Leave();
			Application.loadedLevelName = null;
			scenes.Clear();
			Resources.assets.Clear();
			PlayerPrefs.DeleteAll();
			routines.Clear();
			Physics.touching.Clear();
			Time.time = 0;
			Input.mousePosition = new Vector3(0, 0, 0);
			Input.mouseHeld = Input.escapeHeld = false;
			Input.touches = new Touch[0];
			Input.NextFrame();
			Input.NextFrame();
			SystemInfo.deviceType = DeviceType.Desktop;
			Application.quitRequested = false;
			Prime31.AdMob.interstitialReady = false;
			EtceteraAndroid.openButtons = null;
		}

		static void Leave() {
			foreach (GameObject go in objects.ToArray()) {
				if ((object)go.transform.parent == null) {
					Kill(go);
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) {
			Routine r = new Routine();
			r.owner = owner;
			r.steps = steps;
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r) {
			if (!Guard(r.steps.MoveNext)) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.until = Time.time + (wait == null ? 0 : wait.seconds);
			r.frame = frameCount;
		}

		// The behaviours of the active objects, as the frame starts a pass.
		static List<Behaviour> Behaviours() {
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray()) {
				if (go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (c is Behaviour) {
							list.Add((Behaviour)c);
						}
					}
				}
			}
			return list;
		}

		static void SendAll(string message) {
			foreach (Behaviour b in Behaviours()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) {
					Send(b, message);
				}
			}
		}

		internal static void SendTo(GameObject go, string message, params object[] args) {
			foreach (Component c in go.components.ToArray()) {
				if (c is Behaviour) {
					Send((Behaviour)c, message, args);
				}
			}
		}

		// Messages are found by name, private ones included, as Unity does.
		static void Send(Behaviour b, string message, params object[] args) {
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && method.GetParameters().Length == args.Length) {
				Guard(() => { method.Invoke(b, args); return true; });
			}
		}

		// A script's exception is logged and the frame goes on, as in Unity.
		static bool Guard(System.Func<bool> call) {
			try {
				return call();
			} catch (System.Exception e) {
				Debug.Log(e.InnerException ?? e);
				return false;
			}
		}

		// OnMouseUp goes to the topmost GUI element under the mouse, else to the collider under it.
		static void MouseUp() {
			GameObject target = null;
			foreach (GameObject go in objects) {
				GUIElement gui = go.GetComponent<GUIElement>();
				if (gui != null && gui.enabled && go.activeInHierarchy && gui.HitTest(Input.mousePosition)
					&& (target == null || go.transform.position.z > target.transform.position.z)) {
					target = go;
				}
			}
			RaycastHit hit;
			if (target == null && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) {
				target = hit.transform.gameObject;
			}
			if (target != null) {
				SendTo(target, "OnMouseUp");
			}
		}

		static void Kill(Object o) {
			if (o.destroyed) {
				return;
			}
			GameObject go = o as GameObject;
			if ((object)go != null) {
				foreach (Transform child in go.transform.children.ToArray()) {
					Kill(child.gameObject);
				}
				foreach (Component c in go.components.ToArray()) {
					Kill(c);
				}
				go.transform.parent = null;
				go.transform.destroyed = true;
				objects.Remove(go);
			} else {
				Behaviour b = o as Behaviour;
				if ((object)b != null && b.awoken && b.enabled) {
					Send(b, "OnDisable");
				}
				((Component)o).gameObject.components.Remove((Component)o);
			}
			o.destroyed = true;
		}

		internal static void Unlist(GameObject go) {
			objects.Remove(go);
			foreach (Transform child in go.transform.children) {
				Unlist(child.gameObject);
			}
		}
	}
}
