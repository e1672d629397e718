// A plain stand-in for the Unity engine: time, input, screen, device, application, saved settings and log.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime = 1 / 60f;
		public static float timeScale = 1;
		public static float time;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	// The host sets the input for the next frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static bool escapeHeld;
		public static Touch[] touches = new Touch[0];
		static bool heldBefore;
		static bool held;
		static bool escapeBefore;
		static bool escape;

		internal static void NextFrame() {
			heldBefore = held;
			held = mouseHeld;
			escapeBefore = escape;
			escape = escapeHeld;
		}

		internal static bool mouseWentUp {
			get { return heldBefore && !held; }
		}

		public static bool GetMouseButton(int button) {
			return held;
		}

		public static bool GetMouseButtonDown(int button) {
			return held && !heldBefore;
		}

		public static bool GetKeyDown(KeyCode key) {
			return escape && !escapeBefore;
		}

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}

	public static class Screen {
		public static int width = 960;
		public static int height = 640;
	}

	public enum DeviceType { Handheld, Desktop }

	public static class SystemInfo {
		public static DeviceType deviceType = DeviceType.Desktop;
	}

	public enum SystemLanguage { English, French }

	public static class Application {
		public static string loadedLevelName;
		public static int targetFrameRate;
		public static bool quitRequested;

		// The scene changes at the end of the frame.
		public static void LoadLevel(string name) {
			Engine.pending = name;
		}

		public static void Quit() {
			quitRequested = true;
		}

		public static void OpenURL(string url) {
			Debug.Log("OpenURL " + url);
		}

		public static SystemLanguage systemLanguage {
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "fr" ? SystemLanguage.French : SystemLanguage.English; }
		}
	}

	// Kept in memory for the run; a missing key reads 0.
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}
	}

	// Assets that the host registers by name: a prefab is a GameObject kept out of the scene.
	public static class Resources {
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) {
			Object asset;
			assets.TryGetValue(path, out asset);
			return asset;
		}

		public static void Register(string path, Object asset) {
			assets[path] = asset;
			if (asset is GameObject) {
				Engine.Unlist((GameObject)asset);
			}
		}
	}
}
