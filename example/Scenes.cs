using UnityEngine;

/// <summary>
/// Builds each scene the way the Unity scene would hold it: its objects, their inspector values and
/// the prefabs they are given.
/// </summary>
public static class Scenes {
	public static void Register() {
		Engine.AddLevel("title", Title);
		Engine.AddLevel("game", Game);
		Engine.AddLevel("match3old", Match3OldScene);
	}

	public static void Title() {
		titleGUI title = new GameObject("Title").AddComponent<titleGUI>();
		// The rules panel sits centred a little above the middle; the field lies below the fifth rule.
		title.rulesRect = new Rect(0.5f, 0.45f, 300, 400);
		title.textAreaRect = new Rect(0.5f, 0.93f, 60, 25);
		title.leftRightYbuttOffset = new Vector3(0.25f, 0.75f, 0.85f);
		title.bottomButtSize = new Vector2(120, 40);
	}

	public static void Game() {
		Board board = new GameObject("Board").AddComponent<Board>();
		board.blkHolder = Engine.Prefab("blkHolder").transform;
		board.blocks = Blocks();
		board.players = Pieces();
		board.matOvers = new Material[8];
		for (int i = 0; i < 8; i++)
			board.matOvers[i] = new Material { name = colourNames[i / 2] + (i % 2 == 1 ? " matched" : ""), color = colours[i / 2] };
		new GameObject("proxCheck").AddComponent<proxCheck>();
		typeManager tm = new GameObject("typeManager").AddComponent<typeManager>();
		tm.pFX = Engine.Prefab("pFX");
		tm.pFX.AddComponent<ParticleRenderer>();
		tm.pFX.AddComponent<ParticleAnimator>();
		tm.bTypePA = new Color[] { colours[0], Color.white };
		tm.gTypePA = new Color[] { colours[1], Color.white };
		tm.rTypePA = new Color[] { colours[2], Color.white };
		tm.yTypePA = new Color[] { colours[3], Color.white };
		tm.playerTypePA = new Color[] { Color.white, Color.black };
		tm.monsterTypePA = new Color[] { Color.red, Color.black };
		new GameObject("blockMoveManager").AddComponent<blockMoveManager>();
		gameGUI hud = new GameObject("gameGUI").AddComponent<gameGUI>();
		// Before the battle the boxes sit in the top corners; during it they move to the middle.
		hud.offsetsXPlayer = new float[] { 0.1f, 0.3f };
		hud.offsetsYPlayer = new float[] { 0.05f, 0.4f };
		hud.offsetsXMonster = new float[] { 0.9f, 0.7f };
		hud.offsetsYMonster = new float[] { 0.05f, 0.4f };
		hud.playerRect = new Rect(0, 10, 100, 50);
		hud.monsterRect = new Rect(0, 10, 100, 50);
		hud.battleBG = new Texture2D(1, 1) { name = "battleBG" };
		hud.leftRightYbuttOffset = new Vector3(0.25f, 0.5f, 0.85f);
		hud.bottomButtSize = new Vector2(120, 40);
		gameTimer timer = new GameObject("gameTimer").AddComponent<gameTimer>();
		timer.gameTimerRect = new Rect(0.5f, 0.03f, 140, 30);
	}

	public static void Match3OldScene() {
		Match3Old match = new GameObject("Match3Old").AddComponent<Match3Old>();
		match.blocks = Blocks();
		match.players = Pieces();
	}

	static string[] colourNames = { "Blue", "Green", "Red", "Yellow" };
	static Color[] colours = { new Color(0, 0, 1), new Color(0, 1, 0), new Color(1, 0, 0), new Color(1, 0.92f, 0.016f) };

	/// <summary>The four cube prefabs in the order Blue, Green, Red, Yellow.</summary>
	static Transform[] Blocks() {
		Transform[] blocks = new Transform[4];
		for (int i = 0; i < 4; i++) blocks[i] = Cube(colourNames[i], colours[i]);
		return blocks;
	}

	/// <summary>The Player and Monster piece prefabs.</summary>
	static Transform[] Pieces() {
		return new Transform[] { Cube("Player", Color.white), Cube("Monster", Color.black) };
	}

	static Transform Cube(string name, Color colour) {
		GameObject cube = Engine.Prefab(name);
		cube.AddComponent<Renderer>().material = new Material { name = name, color = colour };
		cube.AddComponent<BoxCollider>();
		return cube.transform;
	}
}
