/*
 * Drives each job of the example end to end through Play. Every test opens a scene with
 * Play.Start, which seeds the random draw and saves a time limit. It then issues player commands
 * through Play.Do and checks what Engine drew or what the scene's components hold. The engine and
 * PlayerPrefs are static and shared, so each test starts its own scene rather than relying on an
 * earlier one. Game-scene tests that drag first wait, as BoardSetUp shows, until the blocks have
 * fallen from y + 7 to their cells.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/jobs.md, through the scenes as the example builds them.</summary>
public class JobTests {
	[Fact]
	public void TitleRulesAndPlay() {
		Play.Start("title", 1, 7);
		Assert.Equal(new[] { "titlePage" }, Play.Drawn("DrawTexture"));
		Assert.Equal(new[] { "Play", "Rules" }, Play.Drawn("Button"));
		Play.Do("click Rules");
		// Rule lines are counted by their shape, a digit followed by a dash, so the count does not
		// depend on their wording.
		Assert.Equal(5, Play.Drawn("Label").Count(l => l.Length > 1 && char.IsDigit(l[0]) && l[1] == '-'));
		// The field shows 30 although Start saved 7, so the rules page does not start from the
		// saved limit.
		Assert.Equal(new[] { "30" }, Play.Drawn("TextArea"));
		Play.Do("type 1234");
		// Typing 1234 leaves 123: the fourth character is dropped.
		Assert.Equal(new[] { "123" }, Play.Drawn("TextArea"));
		// Title sits where Rules is drawn on the title page: the one click presses Title only.
		Play.Do("click Title");
		// Only the title texture is drawn again, so the click left the rules page.
		Assert.Equal(new[] { "titlePage" }, Play.Drawn("DrawTexture"));
		Play.Do("click Rules");
		// The saved 45 below shows that reopening Rules does not keep the earlier 123 in the
		// field.
		Play.Do("type 45");
		Play.Do("click Play");
		Assert.NotNull(Play.Find<Board>());
		// Play saved the typed 45 over the 7 that Start stored.
		Assert.Equal(45, PlayerPrefs.GetInt("timeLimit"));

		Play.Start("title", 1, 7);
		Play.Do("click Play");
		Assert.NotNull(Play.Find<Board>());
		// Without a visit to Rules, Play keeps the limit already saved.
		Assert.Equal(7, PlayerPrefs.GetInt("timeLimit"));

		// A first-time player's Play on the title page plays to the 30 that the rules page shows.
		Play.Start("title");
		// The key is deleted after Start, because Start itself saves a limit.
		PlayerPrefs.DeleteKey("timeLimit");
		Play.Do("click Play");
		Assert.Equal(30, Play.Find<gameTimer>().timeLimit);
	}

	[Fact]
	public void BoardSetUp() {
		Play.Start("game");
		respawnBlk[] holders = Play.All<respawnBlk>();
		// The holders come back in ThisPos order 0 to 35, with pos = 6 * x + y, so cell (2, 3) is
		// pos 15.
		Assert.Equal(Enumerable.Range(0, 36), holders.Select(h => h.ThisPos));
		Assert.All(holders, h => Assert.Equal(6 * h.ThisX + h.ThisY, h.ThisPos));
		Block[] blocks = Play.All<Block>();
		Assert.Equal(36, blocks.Length);
		string[] tags = { "Blue", "Green", "Red", "Yellow" };
		foreach (Block b in blocks) {
			IDmach3 id = b.GetComponent<IDmach3>();
			// An ID indexes the tag table: 0 is Blue, 1 Green, 2 Red and 3 Yellow.
			Assert.Equal(tags[id.ID], b.tag);
			// Each block starts 7 units above its own cell.
			Assert.Equal(id.y + 7, b.transform.position.y);
			Assert.NotNull(b.GetComponent<blockMove>());
			// The pulser stays off until the block is matched, as BlockEffects checks.
			Assert.False(b.GetComponent<pulserMach3>().enabled);
			Assert.NotNull(b.transform.GetComponentInChildren<ParticleAnimator>());
		}
		// The Player and Monster pieces sit on row 6, one above the board's rows 0 to 5.
		Assert.Equal(new Vector3(2, 6, 0).ToString(), GameObject.FindGameObjectWithTag("Player").transform.position.ToString());
		Assert.Equal(new Vector3(3, 6, 0).ToString(), GameObject.FindGameObjectWithTag("Monster").transform.position.ToString());
		// After 2.5 s every block has come to rest on its cell at full scale.
		Play.Do("wait 2.5");
		foreach (Block b in Play.All<Block>()) {
			IDmach3 id = b.GetComponent<IDmach3>();
			Assert.Equal(new Vector3(id.x, id.y, 0).ToString(), b.transform.position.ToString());
			Assert.Equal(id.pos, 6 * id.x + id.y);
			Assert.Equal(Vector3.one.ToString(), b.transform.localScale.ToString());
		}
	}

	[Fact]
	public void ArithmeticChain() {
		Play.Start("game");
		Play.Do("wait 2.5");
		IDmach3[] cells = Play.Pair("Green");
		Play.Do("drag " + Play.Cells(cells[0], cells[1]));
		Assert.True(cells[0].matched && cells[1].matched);
		// Sum 3 = 1 + 2: the first green adds 1 and the second adds the growing amount 2, as
		// RuleTests traces, shown as "+2".
		Assert.Contains("Sum 3", Play.Drawn("Label"));
		Assert.Contains("+2", Play.Drawn("Label"));
	}

	[Fact]
	public void ClearAndRefill() {
		Play.Start("game");
		Play.Do("wait 2.5");
		IDmach3[] cells = Play.Pair();
		// The top block of the cleared column is used to check the fall after the refill.
		IDmach3 above = Play.At(cells[0].x, 5);
		Play.Do("drag " + Play.Cells(cells));
		// A destroyed Unity object converts to false, so both blocks of the pair were cleared.
		Assert.False(cells[0] || cells[1]);
		Assert.True(cells[2].matched);
		// The breaking block stays matched and becomes the selection for the next chain.
		Assert.Equal(cells[2], Play.Find<proxCheck>().previousSel);
		Play.Do("wait 1");
		// The check is skipped when the cleared cell is itself row 5, since then above is the
		// cleared block.
		if (cells[0].y < 5) Assert.Equal(4, above.y);
		Assert.Equal(36, Play.All<Block>().Length);
		// After one second every holder has a child resting on its own cell.
		foreach (respawnBlk h in Play.All<respawnBlk>()) Assert.True(h.child && h.child.x == h.ThisX && h.child.y == h.ThisY);

		// A chain of one block is put back when the next block is of another colour.
		IDmach3 one = cells[2], next = Play.All<IDmach3>().First(o => o.tag != one.tag && o.x == one.x && System.Math.Abs(o.y - one.y) == 1);
		Play.Do("drag " + Play.Cells(one, next));
		Assert.True(one);
		Assert.False(one.matched);
		Assert.Equal("metalBox", one.renderer.material.name);
	}

	[Fact]
	public void MonsterMarker() {
		Play.Start("game");
		AI ai = Play.Find<AI>();
		IDmach3 marked = ai.enemyPosition;
		// The marker is never on row or column 0, which keeps the cells below and to its left on
		// the board for the chain below.
		Assert.InRange(marked.x, 1, 5);
		Assert.InRange(marked.y, 1, 5);
		Assert.Equal(marked.transform, ai.hitArea.parent);
		Assert.Equal(new Vector3(3, 3, .1f).ToString(), ai.hitArea.localScale.ToString());
		Play.Do("wait 2.5");
		Assert.Equal("metalBoxMonster", marked.renderer.material.mainTexture.name);
		// The marker's pos is drawn as the sum to reach.
		Assert.Contains("Sum " + marked.pos, Play.Drawn("Label"));
		Color before = marked.renderer.material.color;
		Play.Do("wait 0.3");
		// The marker's colour changes over time.
		Assert.NotEqual(before, marked.renderer.material.color);

		// Chained and destroyed, the marker is replaced by a new pick.
		IDmach3 below = Play.At(marked.x, marked.y - 1), other = Play.At(marked.x - 1, marked.y - 1);
		below.tag = marked.tag;
		// other takes a colour unlike the marker's, so the chain holds exactly two blocks.
		other.tag = marked.tag == "Red" ? "Green" : "Red";
		System.IO.StringWriter log = new System.IO.StringWriter();
		// Standard error is captured while the marker is cleared, so any logged exception fails
		// the test. It is then restored to the console.
		System.Console.SetError(log);
		Play.Do("drag " + Play.Cells(marked, below, other));
		Play.Do("wait 0.1");
		System.Console.SetError(new System.IO.StreamWriter(System.Console.OpenStandardError()) { AutoFlush = true });
		Assert.False(marked);
		Assert.True(ai.enemyPosition && ai.enemyPosition != marked);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void TimerBattleAndResult() {
		Play.Start("game", 1, 2);
		Play.Do("wait 1.5");
		// With a limit of 2, 1.5 s shows as Game Time 1.
		Assert.Contains("Game Time 1", Play.Drawn("Box"));
		// 3% down the 600-pixel screen.
		Assert.Equal(3, Engine.drawn.Single(i => i.text == "Game Time 1").rect.y, 3);
		// Unity calls OnGUI again for each layout and input event, and those add no game time.
		gameTimer timer = Play.Find<gameTimer>();
		// Thirty extra OnGUI calls are made through reflection, because the method is not public.
		for (int e = 0; e < 30; e++) typeof(gameTimer).GetMethod("OnGUI", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timer, null);
		// The extra calls did not carry the clock to the limit.
		Assert.False(Play.Find<proxCheck>().battleNow);
		// At 2.5 s the limit of 2 has passed and the battle screen is drawn.
		Play.Do("wait 1");
		Assert.Equal(new[] { "battleBG" }, Play.Drawn("DrawTexture"));
		Assert.Contains("0", Play.Drawn("Label"));
		// pos + 5 lies in the winning range pos + 1 to pos + 9 that RuleTests checks.
		Play.Find<proxCheck>().equationSum = Play.Find<AI>().enemyPosition.pos + 5;
		Play.Do("wait 3");
		Assert.Equal(new[] { "youWin" }, Play.Drawn("DrawTexture"));
		Play.Do("click Title");
		Assert.NotNull(Play.Find<titleGUI>());
		// Title loads the title scene and drops the board.
		Assert.Null(Play.Find<Board>());
	}

	[Fact]
	public void BlockEffects() {
		Play.Start("game");
		Play.Do("wait 3");
		typeManager tm = Play.Find<typeManager>();
		IDmach3[] cells = Play.Pair("Green");
		// Only the green pair is dragged, with no breaking block.
		Play.Do("drag " + Play.Cells(cells[0], cells[1]));
		foreach (IDmach3 b in new[] { cells[0], cells[1] }) {
			Assert.True(b.GetComponentInChildren<ParticleRenderer>().enabled);
			// Both blocks share typeManager's green colour animation.
			Assert.Same(tm.gTypePA, b.GetComponentInChildren<ParticleAnimator>().colorAnimation);
			Assert.True(b.GetComponent<pulserMach3>().enabled);
		}
		Assert.False(cells[2].GetComponentInChildren<ParticleRenderer>().enabled);
		// Only the latest block of the chain wears the "Green matched" material.
		Assert.Equal("Green matched", cells[1].renderer.material.name);
		Assert.NotEqual("Green matched", cells[0].renderer.material.name);
		float scale = cells[1].transform.localScale.x;
		Play.Do("wait 0.1");
		// The pulser shrinks the matched block within 0.1 s.
		Assert.True(cells[1].transform.localScale.x < scale);

		Block one = cells[2].GetComponent<Block>();
		one.startDestroy = true;
		Play.Do("wait 0.1");
		// startDestroy hides the block at once but destroys it only about a second later.
		Assert.False(one.renderer.enabled);
		Assert.True(one);
		Play.Do("wait 1");
		Assert.False(one);

		proxCheck pc = Play.Find<proxCheck>();
		pc.destroyAllBlocks = true;
		Play.Do("wait 1.1");
		Assert.False(cells[0] || cells[1]);
		// The destroyAllBlocks flag clears the matched blocks and then turns itself off.
		Assert.False(pc.destroyAllBlocks);

		RotatorMMO spin = Play.At(0, 0).gameObject.AddComponent<RotatorMMO>();
		spin.yR = 90;
		Play.Do("wait 1");
		// A tolerance is used because the rotation is read back as a float.
		Assert.InRange(spin.transform.rotation.eulerAngles.y, 89.9f, 90.1f);
	}

	[Fact]
	public void EarlierMatch3Battle() {
		Play.Start("match3old");
		Match3Old m = Play.Find<Match3Old>();
		Assert.Equal(36, Play.All<BlockOld>().Length);
		// The player starts on tile (0, 0) and the opponent on a tile of kind 3.
		Assert.Equal(new[] { 0, 0 }, new[] { m.Position.x, m.Position.y });
		Assert.Equal(3, m.enemyPosition.ID);
		Assert.All(m.playersSelected, p => Assert.Equal(new[] { 100, 10, 10, 0 }, new[] { p.Health, p.Defense, p.Attack, p.Coins }));
		BlockOld second = Play.All<BlockOld>().Single(b => b.x == 1 && b.y == 0), first = m.Position;
		// The kind is read before the drag destroys the tile.
		int kind = second.ID;
		Play.Do("drag 0,0 1,0");
		PlayerOld me = m.playersSelected[0], foe = m.playersSelected[1];
		// Each entry is zero only for the stat that its kind raises. For example, kind 0 means
		// Defense went from 10 to 12. Only the entry for the dragged tile's kind is asserted.
		int[] expected = { me.Defense - 12, me.Health - 102, foe.Health - 94, me.Coins - 2 };
		Assert.Equal(0, expected[kind]);
		Assert.False(first || second);
		// The player moves to the last tile of the chain, and the cleared tiles are refilled to
		// 36.
		Assert.Equal(new[] { 1, 0 }, new[] { m.Position.x, m.Position.y });
		Assert.Equal(36, Play.All<BlockOld>().Length);
		Assert.Contains("Combo 0", Play.Drawn("Label"));
		Assert.Contains("Health " + me.Health, Play.Drawn("Label"));

		BlockOld enemyBefore = m.enemyPosition;
		Play.Do("wait 1.5");
		// Within 1.5 s the opponent has moved to another tile.
		Assert.NotEqual(enemyBefore, m.enemyPosition);

		// The enemy reaching the player rebuilds the level, with the exit off the player's cell.
		BlockOld[] before = Play.All<BlockOld>();
		m.enemyPosition = m.Position;
		Random.seed = 1; // the exit's first draw is (1, 0), the player's cell
		Play.Do("wait 0.02");
		Assert.All(before, b => Assert.False(b));
		Assert.Equal(36, Play.All<BlockOld>().Length);
		Assert.True(m.Position);
		Assert.NotEqual((m.Position.x, m.Position.y), (m.enemyPosition.x, m.enemyPosition.y));
	}

	[Fact]
	public void PieceHelpersOnLivePieces() {
		Play.Start("game");
		Play.Do("wait 2.5");
		Player player = Play.Find<Player>();
		IDmach3 me = player.GetComponent<IDmach3>();
		// Holders come back in ThisPos order, so index 8 is cell (1, 2), since 8 = 6 * 1 + 2.
		respawnBlk spawn = Play.All<respawnBlk>()[8];
		spawn.ThisID = 2;
		player.playerSpawnPnt = spawn;
		player.loadPos();
		Assert.Equal((spawn.ThisX, spawn.ThisY, 2), (me.x, me.y, me.ID));
		// The marker's pick on the player's cell takes the block there.
		AI ai = Play.Find<AI>();
		// The marker is cleared so that assignMonster makes a fresh pick.
		ai.enemyPosition = null;
		Random.seed = 39; // draws (1, 2)
		ai.assignMonster();
		Assert.Same(Play.At(1, 2), ai.enemyPosition);

		Play.At(1, 2).matched = true;
		player.newPlayerPosition();
		// Pos 9 is (1, 3) and pos 14 is (2, 2): the cells above and to the right of the matched
		// (1, 2).
		Assert.Equal(new[] { 9, 14 }, Play.All<IDmach3>().Where(b => b.newPos).Select(b => b.pos).OrderBy(p => p));
		player.resetPlayer();
		// resetPlayer moves the player to 9, the lower of the two flagged cells, and clears its
		// flag.
		Assert.Equal(9, player.Position.pos);
		Assert.False(player.Position.newPos);
		player.changePlayerFX();
		Assert.NotEqual(Color.white, player.Position.renderer.material.color);

		proxCheck pc = Play.Find<proxCheck>();
		Block block = Play.At(0, 0).GetComponent<Block>();
		pc.equationSum = Play.Find<AI>().enemyPosition.pos - 1;
		block.checkFighterProx();
		// At one below the marker's pos no battle starts, and at exactly pos one does.
		Assert.False(pc.battleNow);
		pc.equationSum += 1;
		block.checkFighterProx();
		Assert.True(pc.battleNow);
		block.transform.position = new Vector3(0, -2, 0);
		block.maintainMinimumDepth();
		// A block pushed to y = -2 is lifted back to 0.
		Assert.Equal(0f, block.transform.position.y);

		IDmach3 id = Play.At(4, 4);
		id.tag = "Red";
		id.updateID();
		// Red is ID 2 in the tag table.
		Assert.Equal(2, id.ID);
		id.transform.position = new Vector3(4.6f, 1.2f, 0);
		id.updatePos();
		// Position (4.6, 1.2) gives cell (4, 1), the fractions dropped rather than rounded, so pos
		// = 6 * 4 + 1 = 25.
		Assert.Equal((4, 1, 6 * 4 + 1), (id.x, id.y, id.pos));

		// Column 0 is where the Player and Monster pieces keep x = 0.
		IDmach3 mate = Play.At(0, 3);
		blockMoveStC stc = mate.gameObject.AddComponent<blockMoveStC>();
		Play.Do("wait 0.02");
		// A refill above the board makes a seventh piece in the column.
		respawnBlk holder = Play.All<respawnBlk>()[0];
		holder.needsFilled = true;
		holder.blkRespawn();
		stc.findColumnMates();
		Assert.Equal(6, stc.mCMcnt);
		// Six mates are counted, each at x = 0 and none tagged Player or Monster.
		Assert.All(stc.myColumnMates, c => Assert.True(c.x == 0 && c.tag != "Player" && c.tag != "Monster"));
		// mCMElevation lists the mates' y values in the same order as myColumnMates.
		Assert.Equal(stc.myColumnMates.Select(c => c.y), stc.mCMElevation);
		int gone = System.Array.IndexOf(stc.myColumnMates, Play.At(0, 1));
		// The mate at (0, 1), below the piece at (0, 3), is destroyed to open a vacancy.
		Object.Destroy(stc.myColumnMates[gone].gameObject);
		Play.Do("wait 0.02");
		stc.checkForVacancies();
		Assert.Equal(1, stc.moveDest);
		stc.moveCnt = 1;
		stc.moveSpeed = 10;
		stc.moveBlockDown();
		Assert.Equal(4, mate.transform.position.y, 4);
		Assert.Equal(0.8, stc.moveCnt, 4);
		mate.matched = true;
		stc.moveCtoNewPos();
		// The matched piece is placed at y 1, the moveDest found above.
		Assert.Equal(1f, mate.transform.position.y);
		mate.transform.position = new Vector3(0, 2.7f, 0);
		stc.updateID();
		// y 2.7 gives row 2, the fraction dropped.
		Assert.Equal((0, 2), (mate.x, mate.y));

		blockMoveOld old = Play.At(0, 5).gameObject.AddComponent<blockMoveOld>();
		old.transform.position = new Vector3(3.5f, 2.5f, 0);
		old.move = true;
		old.updateID();
		// While move is set, updateID leaves the cell unchanged.
		Assert.Equal(5, old.GetComponent<IDmach3>().y);
		old.move = false;
		old.updateID();
		// Once move is cleared, (3.5, 2.5) gives cell (3, 2).
		Assert.Equal((3, 2), (old.GetComponent<IDmach3>().x, old.GetComponent<IDmach3>().y));
	}
}
