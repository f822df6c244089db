// Stand-in of the Unity engine (UnityEngine): time, screen, input, log, saved settings and the app.
// A 1280 x 720 screen that shows nothing; logs and opened URLs are printed to Engine.output.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		// One frame.
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public enum KeyCode { Escape = 27, Space = 32 }

	public static class Input {
		// True in the frame after the host pressed the key (Engine.Key).
		public static bool GetKeyUp(KeyCode key) { return Engine.keysNow.Contains(key); }
	}

	public static class Debug {
		public static void Log(object message) { Engine.output.WriteLine("log: " + (message ?? "Null")); }
	}

	// Kept in persistentDataPath/prefs.txt, one `key = 5` or `key = "text"` a line, written at each Set.
	public static class PlayerPrefs {
		static Dictionary<string, object> data = new Dictionary<string, object>();
		static string file { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		public static int GetInt(string key) { object v; return data.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return data.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { data[key] = value; save(); }
		public static void SetString(string key, string value) { data[key] = value; save(); }

		internal static void load() {
			data.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file)) {
				int k = line.IndexOf(" = ");
				if (k < 0) continue;
				string v = line.Substring(k + 3);
				if (v.StartsWith("\"")) data[line.Substring(0, k)] = v.Substring(1, v.Length - 2);
				else data[line.Substring(0, k)] = int.Parse(v, CultureInfo.InvariantCulture);
			}
		}

		static void save() {
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, data.Keys.OrderBy(k => k, System.StringComparer.Ordinal).Select(k =>
				k + " = " + (data[k] is int ? ((int)data[k]).ToString(CultureInfo.InvariantCulture) : "\"" + data[k] + "\"")));
		}
	}

	public static class Application {
		public static string persistentDataPath { get; internal set; }
		// No browser: the URL is printed.
		public static void OpenURL(string url) { Engine.output.WriteLine("url: " + url); }
		// The host ends (Engine.quit).
		public static void Quit() { Engine.quit = true; }
	}
}
