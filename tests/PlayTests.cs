// The play scene (3), jobs 12 to 17 and 22, played by taps as a player does.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class playTests : player {
	/// <summary>
	/// Looked up on each use, so it follows the GC of the current scene.
	/// </summary>
	static gameControll gc { get { return find("GC").GetComponent<gameControll>(); } }
	static sailorControll boat { get { return find("sailor").GetComponent<sailorControll>(); } }
	static SoundController sound { get { return SoundController.GetInstance(); } }
	/// <summary>
	/// The name of the good's parent: a port such as port_111 or port_222, or, while it is on the
	/// boat, a number.
	/// </summary>
	static string at(string good) { return find(good).transform.parent.name; }
	static float x(string name) { return find(name).transform.position.x; }
	static bool shown(GameObject parent, string child) { return parent.transform.FindChild(child).gameObject.activeSelf; }

	// Taps, each followed by a wait: `w` after btnMove, else `g`.
	void taps(string names, float g = 1.5f, float w = 3) {
		foreach (string n in names.Split(' ')) run("tap " + n, "wait " + (n == "btnMove" ? w : g));
	}

	// Level 2 won by hand: 5 over, back, both 2s over, 5 back, 5 and 7 over.
	const string winLevel2 = "good5 btnMove good5 btnMove good2 good2_2 btnMove good2 good2_2 good5 btnMove good7 btnMove good5 good7";

	[Fact]
	public void aLevelIsLostThenWon() {
		// Only level 2 is playable here, so winning it must open level 3.
		start(2, "level_open_pack1 = 1", "level_new_pack1 = 2");
		run("tap pack1/2", "wait 1", "tap good7", "wait 1.5");
		Assert.Equal("1", at("good7"));
		// The boat leaves with good7 only; good2, left behind, is eaten, which loses the level and
		// pauses the game.
		run("tap btnMove", "wait 3");
		Assert.Equal(2, boat.currentPort);
		Assert.False(active("good2"));
		Assert.True(active("lose") && gameControll.gamePause);
		// Replay puts good2 back on port_111 and hides the lose board.
		run("tap lose/c_replay", "wait 1");
		Assert.Equal("port_111", at("good2"));
		Assert.False(active("lose"));
		taps(winLevel2);
		Assert.True(active("win") && active("c_next"));
		Assert.All(new[] { "good2", "good2_2", "good5", "good7" }, g => Assert.Equal("port_222", at(g)));
		// Winning raises level_open_pack1 to 2 and marks level 3 as the new one.
		Assert.Equal(2, pref("level_open_pack1"));
		Assert.Equal(3, pref("level_new_pack1"));
		run("tap c_next", "wait 1");
		Assert.Equal(3, gameControll.this_level);
		Assert.Equal(3, gc.list_goods.Count);
		Assert.Equal(3, gc.requirePort);
	}

	[Fact]
	public void theEmptyBoatIsCarriedOverLand() {
		level(3);
		// The boat first goes out with good5 and comes back empty to port 2, and btnWalk stays
		// hidden. It appears only after good5 is tapped again.
		taps("btnMovePort good5 btnMove btnMovePort");
		Assert.Equal(2, boat.currentPort);
		Assert.False(boat.walking || active("btnWalk"));
		taps("good5");
		Assert.True(active("btnWalk"));
		run("tap btnWalk", "wait 0.5");
		Assert.True(boat.walking && active("walking"));
		// While walking, the camera follows the sailor's x, to two decimals.
		Assert.Equal(x("sailor"), Camera.main.transform.position.x, 2);
		run("wait 3");
		// After the walk, the sailor stands at x = 17 and the camera at x = 20. The fish change
		// with the side: fish3 and fish4 show there, fish1 after the move back.
		Assert.Equal(17f, x("sailor"), 2);
		Assert.Equal(20f, Camera.main.transform.position.x, 2);
		Assert.True(active("fish3") && active("fish4") && !active("fish1"));
		run("tap btnMovePort", "wait 3");
		Assert.Equal(5f, x("sailor"), 2);
		Assert.Equal(3f, Camera.main.transform.position.x, 2);
		Assert.True(active("fish1") && !active("fish3"));
	}

	[Fact]
	public void theBirdTeachesLevel1() {
		level(1);
		run("wait 14");
		GameObject guides = guidingBird.getInstance().guides;
		Assert.True(shown(guides, "2"));
		run("tap good7", "tap btnMove", "wait 1");
		Assert.Equal("port_111", at("good7"));
		Assert.Equal(3, guidingBird.getInstance().num);
		// 8 s after good5 is tapped, the bird has moved from guide 3 to guide 4.
		taps("good5", 8);
		Assert.True(shown(guides, "4") && !shown(guides, "3"));
		taps("btnMove good5 btnMove good7 btnMove good7 good5 btnMove good5 good2 btnMove good2 btnMove good5 btnMove good5", 3);
		Assert.True(active("win") && active("guidingBird"));
		run("wait 15");
		Assert.False(active("guidingBird"));
	}

	[Fact]
	public void aHintPlaysTheSolution() {
		// A single hint: using it brings num_hint to 0, so the replay below has none left, and
		// o_hint then leaves the options board open without guiding.
		start(2, "level_open_pack1 = 6", "num_hint = 1");
		run("tap pack1/2", "wait 1", "tap pl_option", "tap o_hint", "wait 1");
		Assert.Equal(0, pref("num_hint"));
		Assert.True(gameControll.guiding && !active("option"));
		// The hint plays level 2 through within 30 s, leaving every good on port_222.
		run("wait 30");
		Assert.False(gameControll.guiding);
		Assert.True(active("win"));
		Assert.All(new[] { "good2", "good2_2", "good5", "good7" }, g => Assert.Equal("port_222", at(g)));
		run("tap win/c_replay", "wait 1", "tap pl_option", "tap o_hint", "wait 1");
		Assert.True(active("option") && !gameControll.guiding);
	}

	[Fact]
	public void thePauseBoards() {
		level(2);
		// While the options board is up, good5 ignores the tap and stays on port_111.
		run("tap pl_option", "tap good5", "wait 1");
		Assert.True(active("option") && gameControll.gamePause);
		Assert.Equal("port_111", at("good5"));
		run("tap o_resume", "tap pl_option", "tap o_rule");
		Assert.True(active("rules") && !active("option"));
		// The rules board shows only the rules of the current level.
		Assert.True(active("rule_5_2") && active("rule_7_5") && !active("rule_10_8"));
		// o_selectLV is tapped right after Escape, so Escape must leave it on screen; tapping it
		// then shows the resign board instead of the options.
		run("key Escape", "wait 0.1", "tap o_selectLV");
		Assert.True(active("resign") && !active("option"));
		run("tap r_no", "key Escape");
		Assert.False(active("option") || active("resign") || gameControll.gamePause);
		// pl_replay and o_replay each undo the tap on good5, putting it back on port_111.
		taps("good5 pl_replay");
		Assert.Equal("port_111", at("good5"));
		taps("good5 pl_option o_replay");
		Assert.Equal("port_111", at("good5"));
		run("key Escape", "wait 0.1", "tap o_selectLV", "tap r_yes", "wait 1");
		Assert.Equal("2", run("scene").Trim());
	}

	[Theory]
	[InlineData(2, 0)]
	[InlineData(3, 1)]
	public void eachLevelHasItsTuneAndSoundsCanBeOff(int lv, int off) {
		// A pref of 1 turns music or sound off: main_bg[lv] is loaded either way, but nothing
		// plays.
		start(2, "level_open_pack1 = 6", "music = " + off, "sound = " + off);
		run("tap pack1/" + lv, "wait 1", "tap good5");
		Assert.Same(sound.main_bg[lv], sound.main_sound.GetComponent<AudioSource>().clip);
		Assert.Equal(off == 0, sound.main_sound.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(off == 0, sound.effect_sound.GetComponents<AudioSource>().Any(s => s.isPlaying));
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void theSolverWritesASolution(int lv) {
		level(lv);
		run("wait 1.5");
		AICheckMap ai = find("GC").GetComponent<AICheckMap>();
		// poses is cleared so the search starts from the level's own positions.
		ai.poses.Clear();
		ai.checkMap3Port3();
		ai.saveMap();
		// saveMap writes the file under persistentDataPath, which is this test's data directory.
		string text = File.ReadAllText(Path.Combine(data, "map_guide.txt"));
		int n = gc.list_goods.Count;
		// The file must be a C# array literal with n single digits per row, rows joined by ",\r\n"
		// and no comma after the last. Example: for n = 4, rows look like {1,1,1,1}.
		Assert.Matches(@"^new int\[,\]\{\r\n(\{\d(,\d){" + (n - 1) + @"}\},\r\n)*\{\d(,\d){" + (n - 1) + @"}\}\r\n\},\s*$", text);
		int[][] rows = Regex.Matches(text, @"\{([\d,]+)\}").Select(m => m.Groups[1].Value.Split(',').Select(int.Parse).ToArray()).ToArray();
		// Consecutive rows differ in 1 to numSitPos goods, so each crossing moves at least one
		// good and no more than the seats allow.
		Assert.All(rows.Zip(rows.Skip(1)), r => Assert.InRange(r.First.Zip(r.Second).Count(p => p.First != p.Second), 1, gc.numSitPos));
		// The last row has every good on requirePort.
		Assert.All(rows.Last(), p => Assert.Equal(gc.requirePort, p));
	}
}
