using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the host's part on the engine stand-in: opens a scene, feeds the player's commands as mouse
/// and keyboard input, and prints what the screen shows. Debug.Log goes to standard error.
/// </summary>
public static class Program {
	public static void Main(string[] args) {
		Scenes.Register();
		Start(args.Length > 0 ? args[0] : "title");
		Console.Write(Screen());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			if (line.Trim() == "") continue;
			Console.WriteLine("> " + line.Trim());
			Console.Write(Command(line) ? Screen() : "unknown command or target: " + line.Trim() + "\n");
		}
	}

	public static void Start(string scene) {
		Engine.LoadLevel(scene);
		Engine.Frame();
	}

	/// <summary>Runs one command; false when it names no command, button or field.</summary>
	public static bool Command(string line) {
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		GUI.Item target;
		switch (words[0]) {
			case "click":
				target = Engine.drawn.LastOrDefault(i => i.kind == "Button" && i.text == arg);
				if (target == null) return false;
				Engine.Click(target.rect.x + target.rect.width / 2, target.rect.y + target.rect.height / 2);
				// One frame takes the click, the next draws what it changed.
				Engine.Frame();
				Engine.Frame();
				break;
			case "type":
				target = Engine.drawn.LastOrDefault(i => i.kind == "TextArea");
				if (target == null) return false;
				Engine.Click(target.rect.x + target.rect.width / 2, target.rect.y + target.rect.height / 2);
				Engine.Type(new string('\b', target.text.Length) + arg);
				Engine.Frame();
				break;
			case "drag":
				Engine.mouseDown = true;
				foreach (string cell in arg.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
					string[] xy = cell.Split(',');
					Engine.pointer = new Vector3(int.Parse(xy[0]), int.Parse(xy[1]), 0);
					Wait(0.1f);
				}
				Engine.mouseDown = false;
				Engine.Frame();
				break;
			case "wait":
				Wait(float.Parse(arg, CultureInfo.InvariantCulture));
				break;
			default:
				return false;
		}
		return true;
	}

	public static void Wait(float seconds) {
		for (int f = (int)Math.Round(seconds / Engine.step); f > 0; f--) Engine.Frame();
	}

	/// <summary>
	/// What the GUI drew in the last frame, then the board top row first: each cell shows its piece's
	/// initial (P the player's, M the monster's), [ ] round the current chain, &lt; &gt; round the
	/// monster's block and ( ) round the player's tile in match3old.
	/// </summary>
	public static string Screen() {
		StringBuilder screen = new StringBuilder("-- time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "\n");
		foreach (GUI.Item item in Engine.drawn) screen.Append("  " + item + "\n");
		BoxCollider[] pieces = UnityEngine.Object.FindObjectsOfType<BoxCollider>();
		if (pieces.Length == 0) return screen.ToString();
		AI ai = UnityEngine.Object.FindObjectOfType<AI>();
		Match3Old match = UnityEngine.Object.FindObjectOfType<Match3Old>();
		List<Transform> selected = typeof(BlockOld).GetFields(BindingFlags.Public | BindingFlags.Static)
			.Where(f => f.FieldType == typeof(Transform)).Select(f => (Transform)f.GetValue(null)).ToList();
		Dictionary<int, string> cells = new Dictionary<int, string>();
		foreach (BoxCollider piece in pieces) {
			GameObject g = piece.gameObject;
			int x = (int)Math.Round(piece.transform.position.x), y = (int)Math.Round(piece.transform.position.y);
			if (x < 0 || x > 5 || y < 0 || y > 6) continue;
			IDmach3 id = g.GetComponent<IDmach3>();
			string shown = g.name.Substring(0, 1);
			if (id && id.matched || selected.Any(t => t && t.gameObject == g)) shown = "[" + shown + "]";
			else if (ai && ai.enemyPosition && ai.enemyPosition.gameObject == g || match && match.enemyPosition && match.enemyPosition.gameObject == g) shown = "<" + shown + ">";
			else if (match && match.Position && match.Position.gameObject == g) shown = "(" + shown + ")";
			else shown = " " + shown + " ";
			cells[y * 6 + x] = shown;
		}
		for (int y = 6; y >= 0; y--) {
			screen.Append("  " + y + " ");
			for (int x = 0; x < 6; x++) screen.Append(cells.ContainsKey(y * 6 + x) ? cells[y * 6 + x] : " . ");
			screen.Append("\n");
		}
		screen.Append("     0  1  2  3  4  5\n");
		return screen.ToString();
	}
}
