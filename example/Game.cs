// The engine's part, for a console: it builds the scenes and prefabs that src/ loads (editor assets in
// Unity, not written here), with their real components from src/, runs frames and plays a player's typed
// commands. The textures are blank placeholders.
using System.Globalization;
using UnityEngine;

/// <summary>
/// Builds every prefab and scene builder once, then turns each typed line into engine frames and
/// input changes; all the state it touches lives in the engine's static classes.
/// </summary>
public class Game {
	public static void Main() {
		Game game = new Game("SplashScreen");
		string line;
		// Ends when a script calls Application.Quit or when standard input runs out, since
		// ReadLine gives null at the end of input.
		while (!Application.quitRequested && (line = System.Console.ReadLine()) != null) {
			game.Run(line);
		}
	}

	public Game(string firstScene) {
		Texture2D button = Blank("Button", 128, 128), star = Blank("Star", 64, 64);
		Resources.Register("ButtonLevelSelectLock", Blank("ButtonLevelSelectLock", 128, 128));
		// Prefab runs first, but Register only takes the object out of the scene list, so a
		// component added afterwards is still on the prefab and each Instantiate copies it.
		Prefab(Button("BackButton", 0.08f, button)).AddComponent<BackButtonMgr>();
		Prefab(Button("RetryButton", 0.2f, button)).AddComponent<RetryButtonMgr>();
		Prefab(Button("NextButton", 0.32f, Blank("NextLock", 128, 128))).AddComponent<NextButtonMgr>().NextUnlock = Blank("NextUnlock", 128, 128);
		Prefab(Button("NoAds", 0.9f, button)).AddComponent<NoAds>();
		GameObject timeDisplay = new GameObject("TimeDisplay");
		// Make parents Time under TimeDisplay, so registering the parent afterwards also takes the
		// child out of the scene list, and an Instantiate copies both.
		GameObject time = Make("Time", 0.5f, 0.95f, 0.2f, 0.08f, timeDisplay);
		time.AddComponent<GUIText>();
		time.AddComponent<TimeDisplay>();
		Prefab(timeDisplay);
		// FadeScreenOn starts opaque black with a goal of 0, while FadeScreenOff starts
		// transparent with a goal of 1; both cover the whole screen.
		FadeScreen fadeOn = Prefab(Fade("FadeScreenOn", 1)).AddComponent<FadeScreen>();
		fadeOn.m_FadeOn = true;
		fadeOn.m_AlphaGoal = 0;
		Prefab(Fade("FadeScreenOff", 0)).AddComponent<FadeScreen>().m_AlphaGoal = 1;
		foreach (string name in new string[] { "GoldStar", "SilverStar" }) {
			GameObject medal = Prefab(Gui(name, 0.5f, 0.5f, 0.5f, 0.5f, star, null));
			medal.AddComponent<AudioSource>();
			medal.AddComponent<StarAnimation>();
		}

		// Engine.Load destroys every root object of the previous scene before it runs a builder,
		// so a builder only creates its own objects.
		Engine.scenes["SplashScreen"] = () => {
			NewCamera();
			new GameObject("Splash").AddComponent<SplashScreen>();
			new GameObject("GameCenter").AddComponent<GameCenterELTANIX>();
		};
		Engine.scenes["WorldSelect"] = () => {
			NewCamera();
			for (int i = 1; i <= 4; i++) {
				// Worlds 1 to 4 sit at x 0.2, 0.4, 0.6 and 0.8, each with two stars 0.03 to either
				// side at y 0.35.
				GameObject world = Gui("World" + i, 0.2f * i, 0.5f, 0.15f, 0.2f, button, null);
				world.AddComponent<AudioSource>();
				world.AddComponent<WorldSelectScript>().m_iWorld = i;
				Gui("World" + i + "Star1", 0.2f * i - 0.03f, 0.35f, 0.05f, 0.05f, star, world);
				Gui("World" + i + "Star2", 0.2f * i + 0.03f, 0.35f, 0.05f, 0.05f, star, world);
				Label("World" + i + "Label", "" + i, world);
			}
			MultiLangual title = Label("Title", "", null).AddComponent<MultiLangual>();
			title.French = "Choisis un monde";
			title.English = "Choose a world";
			new GameObject("AdManager").AddComponent<AdManager>();
			GameObject delete = Gui("DeleteSave", 0.9f, 0.1f, 0.1f, 0.1f, Blank("Delete", 256, 128), null);
			delete.AddComponent<DeleteSave>();
			delete.AddComponent<GuiTextureKeepRatio>().m_bKeepWidth = true;
			Object.Instantiate(Resources.Load("NoAds"));
			Button("RestorePurchase", 0.7f, button).AddComponent<RestorePurchase>();
			Gui("Hint", 0.5f, 0.2f, 0.3f, 0.05f, button, null).AddComponent<BlinkGuiTexture>();
		};
		Engine.scenes["LevelSelect"] = () => {
			NewCamera();
			for (int i = 1; i <= MainSingleton.mTotalLevel; i++) {
				// Three tiles per row, with integer division picking the row: level 5 gives column
				// 1 and row 1, so x 0.5 and y 0.5.
				float x = 0.2f + 0.3f * ((i - 1) % 3), y = 0.75f - 0.25f * ((i - 1) / 3);
				GameObject level = Gui("Level" + i, x, y, 0.15f, 0.15f, button, null);
				level.AddComponent<AudioSource>();
				level.AddComponent<LevelSelectScript>().m_iLevel = i;
				Label("Level" + i + "Label", "" + i, level);
				Gui("Level" + i + "Star1", x - 0.03f, y - 0.06f, 0.04f, 0.04f, star, level);
				Gui("Level" + i + "Star2", x + 0.03f, y - 0.06f, 0.04f, 0.04f, star, level);
			}
			Object.Instantiate(Resources.Load("BackButton"));
		};
		for (int w = 1; w <= 4; w++) {
			for (int l = 1; l <= MainSingleton.mTotalLevel; l++) {
				// name is declared inside the loop body, so each lambda captures its own copy,
				// such as Level2_3; the for variables w and l are shared by all iterations and
				// would hold their final values by the time a scene loads.
				string name = "Level" + w + "_" + l;
				Engine.scenes[name] = () => Level(name);
			}
		}
		// The first scene is built at once, but its behaviours get Awake and Start only on the
		// first Engine.Frame, which the first wait, click or key command runs.
		Engine.Load(firstScene);
	}

