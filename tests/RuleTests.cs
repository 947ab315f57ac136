/*
 * Pins down the rules that the job tests rest on. These are the arithmetic each colour applies,
 * how columns fall and refill, and which neighbours join a chain. They also cover the battle's
 * winning range, the saved time limit, and the earlier match-3 scene's chain, scoring and turn
 * rules. Most tests set up a scene through Play, then either call component methods directly or
 * drive player commands. Several retag blocks or tiles first, so that a chain of known colours or
 * kinds forms whatever the seeded board holds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests {
	[Fact]
	public void FirstOperationsAndGrowingAmountsResetAfterAChain() {
		Play.Start("game");
		Play.Do("wait 1");
		proxCheck pc = Play.Find<proxCheck>();
		typeManager tm = Play.Find<typeManager>();
		Block block = Play.At(0, 0).GetComponent<Block>();
		// Each colour's first operation: Green adds 1, Red takes 1, Yellow doubles, and Blue
		// halves with integer division toward zero, so 7 gives 3 and -7 gives -3.
		foreach (var (tag, sum, result, op) in new[] { ("Green", 5, 6, "+"), ("Red", 5, 4, "-"), ("Yellow", 5, 10, "X2"), ("Blue", 7, 3, "/2"), ("Blue", -7, -3, "/2") }) {
			block.tag = tag;
			pc.equationSum = sum;
			block.applyOp();
			Assert.Equal((result, op), (pc.equationSum, pc.lastOperation));
		}
		// Two calls grow the amount: Green 0 + 2 + 3 = 5, Red 0 - 2 - 3 = -5, Yellow 1 * 3 * 4 =
		// 12, and Blue 100 / 3 = 33, then 33 / 4 = 8.
		foreach (var (tag, sum, result, op) in new[] { ("Green", 0, 5, "+3"), ("Red", 0, -5, "-3"), ("Yellow", 1, 12, "X4"), ("Blue", 100, 8, "/4") }) {
			block.tag = tag;
			pc.equationSum = sum;
			block.applyMultOp();
			block.applyMultOp();
			Assert.Equal((result, op), (pc.equationSum, pc.lastOperation));
		}
		block.overElse();
		// overElse puts the amounts back to 2, 2, 3 and 3 after the chain.
		Assert.Equal(new[] { 2, 2, 3, 3 }, new[] { tm.addAmount, tm.subAmount, tm.multAmount, tm.divideAmount });
	}

	[Fact]
	public void BlocksAboveTwoRemovedFallByTwo() {
		Play.Start("game");
		Play.Do("wait 1");
		IDmach3 low = Play.At(0, 1), high = Play.At(0, 2), breaker = Play.At(1, 2), top = Play.At(0, 4), bottom = Play.At(0, 0), beside = Play.At(1, 4);
		low.tag = high.tag = "Green";
		breaker.tag = "Red";
		// Two greens in column 0, at y 1 and 2, are broken by the red at (1, 2).
		Play.Do("drag 0,1 0,2 1,2");
		Assert.False(low || high);
		Play.Do("wait 1");
		// The block at y 4 falls two rows to 2, the block below the gap stays, and column 1 is
		// untouched.
		Assert.Equal((0, 2, 2f), (top.x, top.y, top.transform.position.y));
		Assert.Equal(0, bottom.y);
		Assert.Equal(4, beside.y);
	}

	[Fact]
	public void AChainClearedWhileRefillsStillFallLeavesOneBlockInEachHolder() {
		Play.Start("game");
		Play.Do("wait 1");
		IDmach3[] chains = { Play.At(0, 0), Play.At(0, 1), Play.At(1, 1), Play.At(2, 1) };
		chains[0].tag = chains[1].tag = "Green";
		chains[2].tag = chains[3].tag = "Red";
		Play.At(2, 2).tag = "Blue";
		// The second chain ends 0.2 s after the first, while column 0's refills are still falling.
		Play.Do("drag 0,0 0,1 1,1 2,1 2,2");
		Assert.All(chains, b => Assert.False(b));
		Play.Do("wait 2");
		Block[] blocks = Play.All<Block>();
		Assert.Equal(36, blocks.Length);
		Assert.All(Play.All<respawnBlk>(), h => Assert.True(h.child && h.child.x == h.ThisX && h.child.y == h.ThisY));
		// Distinct positions show that no two blocks ended on one spot.
		Assert.Equal(36, blocks.Select(b => b.transform.position.ToString()).Distinct().Count());
	}

	[Fact]
	public void DiagonalNeighboursJoinTheChainAndPosPlusEightDoesNot() {
		Play.Start("game");
		Play.Do("wait 1");
		IDmach3 from = Play.At(2, 3), diagonal = Play.At(1, 4);
		from.tag = diagonal.tag = "Yellow";
		Play.Do("drag 2,3 1,4");
		Assert.True(from.matched && diagonal.matched);
		// The diagonal block joins the chain and wears the matched material.
		Assert.Equal("Yellow matched", diagonal.renderer.material.name);

		IDmach3 start = Play.At(2, 0), far = Play.At(3, 2);
		start.tag = far.tag = "Green";
		// (2, 0) is pos 12 and (3, 2) is pos 20, eight apart, and that gap does not link them.
		Play.Do("drag 2,0 3,2");
		Assert.False(start.matched);
		// The unlinked start stays unmatched, and the far block becomes the selection.
		Assert.Equal(far, Play.Find<proxCheck>().previousSel);
	}

	[Fact]
	public void BattleWinsOnlyStrictlyBetweenMonsterPosAndTenAbove() {
		Play.Start("game");
		Play.Do("wait 0.1");
		proxCheck pc = Play.Find<proxCheck>();
		int pos = Play.Find<AI>().enemyPosition.pos;
		// Sums pos + 1 to pos + 9 win, while pos and pos + 10 lose.
		foreach (var (sum, win) in new[] { (pos, false), (pos + 1, true), (pos + 9, true), (pos + 10, false) }) {
			// The flags are reset each round, so one result cannot carry into the next.
			pc.youWin = pc.youLose = false;
			pc.battleNow = true;
			pc.tempTime = 3;
			pc.equationSum = sum;
			pc.battle();
			Assert.Equal((win, !win), (pc.youWin, pc.youLose));
		}
	}

	[Fact]
	public void EmptyOrNonNumericTimeLimitSavesZero() {
		foreach (string typed in new[] { "", "ab" }) {
			Play.Start("title", 1, 9);
			Play.Do("click Rules");
			Play.Do("type " + typed);
			Play.Do("click Play");
			// Start saved 9, so the 0 shows that Play overwrote the limit with 0.
			Assert.Equal(0, PlayerPrefs.GetInt("timeLimit"));
		}
	}

	/// <summary>
	/// Single throws on no tile or on two tiles at a cell, so a doubled or missing tile fails the
	/// test.
	/// </summary>
	static BlockOld Tile(int x, int y) { return Play.All<BlockOld>().Single(b => b.x == x && b.y == y); }

	[Fact]
	public void Match3OldClearsAChainOffThePlayersTileOrOfMixedKinds() {
		Play.Start("match3old");
		Match3Old m = Play.Find<Match3Old>();
		BlockOld player = m.Position;
		// A drag that does not start on the player's tile is cleared without moving the player.
		Play.Do("drag 1,1 2,1");
		Assert.Equal(0, BlockOld.counter);
		Assert.False(BlockOld.select0);
		Assert.Empty(m.blocksSelected);
		Assert.Same(player, m.Position);

		// Kinds 0, 1 and 2 make a mixed chain from the player's tile.
		player.ID = 0;
		Tile(1, 0).ID = 1;
		Tile(2, 0).ID = 2;
		m.enemyPosition.ID = 3;
		Play.Do("drag 0,0 1,0 2,0");
		Assert.Equal(0, BlockOld.counter);
		Assert.False(BlockOld.select0);
		Assert.Same(player, m.Position);
		Assert.Equal(0, player.ID);
		// The cleared mixed chain scored nothing for either player.
		Assert.All(m.playersSelected, p => Assert.Equal(new[] { 100, 10, 0 }, new[] { p.Health, p.Defense, p.Coins }));
	}

	[Fact]
	public void Match3OldOpponentsWalkOverThePlayerRebuildsTheBoardOnce() {
		Play.Start("match3old");
		Play.Do("wait 0.1");
		Match3Old m = Play.Find<Match3Old>();
		BlockOld[] before = Play.All<BlockOld>();
		// The opponent's chain passes over the player's tile.
		m.blocksSelected = new List<BlockOld> { m.enemyPosition, m.Position, Tile(1, 1) };
		m.StartCoroutine("WalkEnemyChain");
		Play.Do("wait 1");
		Assert.All(before, b => Assert.False(b));
		// 36 tiles on 36 distinct cells show a single rebuild.
		Assert.Equal(36, Play.All<BlockOld>().Select(b => (b.x, b.y)).Distinct().Count());
		Assert.Equal(36, Play.All<BlockOld>().Length);

		// The stopped walk leaves its chain behind, so the first drag is cleared and the next one is taken.
		BlockOld player = m.Position, next = Tile(player.x + 1, player.y);
		string drag = "drag " + player.x + "," + player.y + " " + next.x + "," + next.y;
		Play.Do(drag);
		Play.Do(drag);
		Assert.False(player);
		Assert.Equal((next.x, next.y), (m.Position.x, m.Position.y));
	}

	[Fact]
	public void Match3OldScoresByKindForWhoeverMoves() {
		Play.Start("match3old");
		Play.Do("wait 0.1");
		Match3Old m = Play.Find<Match3Old>();
		PlayerOld me = m.playersSelected[0], foe = m.playersSelected[1];
		MethodInfo score = typeof(Match3Old).GetMethod("Score", BindingFlags.NonPublic | BindingFlags.Instance);
		// Off the player's tile, so that the walk below does not reach the player.
		List<BlockOld> three = Play.All<BlockOld>().Where(b => b != m.Position).Take(3).ToList();
		// Each row is cumulative, with three tiles per chain. Kind 0 raises Defense by 3, kind 1
		// Health by 3, kind 2 cuts the foe's Health by 8 and Defense by 3, and kind 3 adds 3
		// coins.
		int[][] after = { new[] { 100, 13, 0, 100, 10 }, new[] { 103, 13, 0, 100, 10 }, new[] { 103, 13, 0, 92, 7 }, new[] { 103, 13, 3, 92, 7 } };
		for (int kind = 0; kind < 4; kind++) {
			three[0].ID = kind;
			m.blocksSelected = new List<BlockOld>(three);
			score.Invoke(m, null);
			Assert.Equal(after[kind], new[] { me.Health, me.Defense, me.Coins, foe.Health, foe.Defense });
		}
		// An attack on a Defense of 0 divides by 1.
		three[0].ID = 2;
		foe.Defense = 0;
		m.blocksSelected = new List<BlockOld>(three);
		score.Invoke(m, null);
		// 92 - 13 * 2 = 66, and the Defense falls to -3.
		Assert.Equal((92 - (10 + 3) * 2, -3), (foe.Health, foe.Defense));

		// The opponent's chain, walked after its move, scores for the opponent.
		m.blocksSelected = new List<BlockOld> { m.enemyPosition, three[0] };
		m.StartCoroutine("WalkEnemyChain");
		Play.Do("wait 0.5");
		// The player keeps 3 coins, and the opponent's two-tile chain earns it 2.
		Assert.Equal((3, 2), (me.Coins, foe.Coins));
	}

	[Fact]
	public void Match3OldPlayersDragsDuringTheOpponentsMove() {
		Play.Start("match3old");
		Match3Old m = Play.Find<Match3Old>();
		// A release while the opponent walks its chain: the walk still clears that chain.
		Play.Do("drag 0,0 1,0");
		// The wait reaches the opponent's walk, whose chain is copied before the release.
		Play.Do("wait 1.02");
		List<BlockOld> walk = new List<BlockOld>(m.blocksSelected);
		Assert.NotEmpty(walk);
		// A drag of one cell is the release during the walk.
		Play.Do("drag 5,5");
		Play.Do("wait 1");
		Assert.All(walk, b => Assert.False(b));

		// The opponent's clear empties a slot below the hovered tile: that tile keeps one slot, the
		// release is cleared and the next drag is taken.
		Engine.mouseDown = true;
		foreach (int x in new[] { 1, 2, 3 }) {
			Engine.pointer = new Vector3(x, 0, 0);
			Program.Wait(0.1f);
		}
		Tile(2, 0).StartCoroutine("destroyBlock");
		Program.Wait(0.1f);
		// Clearing the slot below (2, 0) drops select1.
		Assert.False(BlockOld.select1);
		Engine.mouseDown = false;
		Program.Wait(0.1f);
		// The release is not passed on as a match.
		Assert.False(BlockOld.matchesPass);
		Play.Do("drag 1,0 1,1");
		Assert.Equal((1, 1), (m.Position.x, m.Position.y));
	}
}
