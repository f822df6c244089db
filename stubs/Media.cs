// Stand-in of the Unity engine (UnityEngine): sprites, renderers, animator, sound and camera.
// Nothing is drawn or heard: a sprite and a clip are a name and a size or length, kept for Engine.Show.
namespace UnityEngine {
	// A blank placeholder: a name and a size in world units.
	public class Sprite : Object {
		internal Vector2 size;
		public Sprite(string name, float width = 1, float height = 1) { nm = name; size = new Vector2(width, height); }
	}

	public class Renderer : Component {
		internal virtual Vector3 extent { get { return Vector3.zero; } }
		public Bounds bounds {
			get {
				Vector3 s = transform.lossyScale, e = extent;
				return new Bounds(transform.position, new Vector3(System.Math.Abs(e.x * s.x), System.Math.Abs(e.y * s.y), 0));
			}
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
		internal override Vector3 extent { get { return sprite is null ? Vector3.zero : (Vector3)sprite.size; } }
	}

	// Play keeps the state's name (shown by Engine.Show).
	public class Animator : Behaviour {
		internal string state;
		public void Play(string stateName) { state = stateName; }
	}

	// A blank placeholder: a name and a length in seconds.
	public class AudioClip : Object {
		internal float length;
		public AudioClip(string name, float length = 1) { nm = name; this.length = length; }
	}

	// Play sounds the clip for its length, or until Pause when loop is set (music); a one-shot
	// sounds for its clip's length. Setting another clip stops the source.
	public class AudioSource : Behaviour {
		AudioClip cl;
		bool on;
		double end;
		internal AudioClip shot;
		internal double shotEnd;
		public float volume = 1;
		public bool loop;

		public AudioClip clip { get { return cl; } set { if (value != cl) on = false; cl = value; } }
		internal bool musicOn { get { return on && cl is not null && (loop || Engine.now + 1e-5 < end); } }
		internal bool shotOn { get { return Engine.now + 1e-5 < shotEnd; } }
		public bool isPlaying { get { return musicOn || shotOn; } }

		public void Play() {
			on = cl is not null;
			if (on) end = Engine.now + cl.length;
		}
		public void Pause() { on = false; shotEnd = 0; }
		public void PlayOneShot(AudioClip clip) {
			shot = clip;
			shotEnd = Engine.now + clip.length;
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;

		// The camera of the first active object tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject g in Engine.active()) if (g.tag == "MainCamera" && g.GetComponent<Camera>() is not null) return g.GetComponent<Camera>();
				return null;
			}
		}

		// Orthographic, on a 1280 x 720 screen: (0,0) is the bottom left corner, (1,1) the top right.
		public Vector3 ViewportToWorldPoint(Vector3 position) {
			Vector3 p = transform.position;
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			return new Vector3(p.x + (position.x * 2 - 1) * w, p.y + (position.y * 2 - 1) * h, p.z + position.z);
		}
	}
}
