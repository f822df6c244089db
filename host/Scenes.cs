// The scenes' stand-in: each builder makes, in code, just the objects, components and field values
// that the scripts look up in that build index (README), nothing for looks.
using UnityEngine;
using UnityEngine.UI;
using static build;

public static class build {
	// What every scene has: the tagged MainCamera and the kept SoundController and loading overlay
	// (the copies made by a later scene destroy themselves, as their scripts say).
	public static void common() {
		GameObject cam = ob("MainCamera");
		cam.transform.position = new Vector3(0, 1.86f, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		SoundController s = ob("SoundController").AddComponent<SoundController>();
		s.main_bg = new AudioClip[9];
		for (int i = 0; i < 9; i++) s.main_bg[i] = clip(i == 0 ? "menu_music" : "level_music_" + i, 60);
		s.main_sound = source("main_sound", s.gameObject);
		s.main_sound.GetComponent<AudioSource>().loop = true;
		s.effect_sound = source("effect_sound", s.gameObject);
		s.effect_sound.AddComponent<AudioSource>();
		s.button_sound = source("button_sound", s.gameObject);
		s.button_sound.GetComponent<AudioSource>().clip = clip("button_click", 0.2f);
		loadingScenes l = ob("loadingScenes").AddComponent<loadingScenes>();
		l.loadingBar = hide(sr("loadingBar", l.gameObject)).transform;
	}

	public static GameObject ob(string name, GameObject parent = null, float x = 0, float y = 0) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	// A tappable object: the script T, a BoxCollider2D and a SpriteRenderer.
	public static GameObject button<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : Component {
		GameObject g = sr(name, parent, x, y);
		g.AddComponent<T>();
		g.AddComponent<BoxCollider2D>();
		return g;
	}

	// An object showing a blank sprite of its name.
	public static GameObject sr(string name, GameObject parent = null, float x = 0, float y = 0) {
		GameObject g = ob(name, parent, x, y);
		g.AddComponent<SpriteRenderer>().sprite = sprite(name);
		return g;
	}

	public static GameObject hide(GameObject g) {
		g.SetActive(false);
		return g;
	}

	public static Sprite sprite(string name) {
		return new Sprite(name);
	}

	public static AudioClip clip(string name, float length = 1) {
		return new AudioClip(name, length);
	}

	static GameObject source(string name, GameObject parent) {
		GameObject g = ob(name, parent);
		g.AddComponent<AudioSource>();
		return g;
	}
}

public static class scenes {
	static GameObject btn(string n, GameObject p = null, float x = 0, float y = 0) { return button<buttonsControll>(n, p, x, y); }

	// The hidden option board: its buttons, then o_music and o_sound with their signs 1 (off) and 2 (on).
	static GameObject options(bool sound, params string[] names) {
		GameObject o = ob("option");
		for (int i = 0; i < names.Length; i++) btn(names[i], o, 0, 1.5f - i);
		if (sound) {
			foreach (string n in new[] { "o_music", "o_sound" }) {
				GameObject b = btn(n, o, n == "o_music" ? -1 : 1, -1.5f);
				sr("1", b);
				sr("2", b);
			}
		}
		return hide(o);
	}

	// textOpen: one stringWriter per message, named by its number.
	static void texts(params string[] nameText) {
		GameObject t = ob("textOpen", null, 0, 3);
		for (int i = 0; i < nameText.Length; i += 2) {
			stringWriter w = ob(nameText[i], t).AddComponent<stringWriter>();
			w.text = nameText[i + 1];
		}
	}

	static GameObject gc() { return ob("GC"); }

