// The menus: main menu (0), mode choice (1), level choice (2) and the story (4), played by taps and keys.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class menuTests : player {
	/// <summary>
	/// Looked up again on each use, so it follows the GC of whatever start came last.
	/// </summary>
	static mainMenuControll menu { get { return find("GC").GetComponent<mainMenuControll>(); } }
	/// <summary>
	/// Reads child n of a button on the option board. In optionsSwitchAndSaveSound, "1" shows while
	/// the pref is 1 and "2" while it is 0.
	/// </summary>
	static bool sign(string button, string n) { return menu.option.transform.FindChild(button).FindChild(n).gameObject.activeSelf; }
	/// <summary>
	/// The AudioSource of the SoundController's main_sound object, which plays the menu and level
	/// music.
	/// </summary>
	static AudioSource music { get { return SoundController.GetInstance().main_sound.GetComponent<AudioSource>(); } }

	[Fact]
	public void startPlaysMusicAndGivesThreeHints() {
		// A first start with no prefs file: GetInt gives 0 for every missing key.
		start();
		run("wait 0.3");
		Assert.True(music.isPlaying);
		Assert.Equal("menu_music", music.clip.name);
		Assert.Equal(3, pref("num_hint"));
		// last_date is stored as the short date string of the current culture, the same format
		// dailyHints writes.
		Assert.Equal(DateTime.Today.ToShortDateString(), PlayerPrefs.GetString("last_date"));
		// No message is typed on a first start.
		Assert.False(stringWriter.show);
	}

	[Fact]
	public void optionsSwitchAndSaveSound() {
		// music = 1 keeps the music off. Tapping o_music flips the pref to 0 and the music starts;
		// tapping o_sound flips sound from 0 to 1.
		start(0, "music = 1");
		run("wait 0.1");
		Assert.False(music.isPlaying);
		run("tap m_option");
		Assert.True(menu.option.activeSelf);
		// play's collider is off while the options board is up, so taps reach only the board.
		Assert.False(menu.play.GetComponent<Collider2D>().enabled);
		Assert.True(sign("o_music", "1"));
		run("tap o_music", "tap o_sound");
		Assert.True(music.isPlaying);
		Assert.Equal(0, pref("music"));
		Assert.Equal(1, pref("sound"));
		Assert.True(sign("o_music", "2") && !sign("o_music", "1"));
		Assert.True(sign("o_sound", "1") && !sign("o_sound", "2"));
		run("tap m_resume");
		Assert.False(menu.option.activeSelf);
		Assert.True(menu.play.GetComponent<Collider2D>().enabled);
		// A single Escape closes the options board without also opening the quit board.
		run("tap m_option", "key Escape");
		Assert.False(menu.option.activeSelf);
		Assert.False(menu.quitBoard.activeSelf);
	}

	[Fact]
	public void creditsScrollAndEscapeBackToOptions() {
		start();
		// After 1 s of scrolling, the credit text has reached that window of local y.
		run("tap m_option", "tap m_credit", "wait 1");
		Assert.True(menu.creditBoard.activeSelf);
		Assert.False(menu.option.activeSelf);
		Assert.InRange(menu.credit.transform.localPosition.y, -299.5f, -298f);
		run("key Escape");
		Assert.False(menu.creditBoard.activeSelf);
		Assert.True(menu.option.activeSelf);
	}

	[Fact]
	public void quitBoard() {
		start();
		// Escape on the bare menu opens the quit board and turns play's collider off.
		run("key Escape");
		Assert.True(menu.quitBoard.activeSelf);
		Assert.False(menu.play.GetComponent<Collider2D>().enabled);
		run("tap q_no");
		Assert.False(menu.quitBoard.activeSelf);
		Assert.False(game.over);
		run("key Escape", "tap q_yes");
		// Engine.quit is set by Application.Quit.
		Assert.True(game.over && Engine.quit);
	}

	[Fact]
	public void moreOpensStorePage() {
		start();
		// Application.OpenURL only prints "url: " followed by the address to Engine.output, so the
		// tap's output carries it.
		Assert.Contains("url: https://", run("tap more"));
	}

	[Fact]
	public void playLoadsModesBehindLoadingBar() {
		start();
		// The bar is read before the tap because it is hidden again once scene 1 is loaded.
		Transform bar = find("loadingScenes").GetComponent<loadingScenes>().loadingBar;
		run("tap play", "wait 0.02");
		Assert.True(bar.gameObject.activeSelf);
		// One 0.02-second frame after the tap, the bar is shown with this x scale, compared to
		// three decimals.
		Assert.Equal(1.35f, bar.localScale.x, 3);
		run("wait 1");
		Assert.Equal("1", run("scene").Trim());
		Assert.False(bar.gameObject.activeSelf);
	}

	/// <summary>
	/// Worked cases: 1 day since last_date with 2 hints gives 5; 3 days with 2 gives 9; the same
	/// day leaves 2 and types no message.
	/// </summary>
	[Theory]
	[InlineData(1, 2, 5, true)]
	[InlineData(3, 2, 9, true)]
	[InlineData(0, 2, 2, false)]
	public void dailyHints(int days, int had, int now, bool typed) {
		// The date is quoted so PlayerPrefs.load keeps it as a string; num_hint is unquoted, so it
		// loads as an int.
		start(0, "last_date = \"" + DateTime.Today.AddDays(-days).ToShortDateString() + "\"", "num_hint = " + had);
		run("wait 0.3");
		Assert.Equal(now, pref("num_hint"));
		Assert.Equal(typed, stringWriter.show);
	}
}

