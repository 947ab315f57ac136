using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one static frame loop, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes and drives them through its commands, as a player would.</summary>
static class Play {
	static Play() { Scenes.Register(); }

	/// <summary>Opens the scene with a repeatable draw and a saved time limit.</summary>
	public static void Start(string scene, int seed = 1, int timeLimit = 100) {
		Random.seed = seed;
		PlayerPrefs.SetInt("timeLimit", timeLimit);
		Program.Start(scene);
	}
	public static void Do(string command) { Assert.True(Program.Command(command), command); }
	public static List<string> Drawn(string kind) { return Engine.drawn.Where(i => i.kind == kind).Select(i => i.text).ToList(); }
	public static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
	public static T[] All<T>() where T : Object { return Object.FindObjectsOfType<T>(); }

	/// <summary>The board's block at cell (x, y).</summary>
	public static IDmach3 At(int x, int y) { return All<Block>().Select(b => b.GetComponent<IDmach3>()).Single(b => b.x == x && b.y == y); }

	/// <summary>Two side by side blocks of one colour, and a neighbour of the second of another colour, none the monster's.</summary>
	public static IDmach3[] Pair(string colour = null) {
		AI ai = Find<AI>();
		for (int x = 0; x < 5; x++)
			for (int y = 0; y < 6; y++) {
				IDmach3 a = At(x, y), b = At(x + 1, y);
				if (a.tag != b.tag || colour != null && a.tag != colour || a == ai.enemyPosition || b == ai.enemyPosition) continue;
				IDmach3 c = All<IDmach3>().FirstOrDefault(o => o.tag != a.tag && o.tag != "Player" && o.tag != "Monster" && o != ai.enemyPosition && o.x == x + 1 && System.Math.Abs(o.y - y) == 1);
				if (c != null) return new[] { a, b, c };
			}
		return null;
	}
	public static string Cells(params IDmach3[] blocks) { return string.Join(" ", blocks.Select(b => b.x + "," + b.y)); }
}