	// 0: the main menu.
	public static void menu() {
		common();
		mainMenuControll m = gc().AddComponent<mainMenuControll>();
		m.option = options(true, "m_resume", "m_credit");
		m.play = button<play>("play", null, 0, -1);
		m.creditBoard = ob("creditBoard");
		m.credit = sr("credit", m.creditBoard);
		hide(m.creditBoard);
		m.quitBoard = ob("quitBoard");
		btn("q_yes", m.quitBoard, -1);
		btn("q_no", m.quitBoard, 1);
		hide(m.quitBoard);
		btn("m_option", null, 5, 4);
		button<more>("more", null, -5, 4);
		texts("1", "New hints for today!");
		sr("cloud", null, -6, 4).AddComponent<di_chuyen>().target = new Vector3(6, 4, 0);
	}

	// 1: the mode choice.
	public static void mode() {
		common();
		cateControll c = gc().AddComponent<cateControll>();
		c.option = options(true, "sc_resume");
		c.select_cate = ob("select_cate");
		string[] modes = { "Slec_classic", "Slec_combo", "Slec_Thief", "Slec_Queen" };
		for (int i = 0; i < 4; i++) {
			GameObject s = button<play>(modes[i], c.select_cate, i % 2 == 0 ? -3 : 3);
			s.AddComponent<_2dxFX_SandFX>().enabled = false;
			hide(ob(modes[i] + "_Cat", s)).AddComponent<_2dxFX_Twist>().enabled = false;
			hide(ob(modes[i] + "_Cat_Xoay", s)).AddComponent<_2dxFX_BlackHole>().enabled = false;
			if (i > 1) hide(s);
		}
		button<play>("next_cate", null, 7);
		button<play>("back_cate", null, -7);
		GameObject a = ob("Arrow");
		sr("arrow_1", a, -5);
		sr("arrow_2", a, 5);
		texts("1", "Combo mode is locked.", "3", "Open more than five classic levels to play Thief mode.", "4", "Queen mode is locked.");
		btn("sc_option", null, 7, 4);
		btn("sc_back", null, -7, 4);
	}

	// 2: the level choice; four packs of level buttons "1".."N", N = the levels maps holds.
	public static void level() {
		common();
		selectMapControll s = gc().AddComponent<selectMapControll>();
		GameObject all = ob("packs");
		int n = new maps().levels.Length;
		s.packs = new GameObject[4];
		for (int p = 0; p < 4; p++) {
			s.packs[p] = ob("pack" + (p + 1), all);
			for (int i = 0; i < n; i++) {
				GameObject b = ob((i + 1).ToString(), s.packs[p], i % 5 * 120, -(i / 5) * 120);
				b.AddComponent<Image>().sprite = sprite("lock");
				b.AddComponent<Button>();
			}
			hide(s.packs[p]);
		}
		s.newSp = sprite("newSp");
		s.oldSp = sprite("oldSp");
		s.option = options(true, "sm_resume");
		btn("sm_option", null, 7, 4);
		btn("sl_back", null, -7, 4);
	}

	// 4: the story; two books (hidden, cateControll opens the one of the chosen pack), each with
	// three pages holding pictures 1 and 2 and the lines say_N up to each page's last line.
	public static void story() {
		common();
		cateControll c = gc().AddComponent<cateControll>();
		c.option = options(false, "sc_resume");
		int[][] last = { new[] { 11, 17, 20 }, new[] { 6, 13, 23 } };
		c.cate_book = new GameObject[2];
		for (int b = 0; b < 2; b++) {
			GameObject k = c.cate_book[b] = ob("book_" + (b + 1));
			sr("khung_nen", k);
			string[] keys = { "NEXT", "BACK", "SKIP", "START" };
			for (int i = 0; i < 4; i++) button<play>(keys[i], k, i % 2 == 0 ? 6 : -6, i < 2 ? -3 : 4);
			hide(k.transform.FindChild("START").gameObject);
			for (int p = 0, line = 1; p < 3; p++) {
				GameObject pg = sr("Pr_" + (p + 1), k);
				hide(sr("1", pg, -2));
				hide(sr("2", pg, 2));
				for (; line <= last[b][p]; line++) hide(sr("say_" + line, pg, 0, -2));
				hide(pg);
			}
			hide(k);
		}
	}
}