public class modeTests : player {
	static cateControll cate { get { return find("GC").GetComponent<cateControll>(); } }
	/// <summary>
	/// The text typed under child n of textOpen; it is empty when nothing was typed there.
	/// </summary>
	static string typed(string n) { return find("textOpen").transform.FindChild(n).GetComponent<Text>().text; }
	/// <summary>
	/// Whether the i-th child of select_cate, one mode button, is shown on the current page.
	/// </summary>
	static bool shown(int i) { return cate.select_cate.transform.GetChild(i).gameObject.activeSelf; }

	[Fact]
	public void classicOpensPackOne() {
		start(1);
		// Waits are chained to catch each stage: sand and twist by 3 s, the black hole by 5.5 s,
		// and scene 2 by 12.5 s.
		run("tap Slec_classic", "wait 3");
		Assert.False(active("arrow_1"));
		Assert.False(find("Slec_combo").GetComponent<Collider2D>().enabled);
		Assert.True(find("Slec_classic").GetComponent<_2dxFX_SandFX>().Sand >= 1);
		Assert.True(find("Slec_classic_Cat").GetComponent<_2dxFX_Twist>().enabled);
		run("wait 2.5");
		Assert.True(find("Slec_classic_Cat_Xoay").GetComponent<_2dxFX_BlackHole>().enabled);
		run("wait 7");
		Assert.Equal("2", run("scene").Trim());
		Assert.True(active("pack1"));
		Assert.False(active("pack3"));
	}

	// Thief opens only when more than five classic levels are open.
	[Fact]
	public void locksTypeMessagesAndThiefOpensAboveFive() {
		// With 5 classic levels open, combo, Queen and Thief each type a locked message into their
		// own textOpen child, and the scene stays 1.
		start(1, "level_open_pack1 = 5");
		run("tap Slec_combo", "wait 0.5");
		Assert.NotEqual("", typed("1"));
		run("wait 3", "tap next_cate", "tap Slec_Queen", "wait 0.5");
		Assert.NotEqual("", typed("4"));
		run("wait 3", "tap Slec_Thief", "wait 0.5");
		Assert.NotEqual("", typed("3"));
		run("wait 12");
		Assert.Equal("1", run("scene").Trim());
		// One more open level lets Thief open pack3 in scene 2 with no message.
		start(1, "level_open_pack1 = 6");
		run("tap next_cate", "tap Slec_Thief", "wait 0.5");
		Assert.Equal("", typed("3"));
		run("wait 12");
		Assert.Equal("2", run("scene").Trim());
		Assert.True(active("pack3"));
	}

	[Fact]
	public void pagesPauseAndBack() {
		start(1);
		run("tap next_cate");
		// next_cate shows buttons 2 and 3; a second tap goes back to 0 and 1, and back_cate from
		// there also lands on the page holding 3.
		Assert.True(!shown(0) && !shown(1) && shown(2) && shown(3));
		run("tap next_cate");
		Assert.True(shown(0) && shown(1) && !shown(2));
		run("tap back_cate");
		Assert.True(shown(3) && !shown(0));
		// While paused, taps on Slec_Thief and back_cate do nothing: no message is typed and the
		// page stays on 3.
		run("tap sc_option", "tap Slec_Thief", "tap back_cate", "wait 0.5");
		Assert.True(cateControll.isPause && cate.option.activeSelf);
		Assert.Equal("", typed("3"));
		Assert.True(shown(3));
		run("tap sc_resume");
		Assert.False(cateControll.isPause || cate.option.activeSelf);
		run("tap sc_option", "key Escape");
		Assert.False(cateControll.isPause || cate.option.activeSelf);
		run("tap sc_back", "wait 1");
		Assert.Equal("0", run("scene").Trim());
		start(1);
		run("key Escape", "wait 1");
		Assert.Equal("0", run("scene").Trim());
	}
}

