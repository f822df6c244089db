// Build index 5, the guide pages (opened with --scene 5): just what the guide scripts look up
// (back_clacssic, Back_Combo, combo_play, play's Start_Classic, chay_hieu_ung, myItween,
// Icon_Collider, buttonsControll's btnUnderstand), nothing for looks. Faded things carry a
// SpriteRenderer, page buttons a BoxCollider2D (off while hidden). The classic guide is open on
// its last page; the combo guide waits, faded out, for Slec_combo.
using UnityEngine;
using static build;

public static class scene5 {
	// A sprite at alpha 1 (on) or 0.
	static GameObject sr(string n, GameObject p, bool on, float x = 0, float y = 0) {
		GameObject g = global::build.sr(n, p, x, y);
		g.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, on ? 1 : 0);
		return g;
	}

	// A page button: shown and tappable, or faded out with its collider off.
	static GameObject key(string n, GameObject p, bool on, float x = 0, float y = 0) {
		GameObject g = sr(n, p, on, x, y);
		g.AddComponent<BoxCollider2D>().enabled = on;
		return g;
	}

	// A page of pictures 1, 2 (or hinh) and lines say_from..say_to; `on` names what shows.
	static void page(string n, GameObject guide, string[] pics, int from, int to, params string[] on) {
		GameObject p = ob(n, guide);
		foreach (string s in pics) sr(s, p, System.Array.IndexOf(on, s) >= 0, 0, 2);
		for (int i = from; i <= to; i++) sr("say_" + i, p, System.Array.IndexOf(on, "say_" + i) >= 0, 0, -2);
	}

	// A mode icon of Slec_Map with its sand dissolve, off until chosen.
	static GameObject mode(string n, GameObject map, float x) {
		GameObject g = key(n, map, true, x);
		g.AddComponent<_2dxFX_SandFX>().enabled = false;
		return g;
	}

	public static void build() {
		common();
		ob("GC");
		string[] pics = { "1", "2" };

		// The combo guide, made first: its page buttons share names with the classic ones, and a
		// tap goes to the first tappable one (the combo guide sits in front once opened).
		GameObject combo = ob("Guide_Combo");
		GameObject next = ob("NEXT", combo, 6, -3), back = ob("BACK", combo, -6, -3);
		for (int i = 1; i <= 16; i++) {
			GameObject n = key("Next_" + i, next, false);
			n.AddComponent<combo_play>();
			// combo_play's Start looks these up on every object that carries it.
			hide(ob("Slec_combo_Cat", n));
			hide(ob("Slec_combo_Cat_Xoay", n));
		}
		for (int i = 1; i <= 15; i++) key("Back_" + i, back, false).AddComponent<Back_Combo>();
		page("Pr_4", combo, pics, 1, 4);
		page("Pr_5", combo, pics, 1, 5);
		page("Pr_6", combo, pics, 1, 7);
		sr("khung_nen", combo, false);
		sr("NEN", combo, false);

		// The classic guide on its last page: Back_14, Start, say_15 and its picture show.
		GameObject classic = ob("Guide_Classic");
		GameObject map = ob("Slec_Map", classic, 0, 1);
		GameObject cl = mode("Slec_classic", map, -6);
		cl.AddComponent<_2dxFX_BlackHole>().enabled = false;
		cl.AddComponent<chay_hieu_ung>();
		key("Slec_classic_1", map, true, -3);
		GameObject c = mode("Slec_combo", map, 0);
		c.AddComponent<combo_play>();
		hide(ob("Slec_combo_Cat", c)).AddComponent<_2dxFX_Twist>().enabled = false;
		hide(ob("Slec_combo_Cat_Xoay", c)).AddComponent<_2dxFX_BlackHole>().enabled = false;
		key("Slec_Thief", map, true, 3);
		key("Slec_Queen", map, true, 6);
		GameObject arrow = ob("Arrow", classic);
		sr("arrow_1", arrow, true, -8);
		sr("arrow_2", arrow, true, 8);
		next = ob("NEXT", classic, 6, -3);
		back = ob("BACK", classic, -6, -3);
		for (int i = 1; i <= 14; i++) {
			key("Next_" + i, next, false);
			key("Back_" + i, back, i == 14).AddComponent<back_clacssic>();
		}
		page("Pr_1", classic, pics, 1, 9);
		page("Pr_2", classic, pics, 10, 13);
		page("Pr_3", classic, new[] { "hinh" }, 14, 15, "hinh", "say_15");
		key("Start", classic, true, 6, -3);

		sr("BG", null, true);
		hide(ob("NEN", ob("Button")));
		hide(ob("Canvas", ob("MAPS_Classic")));
		button<play>("Start_Classic", null, 6, -4);

		// myItween blinks its own sprite and fades in btnUnderstand beside it.
		GameObject u = ob("Understand", null, 0, -4);
		sr("tapHere", u, false, -2).AddComponent<myItween>();
		button<buttonsControll>("btnUnderstand", u, 2).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

		// Icon_Collider switches the mode icons and their colliders by name.
		Icon_Collider ic = ob("Click_all").AddComponent<Icon_Collider>();
		ic.icon = new GameObject[map.transform.childCount];
		for (int i = 0; i < ic.icon.Length; i++) ic.icon[i] = map.transform.GetChild(i).gameObject;
		ic.collider = ic.icon;
	}
}
