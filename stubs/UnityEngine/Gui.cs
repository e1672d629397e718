// A plain stand-in for the Unity engine's GUI, rendering and sound: nothing is drawn or played, the
// components keep what they would show.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
		public int width;
		public int height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Material {
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color color) {
			colors[name] = color;
		}

		public Color GetColor(string name) {
			Color color;
			colors.TryGetValue(name, out color);
			return color;
		}
	}

	// Sits in screen fractions: its rect is centred on the position's x and y, the scale's x and y wide and high.
	public class GUIElement : Behaviour {
		public bool HitTest(Vector3 screenPosition) {
			Vector3 p = transform.position, size = transform.localScale;
			return System.Math.Abs(screenPosition.x / Screen.width - p.x) <= size.x / 2
				&& System.Math.Abs(screenPosition.y / Screen.height - p.y) <= size.y / 2;
		}
	}

	public class GUITexture : GUIElement {
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
	}

	public class GUIText : GUIElement {
		public string text = "";
		Material own;

		public Material material {
			get {
				if (own == null) {
					own = new Material();
				}
				return own;
			}
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class ParticleSystem : Component {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}
	}
}
