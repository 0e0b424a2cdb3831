using System;
using System.Globalization;
using UnityEngine;

// The start: loads the first scene (or the one named on the command line), then runs the frames
// between the commands typed on standard input, one a line, as the Unity player would.
public static class Program
{
	static float F (string s)
	{
		// Invariant culture, so "0.5" parses as one half whatever the machine's locale.
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static string R (Rect r)
	{
		// At most one decimal is kept; for example, a width of 12.34 prints as 12.3.
		return string.Format (CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", r.x, r.y, r.width, r.height);
	}

	public static void Main (string[] args)
	{
		Scenes.Register ();
		Host.LoadScene (args.Length > 0 ? args [0] : "MAIN_MENU");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] w = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w [0].StartsWith ("#")) {
				continue;
			}
			// A missing word or a bad number echoes the line back after "? " and the loop reads
			// on; other exceptions are not caught here.
			try {
				Run (w);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine ("? " + line);
			}
		}
	}

	static void Run (string[] w)
	{
		switch (w [0]) {
		case "wait":
			Host.Run (F (w [1]));
			break;
		case "tap":
			Host.Tap (F (w [1]), F (w [2]));
			break;
		case "hold":
			Host.Hold (F (w [1]), F (w [2]), F (w [3]));
			break;
		case "back":
			Host.Back ();
			break;
		case "tilt":
			Host.Tilt (F (w [1]));
			break;
		case "screen":
			foreach (Host.Draw d in Host.Draws) {
				Console.WriteLine ("{0} {1} {2}", d.Kind, d.Text, R (d.Rect));
			}
			if (UIButtonManager.SharedInstance != null) {
				foreach (var seen in Host.Seen (UIButtonManager.SharedInstance.UICamera)) {
					Console.WriteLine ("3d {0} {1}", seen.Key.tag, R (seen.Value));
				}
			}
			break;
		case "prefs":
			foreach (var pref in Host.Prefs) {
				Console.WriteLine ("{0} = {1}", pref.Key, pref.Value);
			}
			break;
		case "find":
			// The rest of the line is the name, so names containing spaces can be found.
			string name = string.Join (" ", w, 1, w.Length - 1);
			GameObject go = Host.FindAny (name);
			Console.WriteLine (go == null ? name + " not found" : string.Format ("{0} {1} active={2}", name, go.transform.position, go.activeInHierarchy));
			break;
		case "send":
			Host.Send (w [1], w [2], w.Length > 3 ? w [3] : "");
			break;
		default:
			Console.WriteLine ("? " + string.Join (" ", w));
			break;
		}
	}
}
