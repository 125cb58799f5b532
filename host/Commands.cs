using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The typed commands that stand in for touches and a screen: frames N, click PATH,
/// swap X Y DIR, tap X Y (touch a cube without a drag), key escape, show [PATH], quit. A wrong
/// path or cell prints an error line.
/// </summary>
public static class Commands
{
	// Runs one command line; false when the game is to end.
	public static bool Run(string line, TextWriter output)
	{
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		switch (words[0].ToLowerInvariant())
		{
			case "frames":
				int n = 60;
				if (words.Length > 1 && !int.TryParse(words[1], out n)) return Error(output, "frames takes a number");
				EngineLoop.RunFrames(n);
				break;
			case "click":
				if (words.Length < 2) return Error(output, "click takes a scene path");
				GameObject target = Find(string.Join(" ", words.Skip(1)));
				if (target == null) return Error(output, "no active object at '" + string.Join(" ", words.Skip(1)) + "'");
				// NGUI's camera only hits what is on the screen.
				if (!OnScreen(target.transform)) return Error(output, "'" + PathOf(target.transform) + "' is not on the screen");
				Touch(target, Vector2Zero);
				break;
			case "swap":
				int x, y;
				if (words.Length < 4 || !int.TryParse(words[1], out x) || !int.TryParse(words[2], out y)) return Error(output, "swap takes X Y up|down|left|right");
				Vector2 drag;
				if (!Directions.TryGetValue(words[3].ToLowerInvariant(), out drag)) return Error(output, "direction is up, down, left or right");
				GameObject cube = Scene.CubeAt(x, y);
				if (cube == null) return Error(output, "no cube at " + x + " " + y);
				Touch(cube, drag);
				break;
			case "tap":
				if (words.Length < 3 || !int.TryParse(words[1], out x) || !int.TryParse(words[2], out y)) return Error(output, "tap takes X Y");
				cube = Scene.CubeAt(x, y);
				if (cube == null) return Error(output, "no cube at " + x + " " + y);
				Touch(cube, Vector2Zero);
				break;
			case "key":
				if (words.Length < 2 || words[1].ToLowerInvariant() != "escape") return Error(output, "key takes escape");
				EngineLoop.PressKey(KeyCode.Escape);
				EngineLoop.RunFrames(2);
				break;
			case "show":
				Show(output, words.Length > 1 ? string.Join(" ", words.Skip(1)) : null);
				break;
			case "quit":
				return false;
			default:
				return Error(output, "unknown command '" + words[0] + "' (frames N, click PATH, swap X Y DIR, tap X Y, key escape, show [PATH], quit)");
		}
		foreach (var e in EngineLoop.Errors) output.WriteLine("error in the game: " + e);
		EngineLoop.Errors.Clear();
		return !EngineLoop.QuitRequested;
	}

	static readonly Vector2 Vector2Zero = new Vector2(0, 0);

	// A drag of 40 pixels, in NGUI's screen axes (y up).
	static readonly Dictionary<string, Vector2> Directions = new Dictionary<string, Vector2>
	{
		{ "up", new Vector2(0, 40) }, { "down", new Vector2(0, -40) }, { "left", new Vector2(-40, 0) }, { "right", new Vector2(40, 0) },
	};

	static bool Error(TextWriter output, string message)
	{
		output.WriteLine("error: " + message);
		return true;
	}

	// NGUI's touch: press, drag when the finger moves, release, and a click when it did not move.
	public static void Touch(GameObject go, Vector2 drag)
	{
		UICamera.Notify(go, "OnPress", true);
		bool moved = drag.x != 0 || drag.y != 0;
		if (moved) UICamera.Notify(go, "OnDrag", drag);
		UICamera.Notify(go, "OnPress", false);
		if (!moved) UICamera.Notify(go, "OnClick", null);
	}

	public static string PathOf(Transform t)
	{
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}

	static IEnumerable<Transform> ActiveTree(Transform t)
	{
		if (!t.gameObject.activeInHierarchy) yield break;
		yield return t;
		foreach (Transform child in t)
			foreach (var d in ActiveTree(child)) yield return d;
	}

	static IEnumerable<Transform> ActiveObjects()
	{
		return EngineLoop.RootObjects.SelectMany(r => ActiveTree(r.transform));
	}

	// The active object at a full scene path, or else the first whose path ends with the given one.
	public static GameObject Find(string path)
	{
		path = path.Trim('/');
		Transform hit = ActiveObjects().FirstOrDefault(t => PathOf(t) == path)
			?? ActiveObjects().FirstOrDefault(t => PathOf(t).EndsWith("/" + path));
		return hit == null ? null : hit.gameObject;
	}

	// What a player would see: the active views and windows, and every visible label and sprite.
	public static void Show(TextWriter output, string under)
	{
		output.WriteLine("views: " + string.Join(", ", Scene.ActiveViews()));
		if (under == null || under == "board") ShowBoard(output);
		foreach (var t in ActiveObjects())
		{
			string path = PathOf(t);
			if (under != null && !path.Contains(under) || !OnScreen(t) || path.Contains("/Board/")) continue;
			var label = t.GetComponent(typeof(UILabel)) as UILabel;
			if (label != null && label.alpha > 0 && label.text != "") output.WriteLine("label  " + path + ": " + label.text.Replace("\n", " / "));
			var sprite = t.GetComponent(typeof(UISprite)) as UISprite;
			if (sprite != null && sprite.alpha > 0 && sprite.spriteName != "") output.WriteLine("sprite " + path + ": " + sprite.spriteName);
		}
	}

	// The board's cubes by type code, top row first (the X of a swap is the row, Y the column).
	static void ShowBoard(TextWriter output)
	{
		// Shown while any cell of the nine visible rows holds a cube.
		if (Scene.Engine == null) return;
		int bottom = Scene.Engine.CurrentWindowStartRow, cols = Scene.Engine.colum;
		if (!Enumerable.Range(0, 9 * cols).Any(i => Scene.CubeAt(bottom + i / cols, i % cols) != null)) return;
		output.WriteLine("board (type of each cube, . for none; X is the row, Y the column):");
		for (int x = Scene.Engine.CurrentWindowStartRow + 8; x >= Scene.Engine.CurrentWindowStartRow; x--)
		{
			var cells = new List<string>();
			for (int y = 0; y < Scene.Engine.colum; y++)
			{
				GameObject cube = Scene.CubeAt(x, y);
				cells.Add(cube == null ? "." : (cube.GetComponent(typeof(GameCube)) as GameCube).GetCubeType().ToString());
			}
			output.WriteLine("  X=" + x + ": " + string.Join(" ", cells.Select(c => c.PadLeft(3))));
		}
	}

	// Inside the screen (in UI units, as MyUIRoot sizes it) and not scaled to nothing.
	static bool OnScreen(Transform t)
	{
		float size = MyUIRoot.GetInstance().UICameraSize();
		Vector3 p = t.position, s = t.lossyScale;
		return s.x != 0 && s.y != 0 && Math.Abs(p.x) <= Screen.width * size / 2 && Math.Abs(p.y) <= Screen.height * size / 2;
	}
}