	// One level for all: bad elements that a click or the trigger zone removes, good ones to keep.
	static void Level(string name) {
		NewCamera().AddComponent<BgAnim>();
		new GameObject("GameMgr").AddComponent<GameMgr>();
		// The type is 0 for bad elements and 1 for good ones; each is a 1 by 1 box at z 0.
		GameObject bad = Element("BadClick", 0, -4, 2);
		bad.AddComponent<ClicBehaviour>();
		bad.AddComponent<AudioSource>();
		GameObject smoke = Element("BadSmoke", 0, -1, 2);
		smoke.AddComponent<ClicBehaviour>();
		smoke.AddComponent<ParticleSystem>();
		smoke.AddComponent<Renderer>();
		Make("Smoke", -1, 2, 0.5f, 0.5f, smoke).AddComponent<Renderer>();
		GameObject pushed = Element("BadPushed", 0, 2, 2);
		pushed.AddComponent<Rigidbody>();
		pushed.AddComponent<AddInitialForce>().initialForce = new Vector3(120, 0, 0);
		GameObject drawn = Element("BadDrawn", 0, 4.2f, -2);
		drawn.AddComponent<Rigidbody>();
		drawn.AddComponent<AddConstantForce>();
		Make("Arrow", 4.2f, -2, 0.2f, 0.2f, drawn).transform.rotation = Quaternion.AngleAxis(90, new Vector3(0, 0, 1));
		GameObject rest = Element("GoodRest", 1, -4, -2);
		rest.AddComponent<Rigidbody>();
		rest.AddComponent<KeepOriginalOrientation>();
		GameObject fragile = Element("GoodClick", 1, -1, -2);
		fragile.AddComponent<Rigidbody>();
		fragile.AddComponent<ClicBehaviour>();
		// The zone spans x 5 to 7 and y -5 to 5; BadDrawn at x 4.2 reaches only to 4.7, so it
		// starts outside.
		Make("Zone", 6, 0, 2, 10, null).AddComponent<Collider>().isTrigger = true;
		Make("FPS", 0.95f, 0.05f, 0.1f, 0.05f, null).AddComponent<GUIText>().gameObject.AddComponent<FPSDisplay>();
		if (name == "Level1_1") {
			Gui("Tuto", 0.5f, 0.5f, 0.4f, 0.4f, Blank("Tutorial", 256, 256), null).AddComponent<Tuto>();
		} else if (name == "Level1_2") {
			Gui("Tuto", 0.5f, 0.5f, 0.4f, 0.4f, Blank("Tutorial", 256, 256), null).AddComponent<TutoOld>();
		}
	}

