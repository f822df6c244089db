// Plays the game as a player does, through the host's scenes and commands, each test with its own
// empty persistentDataPath. The engine is one per process, so the tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class player : IDisposable {
	protected readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected string log = "";

	// An app start on that scene; saved PlayerPrefs given as "key = 5" lines are there before it.
	protected void start(int scene = 0, params string[] prefs) {
		Directory.CreateDirectory(data);
		if (prefs.Length > 0) File.WriteAllLines(Path.Combine(data, "prefs.txt"), prefs);
		log = game.start(data, scene);
	}

	// Host commands, one a line; gives what they printed. No script may throw meanwhile.
	protected string run(params string[] commands) {
		string said = "";
		foreach (string c in commands) said += game.run(c);
		log += said;
		Assert.DoesNotContain("error:", said);
		return said;
	}

	// A level of pack 1 opened from the level choice (all six open); level 1 opens with the story.
	protected void level(int n) {
		start(2, "level_open_pack1 = 6");
		run("tap pack1/" + n, "wait 3");
		if (n == 1) run("tap SKIP", "wait 3");
		Assert.Equal("3", run("scene").Trim());
	}

	protected static GameObject find(string name) { return GameObject.Find(name); }

	protected static bool active(string name) { return GameObject.Find(name) != null; }

	protected static int pref(string key) { return PlayerPrefs.GetInt(key); }

	public void Dispose() {
		if (Directory.Exists(data)) Directory.Delete(data, true);
	}
}
