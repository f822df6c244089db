/*
 * Plays the guide screens of scene 5 and the layout of scenes 0 and 3 through host commands, then
 * reads the state the scripts left behind. at resolves a slash path, and on, alpha and tappable
 * read the BoxCollider2D or SpriteRenderer found at that path. Each Fact begins with start, which
 * writes its prefs and starts the game on the given scene. layout calls start twice, and resets
 * the static gameControll.valScale by hand between the two.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class guideTests : player {
	/// <summary>
	/// Example: "Guide_Classic/Pr_1/say_1" finds Guide_Classic with GameObject.Find, then its child
	/// Pr_1 with FindChild, then say_1; only the first name goes through Find.
	/// </summary>
	static Transform at(string path) {
		string[] p = path.Split('/');
		Transform t = find(p[0]).transform;
		foreach (string n in p.Skip(1)) t = t.FindChild(n);
		return t;
	}

	static bool on(string path) { return at(path).GetComponent<BoxCollider2D>().enabled; }

	static float alpha(string path) { return at(path).GetComponent<SpriteRenderer>().color.a; }

	/// <summary>
	/// Returns the children of the row, in child order, whose BoxCollider2D is enabled, so
	/// Assert.Equal checks the order as well as the names; each child must carry that collider.
	/// </summary>
	static string[] tappable(string guide, string row) {
		Transform r = at(guide + "/" + row);
		return Enumerable.Range(0, r.childCount).Select(r.GetChild).Where(t => t.GetComponent<BoxCollider2D>().enabled).Select(t => t.name).ToArray();
	}

	[Fact]
	public void classicGuide() {
		start(5);
		// Backs are tapped from 14 down to 1 with no wait between them; after the 2-second wait,
		// the BACK row has nothing tappable and the NEXT row has only Next_1.
		for (int i = 14; i >= 1; i--) run("tap Back_" + i);
		run("wait 2");
		Assert.Empty(tappable("Guide_Classic", "BACK"));
		Assert.Equal(new[] { "Next_1" }, tappable("Guide_Classic", "NEXT"));
		Assert.Equal(1, alpha("Guide_Classic/Pr_1/say_1"));
		Assert.Equal(0, alpha("Guide_Classic/Pr_1/say_2"));
		Assert.Equal(0, alpha("Guide_Classic/Pr_3/say_15") + alpha("Guide_Classic/Pr_3/hinh") + alpha("Guide_Classic/Pr_2/1"));
		Assert.Equal(1, alpha("Guide_Classic/Pr_1/1"));
		// The 1.9-second wait lands while the sand effect is near its end and the black hole is
		// still off; 1 s later the sand is off and _Hole has only just started.
		run("tap Slec_classic", "wait 1.9");
		_2dxFX_SandFX sand = find("Slec_classic").GetComponent<_2dxFX_SandFX>();
		_2dxFX_BlackHole hole = find("Slec_classic").GetComponent<_2dxFX_BlackHole>();
		Assert.True(sand.enabled && sand.Sand > 0.9f && !hole.enabled);
		// The tapped map button stays untappable while its effects run.
		Assert.False(on("Guide_Classic/Slec_Map/Slec_classic"));
		run("wait 1");
		Assert.True(!sand.enabled && hole.enabled && hole._Hole > 0.05f && hole._Hole < 0.15f);
		run("tap Start_Classic");
		Assert.False(active("Guide_Classic"));
		Assert.True(at("MAPS_Classic/Canvas").gameObject.activeSelf && at("Button/NEN").gameObject.activeSelf);
	}

	[Fact]
	public void comboGuide() {
		start(5);
		run("tap Slec_combo");
		Assert.Equal(new[] { "Slec_classic" }, tappable("Guide_Classic", "Slec_Map"));
		// Next_1 opens only after a delay: at 13 s the NEXT row is still closed, and at 15 s it is
		// open.
		run("wait 13");
		Assert.False(active("BG"));
		Assert.Empty(tappable("Guide_Combo", "NEXT"));
		run("wait 2");
		Assert.Equal(new[] { "Next_1" }, tappable("Guide_Combo", "NEXT"));
		Assert.False(active("Slec_classic"));
		Assert.Equal(1, alpha("Guide_Combo/NEN"));
		// Each Next is tapped right after the previous one, so each tap must open the next button
		// at once.
		for (int i = 1; i <= 15; i++) run("tap Next_" + i);
		run("wait 2");
		Assert.Equal(new[] { "Next_16" }, tappable("Guide_Combo", "NEXT"));
		Assert.Equal(new[] { "Back_15" }, tappable("Guide_Combo", "BACK"));
		Assert.Equal(1, alpha("Guide_Combo/Pr_6/say_7"));
		for (int i = 15; i >= 1; i--) run("tap Back_" + i);
		run("wait 2");
		Assert.Equal(new[] { "Next_1" }, tappable("Guide_Combo", "NEXT"));
		Assert.Empty(tappable("Guide_Combo", "BACK"));
		Assert.Equal(1, alpha("Guide_Combo/Pr_4/say_1"));
		Assert.Equal(0, alpha("Guide_Combo/Pr_6/say_7"));
		// The classic guide was not walked in this test, so its BACK row still offers Back_14.
		Assert.Equal(new[] { "Back_14" }, tappable("Guide_Classic", "BACK"));
	}

	[Fact]
	public void understandAndIcons() {
		start(5);
		Icon_Collider ic = find("Click_all").GetComponent<Icon_Collider>();
		ic.collider_controler_false("Slec_classic");
		// When a collider is off, the host answers the tap with this line instead of running it.
		Assert.Equal("Slec_classic is not tappable", run("tap Slec_classic").Trim());
		ic.icon_controler_false("Slec_Thief");
		Assert.False(active("Slec_Thief"));
		ic.icon_controler("Slec_Thief");
		ic.collider_controler("Slec_classic");
		run("tap Slec_classic", "wait 0.1");
		Assert.True(active("Slec_Thief") && find("Slec_classic").GetComponent<_2dxFX_SandFX>().enabled);
		run("wait 1");
		Assert.InRange(alpha("btnUnderstand"), 0.1f, 0.9f);
		Assert.InRange(alpha("tapHere"), 0.1f, 0.9f);
		run("wait 3");
		Assert.Equal(1, alpha("btnUnderstand"));
		Assert.InRange(alpha("tapHere"), 0.1f, 0.9f);
		run("tap btnUnderstand", "wait 1");
		Assert.Equal("1", run("scene").Trim());
	}

	[Fact]
	public void layout() {
		start(0);
		di_chuyen cloud = find("cloud").GetComponent<di_chuyen>();
		// Seconds the cloud needs to cross 12 units, from x = -6 to 6. At speed 2 that is 6, and
		// the wait below is (int)6 + 1 = 7 s, so the cloud has surely reached the end.
		float there = 12 / cloud.speed;
		run("wait 1");
		// Expects 1.02 s of motion from x = -6, which is one 0.02-second frame (Time.deltaTime)
		// more than the wait, compared to one decimal.
		Assert.Equal(-6 + cloud.speed * 1.02f, find("cloud").transform.position.x, 1);
		run("wait " + ((int)there + 1));
		Assert.Equal(-1, find("cloud").transform.localScale.x);
		Assert.True(find("cloud").transform.position.x < 6);
		start(2, "level_open_pack1 = 6");
		// valScale is static, so it is set to 0 before the tap; the later check that it is 1 then
		// shows that opening the level set it.
		gameControll.valScale = 0;
		run("tap pack1/2", "wait 4");
		Assert.Equal(1, gameControll.valScale);
		Vector3 tl = Camera.main.ViewportToWorldPoint(new Vector2(0, 1)), tr = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		// The side bars sit 0.8 world units in from the top corners of the main camera's view.
		Assert.Equal(new Vector2(tl.x + 0.8f, tl.y - 0.8f), (Vector2)find("barLeft").transform.position);
		Assert.Equal(new Vector2(tr.x - 0.8f, tr.y - 0.8f), (Vector2)find("barRight").transform.position);
		float bottom = Camera.main.ViewportToWorldPoint(new Vector2(0, 0)).y;
		Bounds b = find("bar").GetComponent<SpriteRenderer>().bounds;
		// The lower edge of the bar sprite lies 0.5 units above the bottom of the view, to two
		// decimals.
		Assert.Equal(bottom + 0.5f, b.center.y - b.size.y / 2, 2);
		Assert.False(find("barBottom").GetComponent<AutoStretchSprite>().enabled);
	}
}
