// Stand-in of the Unity engine (UnityEngine): objects, components, scripts and transforms.
// It renders nothing; it only keeps Unity's behaviour for the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine {
	public class Object {
		internal string nm;
		internal bool dead;
		internal virtual Object owner { get { return this; } }
		public string name { get { return owner.nm; } set { owner.nm = value; } }

		static bool alive(Object o) { return o is not null && !o.dead; }
		public static bool operator ==(Object a, Object b) {
			if (!alive(a) || !alive(b)) return alive(a) == alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return alive(o); }

		// Done at the end of the frame, as Unity does.
		public static void Destroy(Object obj) { if (alive(obj)) Engine.doomed.Add(obj); }

		public static void DontDestroyOnLoad(Object target) {
			Transform t = ((GameObject)target.owner).tf;
			while (t.par is not null) t = t.par;
			t.go.kept = true;
		}

		// A deep copy of the object tree under parent, with the same local position and scale. Fields
		// (public ones of the game's scripts, as Unity serializes them) are copied; those that point
		// inside the copied tree point into the copy.
		public static T Instantiate<T>(T original, Transform parent) where T : Object {
			GameObject src = (GameObject)original.owner;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = clone(src, map);
			copy.nm = src.nm + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component && !(kv.Key is Transform)) copyFields(kv.Key, kv.Value, map);
			copy.tf.attach(parent, false);
			if (!Engine.building) Engine.awakeTree(copy);
			return (T)map[original];
		}

		static GameObject clone(GameObject src, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(src.nm);
			g.tag = src.tag;
			g.act = src.act;
			g.tf.localPosition = src.tf.localPosition;
			g.tf.localScale = src.tf.localScale;
			map[src] = g;
			map[src.tf] = g.tf;
			foreach (Component c in src.comps) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.add(n);
				map[c] = n;
			}
			foreach (Transform k in src.tf.kids) clone(k.go, map).tf.attach(g.tf, false);
			return g;
		}

		static void copyFields(Object from, Object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType) {
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((engine || f.IsPublic) && copyable(f.FieldType)) f.SetValue(to, dup(f.GetValue(from), map));
			}
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
		}

		static bool copyable(Type t) {
			if (t.IsArray) return t.GetArrayRank() == 1 && copyable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return copyable(t.GetGenericArguments()[0]);
			return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t);
		}

		static object dup(object v, Dictionary<Object, Object> map) {
			Object o = v as Object;
			if (o is not null) return map.TryGetValue(o, out Object n) ? n : o;
			Array a = v as Array;
			if (a != null) {
				Array b = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(dup(a.GetValue(i), map), i);
				return b;
			}
			IList l = v as IList;
			if (l != null) {
				IList m = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in l) m.Add(dup(x, map));
				return m;
			}
			return v;
		}
	}

	public sealed class GameObject : Object {
		internal Transform tf;
		internal List<Component> comps = new List<Component>();
		internal bool act = true, kept;
		string tg = "Untagged";

		public GameObject(string name) {
			nm = name;
			tf = new Transform();
			add(tf);
			Engine.roots.Add(this);
		}

		public Transform transform { get { return tf; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return tg; } set { tg = value; } }
		public bool activeSelf { get { return act; } }
		internal bool activeInHierarchy { get { return act && (tf.par is null || tf.par.go.activeInHierarchy); } }

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			act = value;
			Engine.activeChanged(this, was);
		}

		// Awake at once on an active object, unless a scene is being built (then after its builder).
		public T AddComponent<T>() where T : Component {
			T c = (T)Activator.CreateInstance(typeof(T), true);
			add(c);
			if (!Engine.building && activeInHierarchy) Engine.awake(c);
			return c;
		}

		internal void add(Component c) {
			c.go = this;
			comps.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb is not null) Engine.scripts.Add(mb);
		}

		public T GetComponent<T>() {
			foreach (Component c in comps) if (c is T) return (T)(object)c;
			return default(T);
		}

		public T[] GetComponents<T>() {
			List<T> l = new List<T>();
			foreach (Component c in comps) if (c is T) l.Add((T)(object)c);
			return l.ToArray();
		}

		// The first active object of that name, in the loaded scene or among the kept ones.
		public static GameObject Find(string name) {
			foreach (GameObject g in Engine.active()) if (g.nm == name) return g;
			return null;
		}
	}

	public class Component : Object {
		internal GameObject go;
		internal override Object owner { get { return go; } }
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.tf; } }
		public string tag { get { return go.tag; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// Calls the method of that name (whatever its access) after time seconds of game time.
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(new Engine.Call { mb = this, name = methodName, due = Engine.now + time });
		}

		// Whether a call of that name is still waiting.
		public bool IsInvoking(string methodName) {
			return Engine.invokes.Exists(c => c.mb == this && c.name == methodName);
		}

		// Runs to its first yield at once; then after Update each frame (null) or when due (WaitForSeconds).
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (!go.activeInHierarchy) {
				Engine.output.WriteLine("error: Coroutine couldn't be started because the game object '" + go.nm + "' is inactive");
				return null;
			}
			Coroutine co = new Coroutine { owner = this, it = routine };
			Engine.routines.Add(co);
			Engine.step(co);
			return co;
		}

		public void StopCoroutine(IEnumerator routine) {
			foreach (Coroutine co in Engine.routines) if (co.owner == this && co.it == routine) co.done = true;
		}
	}

	public class Transform : Component {
		internal Transform par;
		internal List<Transform> kids = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Vector3 lossyScale { get { return par is null ? localScale : mul(par.lossyScale, localScale); } }

		// World position: the parent's position plus the parent's lossy scale times localPosition.
		public Vector3 position {
			get { return par is null ? localPosition : par.position + mul(par.lossyScale, localPosition); }
			set { localPosition = par is null ? value : div(value - par.position, par.lossyScale); }
		}

		// Setting it keeps the world position and scale, as Unity does.
		public Transform parent { get { return par; } set { attach(value, true); } }

		internal void attach(Transform p, bool keepWorld) {
			for (Transform t = p; t is not null; t = t.par) if (t == this) return;
			Vector3 wp = position, ws = lossyScale;
			bool was = go.activeInHierarchy;
			if (par is null) Engine.roots.Remove(go); else par.kids.Remove(this);
			par = p;
			if (p is null) Engine.roots.Add(go); else p.kids.Add(this);
			if (keepWorld) {
				position = wp;
				localScale = p is null ? ws : div(ws, p.lossyScale);
			}
			Engine.activeChanged(go, was);
		}

		// A direct child of that name (inactive ones too), or null.
		public Transform Find(string name) {
			foreach (Transform k in kids) if (k.go.nm == name) return k;
			return null;
		}
		public Transform FindChild(string name) { return Find(name); }
		public Transform GetChild(int index) { return kids[index]; }
		public int childCount { get { return kids.Count; } }
		public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }
		public void Translate(Vector3 translation) { position = position + translation; }

		static Vector3 mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		static float d(float a, float b) { return b == 0 ? 0 : a / b; }
		static Vector3 div(Vector3 a, Vector3 b) { return new Vector3(d(a.x, b.x), d(a.y, b.y), d(a.z, b.z)); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
