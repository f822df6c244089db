// Build index 3, the play scene: just the objects, components and field values its scripts look up
// (README: scene 3, a level), nothing for looks.
// Along x: port 1's land left of 0; port 2's land 7..16 (left quay below x 7, right quay above 16);
// port 3's land 24..33; port 4's land from 40. The boat sails at y -1.8 and stops when one of its
// colliders enters the port trigger it heads for.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static build;

public static class scene3 {
	static GameObject btn(string n, GameObject p = null, float x = 0, float y = 0) { return button<buttonsControll>(n, p, x, y); }

	// A tall trigger covering x0..x1.
	static void trigger(string name, string tag, float x0, float x1) {
		GameObject g = ob(name, null, (x0 + x1) / 2, -1.8f);
		g.tag = tag;
		BoxCollider2D c = g.AddComponent<BoxCollider2D>();
		c.isTrigger = true;
		c.size = new Vector2(x1 - x0, 10);
	}

	static Transform[] points(string prefix, params float[] xs) {
		return xs.Select((x, i) => ob(prefix + (i + 1), null, x, -1.8f).transform).ToArray();
	}

	static GameObject board(string name, params string[] buttons) {
		GameObject b = ob(name, null, 0, 1);
		for (int i = 0; i < buttons.Length; i++) btn(buttons[i], b, 0, 2 - i);
		return hide(b);
	}

	public static void build() {
		common();
		maps m = new maps();
		GameObject gcOb = ob("GC");
		gameControll gc = gcOb.AddComponent<gameControll>();
		AICheckMap ai = gcOb.AddComponent<AICheckMap>();
		ai.gc = gc;
		ai.list_goods = new List<GameObject>();

		// Ports, land ends and the port holders.
		float[][] ports = { new float[] { -10, 1 }, new float[] { 7, 16.5f }, new float[] { 24, 33.5f }, new float[] { 39, 60 } };
		for (int i = 0; i < 4; i++) trigger((i + 1).ToString(), "port", ports[i][0], ports[i][1]);
		foreach (float[] w in new[] { new float[] { 7, 16 }, new float[] { 24, 33 } }) {
			trigger("1", "walkStop", w[0] - 0.1f, w[0] + 0.1f);
			trigger("2", "walkStop", w[1] - 0.1f, w[1] + 0.1f);
		}
		GameObject pos = ob("Pos_226688");
		gc.ports_2 = new[] { "port_111", "port_222", "port_333", "port_444" }.Select((n, i) => ob(n, pos, new[] { -1, 11.5f, 28.5f, 41 }[i], -1.5f)).ToArray();

		// The camera and its fish, two per stretch.
		Camfollow cam = Camera.main.gameObject.AddComponent<Camfollow>();
		cam.posCam = ob("posCam").transform;
		for (int i = 0; i < 3; i++) ob((i + 1).ToString(), cam.posCam.gameObject, new[] { 3, 20, 34 }[i]);
		cam.fish = Enumerable.Range(0, 6).Select(i => sr("fish" + (i + 1), null, new[] { 2, 5, 19, 21, 33, 36 }[i], -3.5f)).ToArray();

		// Buttons and the bars that keep them at the corners.
		GameObject move = btn("btnMove"), walk = btn("btnWalk");
		btn("btnMovePort", null, 11.5f, -1);
		ob("posStartBtnMove", null, 3, -4);
		GameObject posButn = ob("posButn");
		for (int i = 0; i < 4; i++) ob((i + 1).ToString(), posButn, new[] { 6, 17, 23, 34 }[i], -4);
		GameObject left = ob("barLeft"), right = ob("barRight"), bottom = ob("barBottom");
		marginTopLeft ml = left.AddComponent<marginTopLeft>();
		ml.marginTop = ml.marginLeft = 0.8f;
		marginTopRight mr = right.AddComponent<marginTopRight>();
		mr.marginTop = mr.marginRight = 0.8f;
		btn("pl_option", left);
		btn("pl_replay", right);
		AutoStretchSprite st = bottom.AddComponent<AutoStretchSprite>();
		st.rate_16_9 = true;
		st.distanceY = 0.5f;
		sr("bar", bottom);
		sr("cloud", null, -6, 5).AddComponent<di_chuyen>().target = new Vector3(30, 5, 0);

		// The boat: seats 1 2 3 trailing from its end, the walking figure hidden.
		GameObject boat = ob("sailor");
		sailorControll s = boat.AddComponent<sailorControll>();
		boat.AddComponent<Animator>();
		boat.AddComponent<Rigidbody2D>();
		boat.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 1);
		GameObject hull = sr("boat", ob("sitting", boat));
		for (int i = 1; i <= 3; i++) {
			GameObject seat = ob(i.ToString(), hull, -i);
			seat.AddComponent<posStay>();
			seat.AddComponent<BoxCollider2D>().enabled = false;
		}
		GameObject walking = ob("walking", boat);
		ob("man", walking);
		ob("legs", walking);
		sr("boat", walking);
		hide(walking);
		s.boatSprite = Enumerable.Range(0, 6).Select(i => sprite((i < 3 ? "boat_" : "boat_carried_") + (i % 3 + 1))).ToArray();
		s.gc = gc;
		s.came = cam;
		s.btnMove = move;
		s.btnWalk = walk;
		s.walk_clip = clip("walk");
		s.sail_clip = clip("sail", 2);
		s.laughing_clip = clip("laughing");
		s.take_boat = clip("take_boat", 0.5f);
		s.drop_boat = clip("drop_boat", 0.5f);
		s.posWalkStart = points("posWalkStart", 7.6f, 15.4f, 24.6f, 32.4f);
		s.posStopStart = points("posStopStart", 5, 17, 22, 34);
		cam.sailor = boat.transform;

