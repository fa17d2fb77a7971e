// The host's part, done by Unity in the real game: builds a scene (Scenes.cs), then reads one command a
// line from standard input, feeds it to the engine stand-in as input, runs frames and prints what a
// player would see. See the README for the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

static class Program {
	static void Main (string[] args) {
		// Invariant culture makes float.Parse read a dot as the decimal point and makes the "0.##"
		// and "0.00" formats print one, whatever the machine's locale, so commands and output read
		// the same everywhere.
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Engine.levels = Scenes.Names;
		Engine.build = Scenes.Build;
		// The first command-line argument names the starting level; with none, the menu is loaded.
		Engine.LoadLevel (args.Length > 0 ? args [0] : "Menu");
		Frames (1);
		string line;
		// Reading stops at end of input, or as soon as the engine reports it is quitting, even
		// with lines left.
		while (!Engine.Quitting && (line = Console.ReadLine ()) != null) {
			// There are at most two parts: "click Button Exit" gives the command "click" and the
			// argument "Button Exit", so names with spaces reach Point whole. A blank line leaves
			// an empty first word and is skipped without echo.
			string[] words = line.Trim ().Split (new[] { ' ' }, 2);
			string arg = words.Length > 1 ? words [1] : string.Empty;
			if (words [0] != string.Empty) {
				Console.WriteLine ("> " + line.Trim ());
				Command (words [0], arg);
			}
		}
	}

	static void Command (string command, string arg) {
		// Only axis and pref index these words; the other commands use arg whole.
		string[] args = arg.Split (' ');
		switch (command) {
		case "frames": Frames (int.Parse (arg)); break;
		case "mouse": Input.mousePosition = Point (arg); Frames (1); break;
		case "down": Input.SetMouseButton (int.Parse (arg), true); Frames (1); break;
		case "up": Input.SetMouseButton (int.Parse (arg), false); Frames (1); break;
		// A click is three frames: one with the pointer moved, one with button 0 down and one with
		// it up, so scripts see the press and the release on separate frames.
		case "click":
			Command ("mouse", arg);
			Command ("down", "0");
			Command ("up", "0");
			break;
		case "axis": Input.MoveMouse (float.Parse (args [0]), float.Parse (args [1])); Frames (1); break;
		// The key is down for exactly one frame and is released after it without another frame, so
		// the next command's first frame sees it up.
		case "key": Input.SetKey (Key (arg), true); Frames (1); Input.SetKey (Key (arg), false); break;
		case "hold": Input.SetKey (Key (arg), true); Frames (1); break;
		case "release": Input.SetKey (Key (arg), false); Frames (1); break;
		case "type":
			foreach (char c in arg) {
				// Each character gets its own frame, with inputString holding only that character.
				Input.inputString = c.ToString ();
				Frames (1);
			}
			break;
		// "pref Volume 5" stores the integer 5; "pref Name Ann Lee" fails the integer parse on
		// "Ann" and stores everything after the key and one space, "Ann Lee", as a string.
		case "pref":
			int number;
			if (int.TryParse (args [1], out number)) {
				PlayerPrefs.SetInt (args [0], number);
			} else {
				PlayerPrefs.SetString (args [0], arg.Substring (args [0].Length + 1));
			}
			break;
		// Any argument other than "on" turns fill off, and no frame runs here.
		case "fill": ChartboostAd.Instance ().fill = arg == "on"; break;
		case "screen": Show (); break;
		default: Console.WriteLine ("unknown command: " + command); break;
		}
	}

	static void Frames (int n) {
		// Stops early once the engine quits, so no frames run after quitting.
		for (int i = 0; i < n && !Engine.Quitting; i++) {
			Engine.Frame ();
		}
	}

	/// <summary>
	/// Matching ignores case, so "space" and "Space" give the same key; a name that is not a
	/// KeyCode makes Enum.Parse throw.
	/// </summary>
	static KeyCode Key (string name) { return (KeyCode)Enum.Parse (typeof (KeyCode), name, true); }

	/// <summary>"X Y", or the middle of a named object's GUITexture or 2D box, or of a GUI button by its label.</summary>
	static Vector3 Point (string arg) {
		string[] xy = arg.Split (' ');
		float x, y;
		// Two numbers take priority: "300 200" is a screen point even if an object has that name.
		if (xy.Length == 2 && float.TryParse (xy [0], out x) && float.TryParse (xy [1], out y)) {
			return new Vector3 (x, y, 0);
		}
		// Takes the first object in engine order that has the name and either a GUITexture or a
		// BoxCollider2D; objects with neither are passed over, and a texture is preferred below.
		GameObject go = Engine.Objects.FirstOrDefault (o => o.name == arg && (o.guiTexture || o.GetComponent<BoxCollider2D> ()));
		if (go && go.guiTexture) {
			Rect r = go.guiTexture.pixelInset;
			// Takes the centre of the inset: an inset of (20, 20, 200x100) gives (120, 70).
			return new Vector3 (r.x + r.width / 2, r.y + r.height / 2, 0);
		}
		if (go) {
			// Sprites sit at screen-pixel positions under the 2D camera, so their world position
			// serves as a pointer point.
			return go.transform.position;
		}
		Rect b;
		if (GUI.buttons.TryGetValue (arg, out b)) {
			// Button rectangles count y down from the top and the mouse counts up from the bottom,
			// hence the flip: a button at y 100 with height 40 gives Screen.height - 120.
			return new Vector3 (b.x + b.width / 2, Screen.height - b.y - b.height / 2, 0);
		}
		Console.WriteLine ("nothing named " + arg);
		// Leaves the pointer where it was, so the next frame runs with the old position.
		return Input.mousePosition;
	}

	static void Show () {
		Console.WriteLine ("level " + Application.loadedLevelName + ", time " + Time.time.ToString ("0.00") + ", frame rate cap " + Application.targetFrameRate);
		foreach (GameObject go in Engine.Objects) {
			// Only enabled texts and textures are listed, with newlines written as \n so each
			// element stays on one line.
			if (go.guiText && go.guiText.enabled) {
				Console.WriteLine ("text " + go.name + " \"" + go.guiText.text.Replace ("\n", "\\n") + "\" at " + go.guiText.pixelOffset);
			}
			if (go.guiTexture && go.guiTexture.enabled) {
				Console.WriteLine ("texture " + go.name + " " + (go.guiTexture.texture ? go.guiTexture.texture.name : "none") + " at " + go.guiTexture.pixelInset);
			}
			// Any object with a Rigidbody is reported as a ball and any with a Renderer as a
			// model, so one object can print more than one line.
			if (go.rigidbody) {
				Console.WriteLine ("ball " + go.name + " at " + go.transform.position);
			}
			if (go.renderer) {
				Console.WriteLine ("model " + go.name + " at " + go.transform.position + " turned " + go.transform.rotation.eulerAngles + (go.light ? " light " + go.light.color : ""));
			}
		}
		foreach (string label in GUI.buttons.Keys) {
			Console.WriteLine ("button \"" + label + "\" at " + GUI.buttons [label]);
		}
	}
}
