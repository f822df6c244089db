// The start: plays Unity's part. Boots the engine stand-in with one scene builder per build index,
// loads the first scene and passes on the commands read one a line (tap, key, wait, show, scene,
// prefs, quit); the README describes them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class game {
	public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action> {
		{ 0, scenes.menu }, { 1, scenes.mode }, { 2, scenes.level }, { 3, scene3.build }, { 4, scenes.story }, { 5, scene5.build }
	};
	static string data;
	public static bool over;
	// The game's statics as they were at the first start of the process (e.g. gameControll.this_level = 1).
	static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

	// An app start: the game's statics back to their start values, the engine booted on dataPath,
	// scene `scene` loaded and one frame run. Gives what was printed.
	public static string start(string dataPath, int scene = 0) {
		foreach (Type t in typeof(mainMenuControll).Assembly.GetTypes()) {
			if (t.IsGenericTypeDefinition || t.IsDefined(typeof(CompilerGeneratedAttribute), false)) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly && !f.IsDefined(typeof(CompilerGeneratedAttribute), false)) {
					if (firstValues.ContainsKey(f)) f.SetValue(null, firstValues[f]);
					else firstValues[f] = f.GetValue(null);
				}
		}
		Directory.CreateDirectory(data = dataPath);
		over = false;
		return capture(() => { Engine.Boot(dataPath, builders); Engine.LoadScene(scene); Engine.Frame(); });
	}

	// One command line; gives what it printed (empty when nothing).
	public static string run(string command) {
		string[] w = command.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string verb = w.Length > 0 ? w[0] : "", arg = w.Length > 1 ? w[1].Trim() : null;
		string said = null;
		string log = capture(() => {
			switch (verb) {
			case "": break;
			case "tap":
				if (arg == null) { said = "tap what?"; break; }
				said = Engine.Tap(arg);
				Engine.Frame();
				break;
			case "key":
				KeyCode k;
				if (!Enum.TryParse(arg, out k)) { said = "keys: Escape, Space"; break; }
				Engine.Key(k);
				Engine.Frame();
				break;
			case "wait":
				float s;
				if (!float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out s)) { said = "wait SECONDS"; break; }
				Engine.Wait(s);
				break;
			case "show": said = Engine.Show(arg); break;
			case "scene": said = SceneManager.GetActiveScene().buildIndex.ToString(); break;
			case "prefs":
				// The engine keeps them in prefs.txt, one `key = 5` or `key = "text"` a line.
				string file = Path.Combine(data, "prefs.txt");
				if (File.Exists(file))
					foreach (string l in File.ReadAllLines(file)) said += l.Replace(" = \"", "=").TrimEnd('"').Replace(" = ", "=") + "\n";
				break;
			case "quit": over = true; break;
			default: said = "commands: tap NAME|PARENT/NAME, key Escape|Space, wait SECONDS, show [NAME], scene, prefs, quit"; break;
			}
		});
		if (Engine.quit) over = true;
		if (!string.IsNullOrEmpty(said)) log += said.TrimEnd('\n') + "\n";
		return log;
	}

	static string capture(Action a) {
		TextWriter old = Engine.output;
		StringWriter sw = new StringWriter();
		Engine.output = sw;
		try { a(); } finally { Engine.output = old; }
		return sw.ToString();
	}

	static void Main(string[] args) {
		int scene = 0;
		string dir = "save";
		for (int i = 0; i + 1 < args.Length; i++) {
			if (args[i] == "--scene") scene = int.Parse(args[++i]);
			else if (args[i] == "--data") dir = args[++i];
		}
		Console.Write(start(dir, scene));
		string line;
		while (!over && (line = Console.ReadLine()) != null) Console.Write(run(line));
	}
}