		// The goods templates, one per order the levels use, kept out of the scene.
		GameObject kept = hide(ob("goodsTemplates"));
		int[] orders = m.levels.SelectMany(l => l.Where((v, i) => i >= 2 && i % 3 == 2)).Distinct().OrderBy(o => o).ToArray();
		gc.goods = new GameObject[orders.Max() + 1];
		foreach (int o in orders) {
			GameObject t = gc.goods[o] = ob("good" + o, kept);
			goodsControll g = t.AddComponent<goodsControll>();
			t.AddComponent<AIGoods>();
			t.AddComponent<Animator>();
			t.AddComponent<BoxCollider2D>();
			sr("idle", t).GetComponent<SpriteRenderer>().sprite = sprite("good" + o);
			hide(sr("tap_here", ob("nut_click", t)));
			g.order = o;
			g.selectClip = clip("select", 0.3f);
			g.eatClip = clip("eat");
			g.walkClip = clip("step", 0.4f);
		}

		// Boards.
		gc.sailor = s;
		gc.btnWalk = walk;
		gc.optionBoard = board("option", "o_resume", "o_replay", "o_selectLV", "o_rule", "o_hint", "o_music", "o_sound");
		foreach (string n in new[] { "o_music", "o_sound" }) {
			sr("1", gc.optionBoard.transform.FindChild(n).gameObject);
			sr("2", gc.optionBoard.transform.FindChild(n).gameObject);
		}
		gc.resignBoard = board("resign", "r_yes", "r_no");
		gc.winBoard = board("win", "c_next", "c_replay", "c_ok");
		gc.loseBoard = board("lose", "c_replay", "c_ok");
		gc.ruleBoard = hide(ob("rules", null, 0, 1));
		foreach (int o in orders)
			foreach (string f in m.foods[o].Split('_').Where(f => f != "")) {
				ruleObs r = sr("rule_" + o + "_" + f.Split('-')[0], gc.ruleBoard).AddComponent<ruleObs>();
				r.order1 = o;
				r.order2 = int.Parse(f.Split('-')[0]);
			}

		// The tutorial bird (level 1): it flies from the corner to posCo and shows guides 0..22.
		GameObject bird = ob("guidingBird", null, -11.6f, 6);
		guidingBird gb = bird.AddComponent<guidingBird>();
		bird.AddComponent<Animator>();
		sr("bird", bird);
		hide(sr("bubble", bird, 1, 1));
		gb.posCo = ob("posCo", null, -4, 3).transform;
		gb.guides = ob("guides", null, 0, 3);
		for (int i = 0; i <= 22; i++) hide(sr(i.ToString(), gb.guides));
	}
}
