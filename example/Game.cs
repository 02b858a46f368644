/*
 * The host's part: boots level 0 and runs frames from typed commands (see README.md).
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class Game
{
	/// <summary>
	/// Boot builds the level by calling LevelBuilder, so the builder has to be set before Boot
	/// runs.
	/// </summary>
	public Game ()
	{
		Engine.LevelBuilder = Scenes.Build;
		Engine.Boot (0);
	}

	/// <summary>Runs one command line; false once the program should end.</summary>
	public bool Command (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Each word after the command is parsed with the invariant culture, and a word that is not
		// a number becomes NaN, so it still counts toward the n.Length checks below: "click 10 x"
		// gives n = {10, NaN} and passes.
		float[] n = w.Skip (1).Select (s => float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray ();
		switch (w.FirstOrDefault ()) {
		// This case is reached when the line is empty or holds only spaces.
		case null:
			return true;
		case "quit":
			return false;
		case "screen":
			// No frame runs here; the command lists what the last frame drew that overlaps the
			// screen.
			foreach (DrawnElement e in GUI.Drawn.Where (e => e.rect.x < Engine.Width && e.rect.y < Engine.Height && e.rect.x + e.rect.width > 0 && e.rect.y + e.rect.height > 0))
				Console.WriteLine (Describe (e));
			return true;
		case "click" when n.Length == 2:
			// Because && stops early, a quit during the press skips the release.
			return Press (n[0], n[1]) && Release ();
		case "drag" when n.Length == 4:
			if (!Press (n[0], n[1]))
				return false;
			// The pointer moves in ten held frames of even steps: "drag 0 0 100 0" gives x = 10,
			// 20, … 100, and the release happens at the end point.
			for (int i = 1; i <= 10; i++)
				if (!Frame (new Vector2 (n[0] + (n[2] - n[0]) * i / 10, n[1] + (n[3] - n[1]) * i / 10), true))
					return false;
			return Release ();
		case "type" when w.Length > 1:
			// The text starts one character past "type", so inner spaces are kept; each character
			// gets its own frame because Frame clears Typed when it ends.
			foreach (char c in line.Substring (line.IndexOf ("type", StringComparison.Ordinal) + 5)) {
				Engine.Typed = c;
				if (!Frame (Engine.Pointer, Engine.PointerHeld))
					return false;
			}
			return true;
		case "key" when w.Length == 2 && Enum.TryParse (w[1], out KeyCode key):
			Engine.Key = key;
			return Frame (Engine.Pointer, Engine.PointerHeld);
		case "wait" when n.Length == 1:
			// The frame count is the seconds divided by FrameTime, then rounded: "wait 1" at 1/30
			// runs 30 frames, and "wait 0.01" runs none.
			for (int i = 0; i < Math.Round (n[0] / Engine.FrameTime); i++)
				if (!Frame (Engine.Pointer, Engine.PointerHeld))
					return false;
			return true;
		}
		// This is also reached when a known command has the wrong number of arguments and its when
		// guard fails.
		Console.WriteLine ("unknown command: " + line);
		return true;
	}

	bool Press (float x, float y) => Frame (new Vector2 (x, y), true);
	bool Release () => Frame (Engine.Pointer, false);

	/// <summary>One frame with the pointer there; false once the game has quit.</summary>
	static bool Frame (Vector2 pointer, bool held)
	{
		Engine.Pointer = pointer;
		Engine.PointerHeld = held;
		Engine.Frame ();
		return !Engine.QuitRequested;
	}

	/// <summary>Kind, rect, then the text, texture or [style], and the colour when not white.</summary>
	static string Describe (DrawnElement e)
	{
		var s = new StringBuilder (FormattableString.Invariant ($"{e.kind} {Math.Round (e.rect.x)} {Math.Round (e.rect.y)} {Math.Round (e.rect.width)} {Math.Round (e.rect.height)} "));
		if (!string.IsNullOrEmpty (e.text)) {
			s.Append ('"');
			foreach (char c in e.text)
				s.Append (c == '\n' ? "\\n" : c > 126 ? $"\\u{(int)c:X4}" : c.ToString ());
			s.Append ('"');
		} else
			s.Append (e.image ? e.image.name : string.IsNullOrEmpty (e.style) ? "" : "[" + e.style + "]");
		if (e.color.r != 1 || e.color.g != 1 || e.color.b != 1 || e.color.a != 1)
			s.Append (" colour " + e.color);
		return s.ToString ();
	}
}