public class levelTests : player {
	/// <summary>
	/// The sprite name of the Image on level button n of pack1.
	/// </summary>
	static string look(int n) { return find("pack1").transform.FindChild(n.ToString()).GetComponent<Image>().sprite.name; }
	static selectMapControll map { get { return find("GC").GetComponent<selectMapControll>(); } }

	[Fact]
	public void gridOpensStoryOrPlay() {
		start(2, "level_open_pack1 = 2", "level_new_pack1 = 3");
		// With 2 levels finished and new = 3: levels 1 and 2 are old, 3 is new, 4 is locked.
		// Tapping 4 stays in scene 2, tapping 3 plays it, and level 1 opens the story, scene 4.
		Assert.Equal(new[] { "oldSp", "oldSp", "newSp", "lock" }, new[] { look(1), look(2), look(3), look(4) });
		run("tap pack1/4", "wait 1");
		Assert.Equal("2", run("scene").Trim());
		run("tap sm_option");
		Assert.True(map.option.activeSelf);
		run("tap sm_resume");
		Assert.False(map.option.activeSelf);
		run("tap sm_option", "key Escape", "wait 1");
		Assert.False(map.option.activeSelf);
		Assert.Equal("2", run("scene").Trim());
		run("tap pack1/3", "wait 1");
		Assert.Equal("3", run("scene").Trim());
		Assert.Equal(3, gameControll.this_level);
		start(2, "level_open_pack1 = 2");
		run("tap pack1/1", "wait 1");
		Assert.Equal("4", run("scene").Trim());
		start(2);
		run("tap sl_back", "wait 1");
		Assert.Equal("1", run("scene").Trim());
		start(2);
		run("key Escape", "wait 1");
		Assert.Equal("1", run("scene").Trim());
	}

	// A saved new level counts only exactly one past the last finished; a never-played pack opens level 1.
	[Theory]
	[InlineData("level_open_pack1 = 2", "level_new_pack1 = 4", "oldSp oldSp lock lock")]
	[InlineData("level_open_pack1 = 0", "level_new_pack1 = 0", "newSp lock lock lock")]
	public void newLevel(string open, string next, string looks) {
		start(2, open, next);
		Assert.Equal(looks, string.Join(" ", look(1), look(2), look(3), look(4)));
	}
}

public class storyTests : player {
	static Transform book { get { return find("book_1").transform; } }
	static bool page(int n) { return book.FindChild("Pr_" + n).gameObject.activeSelf; }
	/// <summary>
	/// Maps a line to its page: 1 to 11 on Pr_1, 12 to 17 on Pr_2, 18 and above on Pr_3. Example:
	/// line(12) reads Pr_2/say_12.
	/// </summary>
	static bool line(int n) { return book.FindChild("Pr_" + (n > 17 ? 3 : n > 11 ? 2 : 1)).FindChild("say_" + n).gameObject.activeSelf; }
	/// <summary>
	/// Level 1 opens the story, scene 4; the 2.5-second wait lets its first line show.
	/// </summary>
	void open() {
		start(2);
		run("tap pack1/1", "wait 1");
		Assert.Equal("4", run("scene").Trim());
		run("wait 2.5");
	}
	/// <summary>
	/// Each tap of the button named by key is followed by 2.5 s, so the next line is shown before
	/// the next tap.
	/// </summary>
	void next(int times, string key = "NEXT") { for (int i = 0; i < times; i++) run("tap " + key, "wait 2.5"); }

	[Fact]
	public void bookStepsToStart() {
		open();
		Assert.True(page(1) && line(1));
		next(1);
		Assert.True(line(2) && !line(1));
		next(10);
		Assert.True(page(2) && !page(1) && line(12));
		next(8);
		Assert.True(page(3) && line(20));
		Assert.False(active("NEXT"));
		run("tap START", "wait 1");
		Assert.Equal("3", run("scene").Trim());
		Assert.Equal(1, gameControll.this_level);
	}

	[Fact]
	public void skipOpensLevelOne() {
		start(4);
		run("wait 2.5");
		next(2);
		run("tap SKIP", "wait 1");
		Assert.Equal("3", run("scene").Trim());
	}

	// Line 12 opens page 2; stepping back onto line 11 turns back; BACK at line 1 stays.
	[Fact]
	public void pagesTurnAtTheirLastLine() {
		open();
		next(1, "BACK");
		Assert.True(page(1) && line(1));
		Assert.Equal(1, find("GC").GetComponent<cateControll>().currentText);
		next(10);
		Assert.True(page(1) && line(11) && !page(2));
		next(1);
		Assert.True(page(2) && line(12) && !page(1));
		next(1, "BACK");
		Assert.True(page(1) && line(11) && !page(2));
		Assert.False(line(12));
	}
}
