// The start: does the host's part for the game's scripts. It builds the street scene (Street.cs), then
// plays it from lines typed on standard input: keys, contacts, button clicks and waits, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main builds the street with the tick count as seed, so runs differ, then feeds each input line
/// to Do until input ends or a line reads quit. Do turns a line into engine calls, runs frames and
/// answers with Screen. Any exception, such as a number that does not parse, is printed as an error
/// and reading goes on.
/// </summary>
public static class Program {
	static readonly string[] keys = { "a", "d", "s", "w", "space", "f", "r", "p" };
	static readonly string[] buttons = { "StartGame", "Restart", "Open", "Close" };
	static readonly string[] animations = { "Walk", "Prepare", "Shoot", "Run", "mommyPram", "umbrella", "Bike", "kid", "soupGuy", "Lick" };

	public static void Main () {
		Street.Build (Environment.TickCount);
		Console.WriteLine ("Commands: a d s w space f r p [frames] | hit A B | click StartGame|Restart|Open|Close | wait S | look NAME | quit");
		Console.WriteLine (Screen ());
		for (string line = Console.ReadLine (); line != null && line.Trim () != "quit"; line = Console.ReadLine ()) {
			try {
				Console.WriteLine (Do (line));
			} catch (Exception error) {
				Console.WriteLine ("error: " + error.Message);
			}
		}
	}

	// Plays one command and tells what it shows.
	public static string Do (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.FirstOrDefault () ?? "";
		if (keys.Contains (command)) {
			// Holds the key for the given number of frames, then releases it and runs one more
			// frame, so GetKeyDown sees the first frame and GetKeyUp the extra one: "d 10" runs 11
			// frames with d held in the first 10.
			int frames = words.Length > 1 ? int.Parse (words [1]) : 1;
			Engine.Hold (command);
			Frames (frames);
			Engine.Release (command);
			Frames (1);
		} else if (command == "hit" && words.Length == 3) {
			GameObject a = GameObject.Find (words [1]);
			GameObject b = GameObject.Find (words [2]);
			if (a == null || b == null) {
				// Find sees only live objects, so an inactive object or a prefab counts as missing
				// too.
				return "no active object named " + (a == null ? words [1] : words [2]);
			}
			Engine.Contact (a, b);
			Frames (1);
		} else if (command == "click" && words.Length == 2 && buttons.Contains (words [1])) {
			GameObject.Find ("Canvas").SendMessage (words [1]);
			Frames (1);
		} else if (command == "wait" && words.Length == 2) {
			// Seconds become frames at 60 a second, rounded: "wait 0.5" runs 30 frames. The
			// invariant culture reads the decimal point the same in every locale.
			Frames ((int)Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) * 60));
		} else if (command == "look" && words.Length == 2) {
			// Matches by prefix, so a person's name also lists its parts that Street names after
			// it, such as PunkWalker and PunkHead.
			return string.Concat (Engine.Scene.Where (o => o.name.StartsWith (words [1])).Select (o => o.name + " " + o.transform.position + Animations (o) + "\n")) + Screen ();
		} else {
			return "unknown command: " + line;
		}
		return Screen ();
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Frame ();
		}
	}

	static string Animations (GameObject gameObject) {
		Animator animator = gameObject.GetComponent<Animator> ();
		return animator == null ? "" : string.Concat (animations.Where (animator.GetBool).Select (name => " " + name));
	}

	static string Label (string name) => GameObject.Find (name)?.GetComponent<Text> ().text ?? "-";

	// One line of what the screen shows and the speakers play.
	public static string Screen () {
		GameObject list = GameObject.Find ("ToPooList");
		AudioSource music = GameObject.Find ("music").GetComponent<AudioSource> ();
		// A mark is any GameObject field whose name holds an underscore and whose object has its
		// own active flag set, whatever its parents are.
		List<string> marks = typeof (toPooScript).GetFields ()
			.Where (f => f.FieldType == typeof (GameObject) && f.Name.Contains ('_') && ((GameObject)f.GetValue (list.GetComponent<toPooScript> ())).active)
			.Select (f => f.Name).ToList ();
		return "score " + Label ("ScoreText") + " | combo " + Label ("Combo") + " | droppings " + Label ("PoopsRemaining")
			+ " | bombs " + Label ("BombsRemaining")
			+ (GameObject.Find ("StartMenu") != null ? " | start menu" : "")
			+ (list.transform.position.x < 9999 ? " | checklist" : "")
			+ (GameObject.Find ("EndScreen") != null ? " | end screen, final score " + Label ("EndScore") : "")
			+ (marks.Count > 0 ? " | shown: " + string.Join (" ", marks) : "")
			+ (music.isPlaying ? " | music at " + music.volume.ToString (CultureInfo.InvariantCulture) : "");
	}
}