	// One command of a player; an unknown command or name says so.
	public void Run(string line) {
		// A count of 2 keeps everything after the first space as one argument, so a dialog button
		// label may contain spaces.
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : "";
		float seconds;
		// The frame count is seconds times 60, rounded: wait 0.5 runs 30 frames, and a value
		// rounding to 0 or below runs none. A number that doesn't parse falls through to the
		// unknown-command message.
		if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			for (int i = (int)System.Math.Round(seconds / Time.deltaTime); i > 0; i--) {
				Engine.Frame();
			}
		} else if (words[0] == "click") {
			Click(argument);
		} else if (line.Trim() == "key Escape") {
			Input.escapeHeld = true;
			Run("wait 0.1");
			Input.escapeHeld = false;
			Engine.Frame();
		} else if (words[0] == "answer") {
			if (!EtceteraAndroidManager.pressButton(argument)) {
				System.Console.WriteLine("No open dialog has a button " + argument);
			}
		} else if (words[0] == "show") {
			Show();
		} else {
			System.Console.WriteLine("Unknown command: " + line + " (wait SECONDS, click NAME, key Escape, answer LABEL, show)");
		}
	}

	// The mouse, or on a phone a touch, goes down on the object's centre for a frame, then up for a frame.
	void Click(string name) {
		// An exact name wins; the (Clone) fallback reaches copies made by Instantiate, so click
		// NoAds works.
		GameObject target = GameObject.Find(name) ?? GameObject.Find(name + "(Clone)");
		if (target == null) {
			System.Console.WriteLine("No object " + name);
			return;
		}
		Vector3 p = target.transform.position;
		// GUI elements sit in screen fractions, so BackButton at 0.08, 0.92 is pressed at pixel
		// 76.8, 588.8 of the 960 by 640 screen; other objects go through the camera, so (0, -4)
		// maps to 480, 64.
		Input.mousePosition = target.GetComponent<GUIElement>() != null ? new Vector3(p.x * Screen.width, p.y * Screen.height, 0) : Camera.main.WorldToScreenPoint(p);
		if (SystemInfo.deviceType == DeviceType.Handheld) {
			Touch touch = new Touch();
			touch.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			Input.touches = new Touch[] { touch };
		}
		Input.mouseHeld = true;
		// The first frame sees the button go down; on the second, Engine.Frame finds it went up
		// and sends OnMouseUp to whatever lies under the unchanged mouse position.
		Engine.Frame();
		Input.mouseHeld = false;
		Input.touches = new Touch[0];
		Engine.Frame();
	}

	void Show() {
		System.Console.WriteLine("scene " + Application.loadedLevelName);
		// Prefabs are out of Engine.objects and inactive objects are skipped, so only what the
		// running scene shows gets listed.
		foreach (GameObject go in Engine.objects) {
			if (!go.activeInHierarchy) {
				continue;
			}
			string line = "  " + go.name;
			GUITexture texture = go.GetComponent<GUITexture>();
			if (texture != null) {
				line += " texture " + (texture.texture == null ? "none" : texture.texture.name) + " alpha " + texture.color.a.ToString("F2", CultureInfo.InvariantCulture);
			}
			if (go.GetComponent<GUIText>() != null) {
				line += " text " + go.GetComponent<GUIText>().text;
			}
			if (go.GetComponent<TextMesh>() != null) {
				line += " text " + go.GetComponent<TextMesh>().text;
			}
			if (go.GetComponent<Renderer>() != null && !go.GetComponent<Renderer>().enabled) {
				line += " hidden";
			}
			System.Console.WriteLine(line);
		}
		Color c = Camera.main.backgroundColor;
		System.Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  background {0:F2} {1:F2} {2:F2}", c.r, c.g, c.b));
	}

	static Texture2D Blank(string name, int width, int height) {
		Texture2D texture = new Texture2D(width, height);
		texture.name = name;
		return texture;
	}

	static GameObject Prefab(GameObject go) {
		// Register takes the object and its children out of Engine.objects, so frames, Find and
		// Show ignore it until Object.Instantiate copies it in.
		Resources.Register(go.name, go);
		return go;
	}

	static GameObject Make(string name, float x, float y, float width, float height, GameObject parent) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			// The parent is set before the position, and positions are world coordinates, so a
			// child lands where given, not offset from its parent.
			go.transform.parent = parent.transform;
		}
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(width, height, 1);
		return go;
	}

	static GameObject Gui(string name, float x, float y, float width, float height, Texture texture, GameObject parent) {
		GameObject go = Make(name, x, y, width, height, parent);
		go.AddComponent<GUITexture>().texture = texture;
		return go;
	}

	// A button at the top of the screen, above the fades.
	static GameObject Button(string name, float x, Texture texture) {
		GameObject go = Gui(name, x, 0.92f, 0.1f, 0.1f, texture, null);
		// A z of 1 is above the fades' 0.5 and other GUI's 0, and a release goes to the GUI
		// element with the highest z under the mouse.
		go.transform.position = new Vector3(x, 0.92f, 1);
		return go;
	}

	static GameObject Fade(string name, float alpha) {
		GameObject go = Gui(name, 0.5f, 0.5f, 1, 1, Blank("Fade", 4, 4), null);
		go.transform.position = new Vector3(0.5f, 0.5f, 0.5f);
		go.GetComponent<GUITexture>().color = new Color(0, 0, 0, alpha);
		return go;
	}

	static GameObject Label(string name, string text, GameObject parent) {
		// Every label goes to screen point 0.5, 0.8 whatever its parent; the parent only carries
		// it along on moves and activation.
		GameObject go = Make(name, 0.5f, 0.8f, 0.1f, 0.05f, parent);
		go.AddComponent<TextMesh>().text = text;
		return go;
	}

	static GameObject Element(string name, int type, float x, float y) {
		GameObject go = Make(name, x, y, 1, 1, null);
		go.AddComponent<GameElement>().m_iType = type;
		go.AddComponent<Collider>();
		return go;
	}

	static GameObject NewCamera() {
		GameObject go = new GameObject("Main Camera");
		go.transform.position = new Vector3(0, 0, -10);
		go.AddComponent<Camera>();
		return go;
	}
}
