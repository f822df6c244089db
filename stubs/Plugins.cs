// Stand-in of the engine plug-ins the scripts use: iTween (only FadeTo) and the 2dxFX shader effects.
// Nothing is drawn: a fade moves the alpha of SpriteRenderers, an effect only holds its settings.
using System.Collections.Generic;
using UnityEngine;

public class iTween {
	internal class Fade { public List<SpriteRenderer> rs = new List<SpriteRenderer>(); public List<float> from = new List<float>(); public float to, time; public double start; }
	internal static Dictionary<GameObject, Fade> fades = new Dictionary<GameObject, Fade>();

	// Moves the alpha of the SpriteRenderer of target and of all its children to alpha over time seconds
	// of game time (0: at once). A newer fade of the same object replaces the older one.
	public static void FadeTo(GameObject target, float alpha, float time) {
		Fade f = new Fade { to = alpha, time = time, start = Engine.now };
		collect(target, f);
		fades.Remove(target);
		if (time > 0) fades[target] = f; else apply(f, 1);
	}

	static void collect(GameObject g, Fade f) {
		foreach (SpriteRenderer r in g.GetComponents<SpriteRenderer>()) { f.rs.Add(r); f.from.Add(r.color.a); }
		foreach (Transform k in g.transform) collect(k.gameObject, f);
	}

	static void apply(Fade f, float t) {
		for (int i = 0; i < f.rs.Count; i++) {
			Color c = f.rs[i].color;
			c.a = f.from[i] + (f.to - f.from[i]) * t;
			f.rs[i].color = c;
		}
	}

	// Each frame, after Update.
	internal static void step() {
		foreach (KeyValuePair<GameObject, Fade> kv in new List<KeyValuePair<GameObject, Fade>>(fades)) {
			if (!kv.Key) { fades.Remove(kv.Key); continue; }
			float t = (float)((Engine.now - kv.Value.start) / kv.Value.time);
			apply(kv.Value, t < 1 ? t : 1);
			if (t >= 1) fades.Remove(kv.Key);
		}
	}
}

public class _2dxFX_SandFX : MonoBehaviour {
	public float _Alpha = 1, Sand;
}

public class _2dxFX_Twist : MonoBehaviour {
	public float _Alpha = 1, Distortion;
}

public class _2dxFX_BlackHole : MonoBehaviour {
	public float _Hole, Distortion, Speed;
}
