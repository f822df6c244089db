// Stand-in of the Unity engine (UnityEngine): the frame loop, Invoke, coroutines, scene loading, and the
// driver the host uses in place of Unity's player (start, frames, taps, keys, what is on screen).
// It renders nothing: what would be on the screen is printed by Show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Engine {
		public static bool quit;
		public static TextWriter output = Console.Out;

		internal class Call { public MonoBehaviour mb; public string name; public double due; }

		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Call> invokes = new List<Call>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keysNow = new HashSet<KeyCode>();
		internal static Dictionary<int, Action> builders;
		internal static System.Random rnd = new System.Random(1);
		internal static long frame;
		internal static double now;
		internal static bool building;
		internal static int scene;
		const double eps = 1e-5;

		// Fresh start of the app: nothing left from before, time 0, PlayerPrefs read from dataPath.
		public static void Boot(string dataPath, Dictionary<int, Action> builders) {
			foreach (GameObject g in roots.ToArray()) kill(g);
			roots.Clear(); scripts.Clear(); doomed.Clear(); invokes.Clear(); routines.Clear(); loads.Clear();
			keysNext.Clear(); keysNow.Clear();
			iTween.fades.Clear();
			Physics2D.contacts.Clear();
			Engine.builders = builders;
			rnd = new System.Random(1);
			frame = 0; now = 0; scene = 0; quit = false; building = false;
			Application.persistentDataPath = dataPath;
			PlayerPrefs.load();
		}

		// Builds scene index at once (the first scene).
		public static void LoadScene(int index) { swap(index); }

		// One frame in Unity's order.
		public static void Frame() {
			frame++;
			now = frame * (double)Time.deltaTime;
			keysNow = keysNext;
			keysNext = new HashSet<KeyCode>();
			starts();
			pass("FixedUpdate");
			Physics2D.step();
			pass("Update");
			iTween.step();
			foreach (Call c in invokes.FindAll(c => c.due <= now + eps).OrderBy(c => c.due)) {
				if (!invokes.Remove(c) || c.mb.dead) continue;
				MethodInfo m = method(c.mb.GetType(), c.name, 0);
				if (m == null) output.WriteLine("error: Trying to Invoke method: " + c.mb.GetType().Name + "." + c.name + " couldn't be called.");
				else call(c.mb, m, null);
			}
			invokes.RemoveAll(c => c.mb.dead);
			foreach (Coroutine co in routines.ToArray()) {
				if (co.done || co.frame >= frame) continue;
				if (co.owner.dead || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
				if (co.wait != null ? co.wait.done : co.due <= now + eps) step(co);
			}
			routines.RemoveAll(co => co.done);
			pass("LateUpdate");
			keysNow.Clear();
			flush();
			if (loads.Count > 0) {
				AsyncOperation op = loads[0];
				if (op.progress < 0.9f) op.progress += 0.45f;
				else {
					loads.RemoveAt(0);
					swap(op.index);
					op.progress = 1;
					op.isDone = true;
				}
			}
		}

		// Start for each enabled script on an active object that has not started.
		static void starts() {
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (!mb.dead && mb.awoken && !mb.started && mb.enabled && mb.go.activeInHierarchy) {
					mb.started = true;
					send(mb, "Start");
				}
		}

		// Frames until that much game time has passed (or the app quits).
		public static void Wait(float seconds) {
			long n = (long)Math.Ceiling(seconds / Time.deltaTime - eps);
			for (long i = 0; i < n && !quit; i++) Frame();
		}

		// "NAME" or "PARENT/NAME": OnMouseDown on the scripts of that active object if its Collider2D is
		// enabled, else the onClick of its Button. Null when tapped, else why nothing happened.
		public static string Tap(string path) {
			// A finger comes in a later frame than the one that showed the object: its scripts have started.
			starts();
			List<GameObject> found = named(path);
			if (found.Count == 0) return "no active object " + path;
			foreach (GameObject g in found) {
				Collider2D c = g.GetComponent<Collider2D>();
				if (c is not null && c.enabled) {
					foreach (MonoBehaviour mb in g.GetComponents<MonoBehaviour>()) send(mb, "OnMouseDown");
					return null;
				}
			}
			foreach (GameObject g in found) {
				UI.Button b = g.GetComponent<UI.Button>();
				if (b is not null) {
					try { b.onClick.Invoke(); } catch (Exception e) { error(e, "onClick of " + path); }
					return null;
				}
			}
			return path + " is not tappable";
		}

		// Seen by Input.GetKeyUp in the next frame.
		public static void Key(KeyCode key) { keysNext.Add(key); }

		// Every active object (under the named one, or all), one a line, indented by depth, with its
		// world position and what it shows.
		public static string Show(string name) {
			StringBuilder sb = new StringBuilder();
			if (string.IsNullOrEmpty(name)) {
				foreach (GameObject g in roots.ToArray()) if (g.act) show(g, 0, sb);
			} else {
				List<GameObject> found = named(name);
				if (found.Count == 0) return "no active object " + name;
				show(found[0], 0, sb);
			}
			return sb.ToString().TrimEnd('\n');
		}

		static void show(GameObject g, int depth, StringBuilder sb) {
			Vector3 p = g.tf.position;
			sb.Append(' ', depth * 2).Append(g.nm).Append(" (").Append(num(p.x, "0.00")).Append(", ").Append(num(p.y, "0.00")).Append(')');
			foreach (Component c in g.comps) {
				SpriteRenderer sr = c as SpriteRenderer;
				if (sr is not null && sr.sprite is not null) sb.Append(" sprite ").Append(sr.sprite.nm).Append(" a=").Append(num(sr.color.a, "0.##"));
				UI.Image im = c as UI.Image;
				if (im is not null && im.sprite is not null) sb.Append(" image ").Append(im.sprite.nm);
				UI.Text tx = c as UI.Text;
				if (tx is not null) sb.Append(" text \"").Append((tx.text ?? "").Replace("\n", "\\n")).Append('"');
				Animator an = c as Animator;
				if (an is not null && an.state != null) sb.Append(" anim ").Append(an.state);
				AudioSource au = c as AudioSource;
				if (au is not null) {
					if (au.musicOn) sb.Append(" clip ").Append(au.clip.nm);
					if (au.shotOn) sb.Append(" clip ").Append(au.shot.nm);
				}
			}
			sb.Append('\n');
			foreach (Transform k in g.tf.kids.ToArray()) if (k.go.act) show(k.go, depth + 1, sb);
		}

		static string num(float v, string f) {
			string s = v.ToString(f, CultureInfo.InvariantCulture);
			return s.StartsWith("-") && double.Parse(s, CultureInfo.InvariantCulture) == 0 ? s.Substring(1) : s;
		}

		static List<GameObject> named(string path) {
			int k = path.LastIndexOf('/');
			string parent = k < 0 ? null : path.Substring(0, k), name = path.Substring(k + 1);
			List<GameObject> l = new List<GameObject>();
			foreach (GameObject g in active())
				if (g.nm == name && (parent == null || (g.tf.par is not null && g.tf.par.go.nm == parent))) l.Add(g);
			return l;
		}

		// Active objects, depth first, scene and kept roots in the order they were made.
		internal static IEnumerable<GameObject> active() {
			Stack<GameObject> st = new Stack<GameObject>();
			for (int i = roots.Count - 1; i >= 0; i--) if (roots[i].act) st.Push(roots[i]);
			while (st.Count > 0) {
				GameObject g = st.Pop();
				yield return g;
				for (int i = g.tf.kids.Count - 1; i >= 0; i--) if (g.tf.kids[i].go.act) st.Push(g.tf.kids[i].go);
			}
		}

		static void swap(int index) {
			foreach (GameObject g in roots.ToArray()) if (!g.kept) kill(g);
			scripts.RemoveAll(s => s.dead);
			scene = index;
			building = true;
			try { builders[index](); } finally { building = false; }
			foreach (GameObject g in roots.ToArray()) awakeTree(g);
			flush();
		}

		// The destroys asked for this frame.
		static void flush() {
			while (doomed.Count > 0) {
				Object[] l = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in l) kill(o);
			}
			scripts.RemoveAll(s => s.dead);
		}

		static void kill(Object o) {
			if (o.dead) return;
			GameObject g = o as GameObject;
			if (g is null) {
				Component c = (Component)o;
				c.go.comps.Remove(c);
				c.dead = true;
				return;
			}
			if (g.tf.par is null) roots.Remove(g); else g.tf.par.kids.Remove(g.tf);
			mark(g);
		}

		static void mark(GameObject g) {
			g.dead = true;
			foreach (Component c in g.comps) c.dead = true;
			foreach (Transform k in g.tf.kids) mark(k.go);
		}

		internal static void activeChanged(GameObject g, bool was) {
			bool on = g.activeInHierarchy;
			if (!was && on && !building) awakeTree(g);
			if (was && !on) foreach (Coroutine co in routines) if (!co.owner.go.activeInHierarchy) co.done = true;
		}

		internal static void awakeTree(GameObject g) {
			if (g.dead || !g.activeInHierarchy) return;
			foreach (Component c in g.comps.ToArray()) awake(c);
			foreach (Transform k in g.tf.kids.ToArray()) awakeTree(k.go);
		}

		internal static void awake(Component c) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb is null || mb.awoken || mb.dead) return;
			mb.awoken = true;
			send(mb, "Awake");
		}

		static void pass(string msg) {
			foreach (MonoBehaviour mb in scripts.ToArray())
				if (!mb.dead && mb.started && mb.enabled && mb.go.activeInHierarchy) send(mb, msg);
		}

		internal static void step(Coroutine co) {
			co.frame = frame;
			co.wait = null;
			try {
				if (!co.it.MoveNext()) { co.done = true; return; }
			} catch (Exception e) {
				error(e, co.owner.GetType().Name + " coroutine");
				co.done = true;
				return;
			}
			object y = co.it.Current;
			co.due = y is WaitForSeconds ? now + ((WaitForSeconds)y).seconds : now;
			co.wait = y as Coroutine;
			if (!co.owner.go.activeInHierarchy) co.done = true;
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// A script's method of that name and parameter count, whatever its access (base classes too).
		static MethodInfo method(Type type, string name, int args) {
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
			methods[key] = found;
			return found;
		}

		internal static void send(MonoBehaviour mb, string msg, params object[] args) {
			MethodInfo m = method(mb.GetType(), msg, args.Length);
			if (m != null) call(mb, m, args);
		}

		// As in Unity, an exception in a script is printed and the frame goes on.
		static void call(MonoBehaviour mb, MethodInfo m, object[] args) {
			try {
				m.Invoke(mb, args);
			} catch (TargetInvocationException e) {
				error(e.InnerException, mb.GetType().Name + "." + m.Name);
			}
		}

		static void error(Exception e, string where) {
			string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
			output.WriteLine("error: " + e.GetType().Name + ": " + e.Message + " (" + where + ") " + at);
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator it;
		internal long frame;
		internal double due;
		internal Coroutine wait;
		internal bool done;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation {
		internal int index;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager {
		public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.scene }; }

		// Over the next frames the loaded scene is replaced (kept objects stay) and this one is built.
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) {
			AsyncOperation op = new AsyncOperation { index = sceneBuildIndex };
			Engine.loads.Add(op);
			return op;
		}
	}
}
