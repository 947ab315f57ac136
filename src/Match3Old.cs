/*
 * Runs a two-player chain-matching game on a 6x6 grid of tile prefabs: the player selects a chain
 * starting on their own tile, and a randomly driven opponent answers one second after each
 * successful chain. Update reads the selection held in BlockOld's static select slots and counter.
 * It validates that selection through CheckIfFirst, CheckIfNear and CheckIfMatch, then scores it,
 * moves the player to the chain's last tile and runs swapBlockEffect, which destroys the chain
 * through Match and refills it through Respawn. The board array, blocksSelected, turnTest,
 * Position and enemyPosition are shared by both sides' paths, and blocksSelected must be empty
 * before each new collection. When the enemy lands on the player's tile, ExitLevel1 rebuilds the
 * whole board.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Match3Old : MonoBehaviour 
{
	public int listTest;
	/// <summary>
	/// Number of chain tiles whose ID differs from tile 1's in the last CheckIfMatch; any nonzero
	/// value fails the match.
	/// </summary>
	public int checkTest;
	/// <summary>
	/// Whose move is being resolved: 0 for player 1, above 0 for player 2; CheckIfMatch and Score
	/// read it, and Score sets it back to 0.
	/// </summary>
	public int turnTest;
	/// <summary>
	/// The player's current tile; every accepted chain starts on it, and after a match it becomes
	/// the tile at the chain's last cell.
	/// </summary>
	public BlockOld Position;
	public BlockOld Exit;
	/// <summary>
	/// The opponent's current tile, first placed on the exit; Update ends the level when its x and
	/// y equal Position's.
	/// </summary>
	public BlockOld enemyPosition;
	/// <summary>
	/// Grid of prefab indices, one per cell, which also serves as a marker grid: 400, 300 and 500
	/// flag cells for Respawn or ExitLevel1 to refill.
	/// </summary>
	public int[,] board;
	public int[] player;
	public Transform[] players;
	/// <summary>
	/// Index 0 is player 1 and index 1 is player 2, in the order GenPlayer adds them; Update, OnGUI
	/// and Score index it directly, so both entries must exist.
	/// </summary>
	public List<PlayerOld> playersSelected;
	/// <summary>
	/// Candidate tiles for the neighbour search: basicAI fills it with every tile sharing the
	/// target's ID and clears it once the search is done.
	/// </summary>
	public List<BlockOld> tempBlocksSelected;
	/// <summary>
	/// Tile prefabs; a new tile's ID is its index here, Score acts on IDs 0 to 3, and GenBoard
	/// always uses the last prefab for the exit cell.
	/// </summary>
	public Transform[] blocks;
	/// <summary>
	/// The chain being resolved, in order: entry 0 is the start tile, entry 1 decides the match
	/// type, and the last entry is where the mover ends up.
	/// </summary>
	public List<BlockOld> blocksSelected;
	public BlockOld[] blocksSelectedArray;
	
	/// <summary>
	/// True while a swapBlockEffect run is in progress, so a second run is not started on top of
	/// it.
	/// </summary>
	private bool swapEffect;
	/// <summary>
	/// White means no colour is saved; the first frame with a selected tile saves that tile's
	/// colour so it can be put back afterwards.
	/// </summary>
	private Color blockColor = Color.white;
	public float swapSpeed = 0.2f;
	
	
	void Start () 
	{
		board = new int[6,6];
		player = new int[2];
		turnTest = 0;
		// Order matters: the board must exist before GenBoard fills it and sets Position and
		// enemyPosition, which Update dereferences from the first frame on.
		GenBoard();
		GenPlayer();
	}
	
	void Update () 
	{
		// Enemy travel check
		
		if(enemyPosition.x == Position.x && enemyPosition.y == Position.y) // This means you are dead, the enemy won!
		{
			// Because WalkEnemyChain moves enemyPosition one tile at a time, the enemy passing
			// over the player's tile during its walk can also end the level.
			ExitLevel1();
		}
		
		// Pulse the colour of the player's block
		Position.gameObject.renderer.material.color = Color32.Lerp(blockColor, Color.black, Mathf.PingPong(Time.time, 1));
		// PingPong(Time.time, 1) goes from 0 to 1 and back every 2 seconds, which drives the
		// pulse; the enemy tile pulses only when it differs from the player's in both x and y, so
		// sharing a row or column skips it.
		if(enemyPosition.x != Position.x && enemyPosition.y != Position.y)
		{
			enemyPosition.gameObject.renderer.material.color = Color32.Lerp(blockColor, Color.red, Mathf.PingPong(Time.time, 1));
		}
		
		if(BlockOld.select0)
		{
			// White is the no-colour-saved marker, so the tile's own colour is captured once,
			// before the pulse starts overwriting it.
			if(blockColor == Color.white)
			{	
				blockColor = BlockOld.select0.gameObject.renderer.material.color;
			}
			
			
			BlockOld.select0.gameObject.renderer.material.color = Color32.Lerp(blockColor, Color.black, Mathf.PingPong(Time.time, 1));
		}
		
		if(BlockOld.matchesPass)
		{ 
			// blocksSelected must be empty here; createMatchList appends to it, and any leftover
			// entry would shift the indices the checks read.
			createMatchList();
			
			// The checks are nested, so CheckIfNear and CheckIfMatch only see chains of at least
			// two tiles that begin on the player's tile.
			if(CheckIfFirst())
			{
				if(CheckIfNear())
				{	
					if(CheckIfMatch())
					{
						// Score runs before Position moves and before Match destroys the chain,
						// because it reads blocksSelected[0] and the chain length.
						Score();
						// Moving Position to the chain's end first makes Match mark that cell 400,
						// so Respawn hands the player the new tile there.
						Position = blocksSelected[blocksSelected.Count-1];
						// Picked up further down in this same Update call, which starts the
						// opponent's move one second later.
						playersSelected[1].enemyPass = true;
					
						if(!swapEffect)
						{
							swapEffect = true;
							StartCoroutine(swapBlockEffect(true));
						}
					}
					else
					{
						// Each failure branch restores the first tile's saved colour and resets
						// the marker before failedCheck drops the selection.
						BlockOld.select0.gameObject.renderer.material.color = blockColor;
						blockColor = Color.white;
						failedCheck();
					}
				}
				else
				{
					BlockOld.select0.gameObject.renderer.material.color = blockColor;
					blockColor = Color.white;
					failedCheck();
				}
			}
			else
			{
				BlockOld.select0.gameObject.renderer.material.color = blockColor;
				blockColor = Color.white;
				failedCheck();
			}
			
			
		}
		
		
		if(playersSelected[1].enemyPass == true)
		{  
			StartCoroutine(WaitThenEnemyMove()); 
			
			// Cleared right after starting the coroutine so later frames don't queue more enemy
			// moves; basicAI clears it again when it runs.
			playersSelected[1].enemyPass = false;
		}
	
	}
	
	IEnumerator WaitThenEnemyMove() 
	{
			yield return new WaitForSeconds(1);
			basicAI();
	}
	
	/// <summary>
	/// Animates the opponent along its chain, then scores it and destroys it; basicAI starts this
	/// only after CheckIfMatch succeeds.
	/// </summary>
	IEnumerator WalkEnemyChain() 
	{
			// The walk goes over its own copy of the chain, since a release of the player's in the
			// meantime adds to and clears blocksSelected; the chain is put back for the score.
			List<BlockOld> chain = new List<BlockOld>(blocksSelected);
			foreach(BlockOld b in chain)
			{
					yield return new WaitForSeconds(0.05f);
					// Each tile grows by 0.2 on every axis for 0.05 s and then shrinks back while
					// enemyPosition moves onto it, so a 4-tile chain takes 0.4 s.
					b.transform.localScale = new Vector3(b.transform.localScale.x +0.2f, b.transform.localScale.y +0.2f, b.transform.localScale.z + 0.2f);
					enemyPosition = b;
					yield return new WaitForSeconds(0.05f);
					b.transform.localScale = new Vector3(b.transform.localScale.x -0.2f, b.transform.localScale.y -0.2f, b.transform.localScale.z - 0.2f);
					
			}
			
			enemyPosition = chain[chain.Count-1];
			blocksSelected = chain;
			// basicAI sets turnTest to 0 as soon as this coroutine first yields, so this increment
			// is what makes Score treat player 2 as the mover; Score then sets it back to 0.
			turnTest++;
			Score();
			// Same destroy-and-refill path as the player's match, with enemyPosition on the
			// chain's end so Match marks that cell 300.
			if(!swapEffect)
			{
				swapEffect = true;
				StartCoroutine(swapBlockEffect(true));
			}
	}
	
	
	// How to create the blocks
	
	private void GenBoard()
	{
		// The exit cell is drawn first so the loop can force the last prefab there; if it lands on
		// (0,0), the player and the enemy start on the same tile.
		int exitX = Random.Range(0, board.GetLength(0));
		int exitY = Random.Range(0, board.GetLength(1));
		
		for(int i = 0; i < board.GetLength(0); i++)
		{	
			for(int j = 0; j < board.GetLength(1); j++)
			{
				// Integer Random.Range excludes the maximum, so rand is always a valid index into
				// blocks.
				int rand = Random.Range(0, blocks.Length);
				
				if(exitX == i && exitY == j) // For first who's the enemy
				{
					rand = blocks.Length-1;
				}
				
				// Tiles sit at world position (i, j, 0), so a tile's x and y equal both its board
				// indices and its position.
				Transform tempBlock = Instantiate(blocks[rand], new Vector3(i,j,0), Quaternion.identity) as Transform;
				tempBlock.parent = transform;
				
				BlockOld tempBlock2 = tempBlock.gameObject.AddComponent<BlockOld>();

				tempBlock2.ID = rand;
				tempBlock2.x = i;
				tempBlock2.y = j;
				
				 board[i,j] = rand; // This sets the current board number to the whatever identifier we put in the blocks
				// The player always starts on cell (0,0).
				if(i == 0 && j == 0) // For the starters
				{
					Position = tempBlock2;
				}
				
				if(exitX == i && exitY == j) // For exit
				{
					Exit = tempBlock2;
					enemyPosition = tempBlock2;
				}
			}
		}
	}
	
	/// <summary>
	/// Marks every tile for rebuild, then picks a random cell off the player's as the new exit;
	/// codes 400, 500 and 300 stand for player, destroyed and exit and lie outside any prefab index.
	/// </summary>
	void ExitLevel1()
	{
		BlockOld[] b = FindObjectsOfType(typeof(BlockOld)) as BlockOld[];
		foreach(BlockOld child in b)
		{
			if(child.x == Position.x && child.y == Position.y)
			{
				board[child.x, child.y] = 400; // Value 400 for player
			}
			else
			{
				board[child.x, child.y] = 500; // Value 500 for destroying  
			}
			
			// destroyBlock is started by name on each tile; the refill below runs straight away
			// and does not wait for it.
			child.StartCoroutine("destroyBlock");
		}
			
		int exitX = Random.Range(0, board.GetLength(0));
		int exitY = Random.Range(0, board.GetLength(1));
		
		// The player's cell keeps its 400, so the exit is drawn again until it lands elsewhere.
		while(board[exitX, exitY] == 400)
		{
			exitX = Random.Range(0, board.GetLength(0));
			exitY = Random.Range(0, board.GetLength(1));
		}
		
		// Written after the loop, so it overwrites the 500 already in that cell and that cell
		// becomes the exit on rebuild.
		board[exitX, exitY] = 300; // Exit point
		

		
		// One-shot flags: each is set when the 400 or 300 cell is reached and cleared as soon as
		// the new tile there has been assigned.
		int pos = 0;
		int pos1 = 0;
		
		for(int i = 0; i < board.GetLength(0); i++)
		{	
			for(int j = 0; j < board.GetLength(1); j++)
			{
				// Respawn this one
				if(board[i,j] == 500 || board[i,j] == 400 || board[i,j] == 300)		
				{
					if(board[i,j] == 400)
					{
						pos++;
					}	
					
					if(board[i,j] == 300)
					{
						pos1++;
					}
					
					// The refill draws from all prefabs, so unlike in GenBoard the new exit tile
					// can be any type.
					int rand = Random.Range(0, blocks.Length);
					
					Transform tempBlock = Instantiate(blocks[rand], new Vector3(i,j,0), Quaternion.identity) as Transform;
					tempBlock.parent = transform;
				
					BlockOld tempBlock2 = tempBlock.gameObject.AddComponent<BlockOld>();
					
					tempBlock2.ID = rand;
					tempBlock2.x = i;
					tempBlock2.y = j;
				
					board[i,j] = rand; // This sets the current board number to the whatever identifier we put in the blocks
				
					if(pos > 0)
					{
						Position = tempBlock2;
						pos = 0;
					}
					
					if(pos1 > 0)
					{
						Exit = tempBlock2; // Exit for the move
						enemyPosition = tempBlock2;
						pos1 = 0;
					}
				}
			}
		}
	}
	
	bool CheckIfFirst() // Check if this is the first square the player presses
	{
		int count = 0;
		
		// Fewer tiles fail the check, as when the opponent's clear has reset BlockOld.counter
		// during the drag.
		if(blocksSelected.Count < 2)
		{
			return false;
		}
		
		if(Position.x == blocksSelected[0].x && Position.y == blocksSelected[0].y) // First square
		{
			count++;
		}
		
		if(Position.x-1 == blocksSelected[1].x && Position.y == blocksSelected[1].y) // Left
		{
			count++;
		}
		
		if(Position.x-1 == blocksSelected[1].x && Position.y+1 == blocksSelected[1].y) // Left Up
		{
			count++;
		}
		
		if(Position.x-1 == blocksSelected[1].x && Position.y-1 == blocksSelected[1].y) // Left Down
		{
			count++;
		}
		
		if(Position.x+1 == blocksSelected[1].x && Position.y == blocksSelected[1].y) // Right
		{
			count++;
		}
		
		if(Position.x+1 == blocksSelected[1].x && Position.y+1 == blocksSelected[1].y) // Right Up
		{
			count++;
		}
		
		if(Position.x+1 == blocksSelected[1].x && Position.y-1 == blocksSelected[1].y) // Right Down
		{
			count++;
		}
		
		if(Position.x == blocksSelected[1].x && Position.y-1 == blocksSelected[1].y) // Down
		{
			count++;
		}
		
		if(Position.x == blocksSelected[1].x && Position.y+1 == blocksSelected[1].y) // Up
		{
			count++;
		}

		
		// The eight neighbour tests exclude each other, so count is at most 2 and passes only when
		// tile 0 is the player's tile and tile 1 touches it, diagonals included; for example, with
		// the player at (2,2), the chain (2,2), (3,1) gives 2.
		if(count > 1) 
		{
			count = 0;
			return true;
		}
		else
		{
			count = 0;
			return false;
		}
		
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect(10, 10, 100, 20), "Player 1");
		GUI.Label(new Rect(10, 25, 100, 20), "Health " + playersSelected[0].Health);
		GUI.Label(new Rect(10, 40, 100, 20), "Defense " + playersSelected[0].Defense);
		GUI.Label(new Rect(10, 55, 100, 20), "Coins " + playersSelected[0].Coins );
		
		GUI.Label(new Rect(150, 10, 100, 20), "Player 2");
		GUI.Label(new Rect(150, 25, 100, 20), "Health " + playersSelected[1].Health);
		GUI.Label(new Rect(150, 40, 100, 20), "Defense " + playersSelected[1].Defense);
		GUI.Label(new Rect(150, 55, 100, 20), "Coins " + playersSelected[1].Coins );
		
		// The live chain length, the same amount Score adds or subtracts.
		GUI.Label(new Rect(550, 255, 100, 20), "Combo " + blocksSelected.Count );
	}
	
	private void GenPlayer()
	{
		for(int i = 0; i < player.GetLength(0); i++)
		{	
				
				int x = i + 2;
				
				// Players are placed at x = 2 and 3 on row y = 6, just above the board's rows 0 to
				// 5.
				Transform tempPlayer = Instantiate(players[i], new Vector3(x,6,0), Quaternion.identity) as Transform;
				tempPlayer.parent = transform;
				
				
				PlayerOld tempPlayer2 = tempPlayer.gameObject.AddComponent<PlayerOld>();
				
				tempPlayer2.ID = i;
	
				player[i] = i; // This sets the current board number to the whatever identifier we put in the blocks
				
				// The list is not cleared first, so indices 0 and 1 are these two only if it
				// starts empty.
				playersSelected.Add(tempPlayer2); // Needed for the attacks
		}
		
	}
	
	/// <summary>
	/// Applies the chain's effect using blocksSelected[0].ID, which CheckIfMatch has already set to
	/// tile 1's type, with the chain length as the amount; IDs other than 0 to 3 do nothing.
	/// </summary>
	private void Score()
	{
		// Find the types
		
		BlockOld firstBlock = blocksSelected[0]; // Grab the type
		
		PlayerOld playerVar = playersSelected[0]; // Grab player 1
		PlayerOld playerVar2 = playersSelected[1]; // Grab player 2
		
		// Check who's the current player
		if(turnTest > 0)
		{
			playerVar = playersSelected[1]; // Grab player 2
			playerVar2 = playersSelected[0]; // Grab player 1
			turnTest = 0;
		}
		
		if(firstBlock.ID == 0) // Sheid
		{
			// Sheild length
			playerVar.Defense = playerVar.Defense + blocksSelected.Count;
		}
		else if(firstBlock.ID == 1) // Health
		{
			// Restore Health
			playerVar.Health = playerVar.Health + blocksSelected.Count;
		}
		else if(firstBlock.ID == 2) // Attack
		{
			// Remove oppenents Health
			playerVar2.Health = playerVar2.Health - (((playerVar.Attack / (playerVar2.Defense == 0 ? 1 : playerVar2.Defense)) + blocksSelected.Count) * 2);
			// Damage uses integer division, with a defense of 0 counted as 1: Attack 10 against
			// Defense 10 with a 3-tile chain costs (10/10 + 3) * 2 = 8 health, and defense then
			// drops by 3 to 7.
			playerVar2.Defense = playerVar2.Defense - blocksSelected.Count;
		}
		else if(firstBlock.ID == 3) // Coins
		{
			playerVar.Coins = playerVar.Coins + blocksSelected.Count;
		}
		
	}
	
	// These are the checks for the board
	
	
	
	void checkLeft(BlockOld blc)
	{
		// Depth-first fill: a tile in tempBlocksSelected one step left of blc with the same ID,
		// not already in the chain, is appended and searched from in all eight directions; the
		// other seven check methods differ only in the offset.
		foreach(BlockOld child in tempBlocksSelected)
		{
			if(blc.x-1 == child.x && blc.y == child.y && child.ID == blc.ID)
			{
				// The Contains test stops the recursion, since each tile is expanded once, so the
				// depth is bounded by the number of candidate tiles.
				if(!blocksSelected.Contains(child))
				{
					
					blocksSelected.Add(child);
					checkLeft(child);
					checkRight(child);
					checkDown(child);
					checkUp(child);
					// Rest of the two blocks
					checkLeftDown(child);
					checkLeftUp(child);
					checkRightDown(child);
					checkRightUp(child);
				}
			}
		}
	}
	
	void checkRight(BlockOld blc)
	{
		foreach(BlockOld child in tempBlocksSelected)
		{
			if(blc.x+1 == child.x && blc.y == child.y && child.ID == blc.ID)
			{
				if(!blocksSelected.Contains(child))
				{
					
					blocksSelected.Add(child);
					checkLeft(child);
					checkRight(child);
					checkDown(child);
					checkUp(child);
					// Rest of the two blocks
					checkLeftDown(child);
					checkLeftUp(child);
					checkRightDown(child);
					checkRightUp(child);
				}
			}
		}
	}
	
	void checkDown(BlockOld blc)
	{
		foreach(BlockOld child in tempBlocksSelected)
		{
			if(blc.x == child.x && blc.y-1 == child.y && child.ID == blc.ID)
			{
				if(!blocksSelected.Contains(child))
				{
					
					blocksSelected.Add(child);
					checkLeft(child);
					checkRight(child);
					checkDown(child);
					checkUp(child);
					// Rest of the two blocks
					checkLeftDown(child);
					checkLeftUp(child);
					checkRightDown(child);
					checkRightUp(child);
				}
			}
		}
	}
	
	void checkUp(BlockOld blc)
	{
		foreach(BlockOld child in tempBlocksSelected)
		{
			if(blc.x == child.x && blc.y+1 == child.y && child.ID == blc.ID)
			{
				if(!blocksSelected.Contains(child))
				{
					
					blocksSelected.Add(child);
					checkLeft(child);
					checkRight(child);
					checkDown(child);
					checkUp(child);
					// Rest of the two blocks
					checkLeftDown(child);
					checkLeftUp(child);
					checkRightDown(child);
					checkRightUp(child);
				}
			}
		}
	}
	
	void checkLeftDown(BlockOld blc)
	{
		foreach(BlockOld child in tempBlocksSelected)
		{
			if(blc.x-1 == child.x && blc.y-1 == child.y && child.ID == blc.ID)
			{
				if(!blocksSelected.Contains(child))
				{
	
					blocksSelected.Add(child); 
					checkLeft(child);
					checkRight(child);
					checkDown(child);
					checkUp(child);
					// Rest of the two blocks
					checkLeftDown(child);
					checkLeftUp(child);
					checkRightDown(child);
					checkRightUp(child);
				}
			}
		}
	}
	
	void checkLeftUp(BlockOld blc)
	{
		foreach(BlockOld child in tempBlocksSelected)
		{
			if(blc.x-1 == child.x && blc.y+1 == child.y && child.ID == blc.ID)
			{
				if(!blocksSelected.Contains(child))
				{
					
					blocksSelected.Add(child);
					checkLeft(child);
					checkRight(child);
					checkDown(child);
					checkUp(child);
					// Rest of the two blocks
					checkLeftDown(child);
					checkLeftUp(child);
					checkRightDown(child);
					checkRightUp(child);
				}
			}
		}
	}
	
	void checkRightDown(BlockOld blc)
	{
		foreach(BlockOld child in tempBlocksSelected)
		{
			if(blc.x+1 == child.x && blc.y-1 == child.y && child.ID == blc.ID)
			{
				if(!blocksSelected.Contains(child))
				{
					
					blocksSelected.Add(child);
					checkLeft(child);
					checkRight(child);
					checkDown(child);
					checkUp(child);
					// Rest of the two blocks
					checkLeftDown(child);
					checkLeftUp(child);
					checkRightDown(child);
					checkRightUp(child);
				}
			}
		}
	}
	
	void checkRightUp(BlockOld blc)
	{
		foreach(BlockOld child in tempBlocksSelected)
		{
			if(blc.x+1 == child.x && blc.y+1 == child.y && child.ID == blc.ID)
			{
				if(!blocksSelected.Contains(child))
				{
					
					blocksSelected.Add(child); // Right
					checkLeft(child);
					checkRight(child);
					checkDown(child);
					checkUp(child);
					// Rest of the two blocks
					checkLeftDown(child);
					checkLeftUp(child);
					checkRightDown(child);
					checkRightUp(child);
				}
			}
		}
	}
	
	private void basicAI()
	{
		blocksSelected.Clear();
		BlockOld[] b = FindObjectsOfType(typeof(BlockOld)) as BlockOld[];
		
		// Integer Random.Range excludes the maximum, so each offset is -1 or 0: the target is the
		// enemy's own tile or the one left, below or diagonally left-below it; an enemy at (3,2)
		// with offsets (-1,0) targets (2,2).
		int rand_X = Random.Range(-1,1);
		int rand_Y = Random.Range(-1,1);
		
		int i = enemyPosition.x + rand_X;
		int j = enemyPosition.y + rand_Y;
		
		
		// If the target lies off the board, no tile matches it and box stays on the enemy's own
		// tile.
		BlockOld box = enemyPosition;
		
		// Grab the box near depending on randomness
		foreach(BlockOld child in b)
		{
			if(child.x == i && child.y == j)
			{
				box = child;
			}
		}
		
		// Temp Block for the check
		foreach(BlockOld child in b)
		{
			// Candidates are all tiles sharing the target's ID, wherever they lie; the neighbour
			// search keeps only the connected ones.
			if(box.ID == child.ID)
			{
				tempBlocksSelected.Add(child);
			}
		}
		
		Debug.Log(box);
		// Entry 0 is the enemy's tile and entry 1 the target, the order CheckIfMatch and Score
		// expect; when box is the enemy's own tile, it appears twice.
		blocksSelected.Add(enemyPosition); // Also add the other block of the way
		blocksSelected.Add(box);
			
		// Only one direction is searched from box, but once a neighbour joins, the search spreads
		// in all eight, so the chain can become the whole connected same-ID group.
		int rand = Random.Range(0, 8); // 8 is the amount of checks
		
		// Let's do a random check of our moves
		if(rand == 0)
		{
			checkLeft(box);
		}
		if(rand == 1)
		{
			checkRight(box);
		}
		if(rand == 2)
		{
			checkDown(box);
		}
		if(rand == 3)
		{
			checkUp(box);
		}
		if(rand == 4)
		{
			checkLeftDown(box);
		}
		if(rand == 5)
		{
			checkLeftUp(box);
		}
		if(rand == 6)
		{
			checkRightDown(box);
		}
		if(rand == 7)
		{
			checkRightUp(box);
		}
	
		if(blocksSelected.Count > 1)
		{
			// A turnTest above 0 makes CheckIfMatch relabel enemyPosition instead of Position.
			turnTest++;
			if(CheckIfMatch())
			{	
				StartCoroutine(WalkEnemyChain());
			}
			else
			{
				// failedCheck also wipes the player's selection slots and counter.
				failedCheck();
				
				Debug.Log("No MAtch AI");
			}
		}
		else
		{
			failedCheck();
			
			Debug.Log("No NEARBY AI");
		}
	
		
					
		turnTest = 0;
		playersSelected[1].enemyPass = false;
		// The neighbour search has fully finished by now, so the candidates can go; the next
		// basicAI call refills them.
		tempBlocksSelected.Clear();
	}
	
	/// <summary>
	/// Appends BlockOld's select slots 0 to counter-1 in order, so blocksSelected mirrors the
	/// selection order; a counter above 36 adds nothing past select35, and every slot below counter
	/// must hold a tile.
	/// </summary>
	private void createMatchList()
	{
		// Make an array of selected blocks 
			for(int i = 0; i < BlockOld.counter; i++)
			{	
				if(i == 0)
				{
				blocksSelected.Add(BlockOld.select0.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 1)
				{
				blocksSelected.Add(BlockOld.select1.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 2)
				{
				blocksSelected.Add(BlockOld.select2.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 3)
				{
				blocksSelected.Add(BlockOld.select3.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 4)
				{
				blocksSelected.Add(BlockOld.select4.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 5)
				{
				blocksSelected.Add(BlockOld.select5.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 6)
				{
				blocksSelected.Add(BlockOld.select6.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 7)
				{
				blocksSelected.Add(BlockOld.select7.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 8)
				{
				blocksSelected.Add(BlockOld.select8.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 9)
				{
				blocksSelected.Add(BlockOld.select9.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 10)
				{
				blocksSelected.Add(BlockOld.select10.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 11)
				{
				blocksSelected.Add(BlockOld.select11.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 12)
				{
				blocksSelected.Add(BlockOld.select12.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 13)
				{
				blocksSelected.Add(BlockOld.select13.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 14)
				{
				blocksSelected.Add(BlockOld.select14.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 15)
				{
				blocksSelected.Add(BlockOld.select15.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 16)
				{
				blocksSelected.Add(BlockOld.select16.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 17)
				{
				blocksSelected.Add(BlockOld.select17.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 18)
				{
				blocksSelected.Add(BlockOld.select18.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 19)
				{
				blocksSelected.Add(BlockOld.select19.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 20)
				{
				blocksSelected.Add(BlockOld.select20.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 21)
				{
				blocksSelected.Add(BlockOld.select21.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 22)
				{
				blocksSelected.Add(BlockOld.select22.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 23)
				{
				blocksSelected.Add(BlockOld.select23.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 24)
				{
				blocksSelected.Add(BlockOld.select24.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 25)
				{
				blocksSelected.Add(BlockOld.select25.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 26)
				{
				blocksSelected.Add(BlockOld.select26.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 27)
				{
				blocksSelected.Add(BlockOld.select27.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 28)
				{
				blocksSelected.Add(BlockOld.select28.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 29)
				{
				blocksSelected.Add(BlockOld.select29.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 30)
				{
				blocksSelected.Add(BlockOld.select30.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 31)
				{
				blocksSelected.Add(BlockOld.select31.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 32)
				{
				blocksSelected.Add(BlockOld.select32.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 33)
				{
				blocksSelected.Add(BlockOld.select33.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 34)
				{
				blocksSelected.Add(BlockOld.select34.gameObject.GetComponent<BlockOld>());
				}
				
				if(i == 35)
				{
				blocksSelected.Add(BlockOld.select35.gameObject.GetComponent<BlockOld>());
				}
			}
			
	}
	
	/// <summary>
	/// Every path through the loop body returns, so only tiles 0 and 1 are compared, and true means
	/// tile 1 is one of tile 0's eight neighbours.
	/// </summary>
	bool CheckIfNear()
	{
		blocksSelectedArray = blocksSelected.ToArray();
		
		
		for(int i = 0; i < BlockOld.counter; i++)
		{	
			BlockOld theCheck = blocksSelectedArray[i];
			BlockOld theCheck2 = blocksSelectedArray[i];
			
			// The element is tested through Unity's object-to-bool conversion, which is true for a
			// non-null, not-destroyed object.
			if(BlockOld.counter > 1 && blocksSelectedArray[i+1])
			{
				theCheck2 = blocksSelectedArray[i+1];
			}
			
			if(BlockOld.counter < 1 && !blocksSelectedArray[i+1]) // Not the right amount
			{
				// We lost
				return false;
			}
			
			if(BlockOld.counter > 1 && !blocksSelectedArray[i+1])
			{
				return true;
			}

			
			if(theCheck.x-1 == theCheck2.x && theCheck.y == theCheck2.y) // Left
			{
				return true;
			}
			
			if(theCheck.x-1 == theCheck2.x && theCheck.y+1 == theCheck2.y) // Left Up
			{
				return true;
			}
			
			if(theCheck.x-1 == theCheck2.x && theCheck.y-1 == theCheck2.y) // Left Down
			{
				return true;
			}
			
			if(theCheck.x+1 == theCheck2.x && theCheck.y == theCheck2.y) // Right
			{
				return true;
			}
			
			if(theCheck.x+1 == theCheck2.x && theCheck.y+1 == theCheck2.y) // Right Up
			{
				return true;
			}
			
			if(theCheck.x+1 == theCheck2.x && theCheck.y-1 == theCheck2.y) // Right Down
			{
				return true;
			}
			
			if(theCheck.x == theCheck2.x && theCheck.y+1 == theCheck2.y) // Up
			{
				return true;
			}
			
			if(theCheck.x == theCheck2.x && theCheck.y-1 == theCheck2.y) // Down
			{
				return true;
			}
			else
			{
					Debug.Log("What are you trying to select!");
					return false;
			}
		}
		
		// Reached only when BlockOld.counter is 0, because otherwise the loop body always returns.
		Debug.Log("What are you trying to select!!");
		
		return false;

	}
	
	/// <summary>
	/// Passes when every chain tile has tile 1's ID, with two allowances: the mover's own tile
	/// takes tile 1's ID, and so does the last tile if it carries the enemy's or the player's ID;
	/// on a miss both relabels are undone.
	/// </summary>
	bool CheckIfMatch()
	{
		// 1st position
		BlockOld theCheck = blocksSelected[1].gameObject.GetComponent<BlockOld>();
		
		// Last selected block
		BlockOld theCheck2 = blocksSelected[blocksSelected.Count-1].gameObject.GetComponent<BlockOld>();
		
		int temp = Position.ID;
		int temp2 = theCheck2.ID;
		
		// This test runs before Position.ID is overwritten below, so it compares with the player
		// tile's own type; for example, player tile 1 with tiles 2, 2 and then a last tile of 1
		// relabels that tile to 2, and the chain passes.
		if(theCheck2.ID == enemyPosition.ID || theCheck2.ID == Position.ID)
		{
			theCheck2.ID = theCheck.ID;
		}
		
		if(turnTest == 0)
		{
			Position.ID = theCheck.ID;
		}
		else
		{
			// temp is re-pointed to the enemy's ID so that the failure branch restores the tile
			// that was actually changed.
			temp = enemyPosition.ID;
			enemyPosition.ID = theCheck.ID;
		}
	

		checkTest = 0;
		
		foreach(BlockOld child in blocksSelected)
		{
			if(theCheck.ID != child.ID)
			{
				checkTest++; // It's an uneven object, the first is different, the rest is the same
			}
		}
		
		if(checkTest > 0) // Not lucky this time, return no match	
		{
			Debug.Log("No Match!");
			
			if(turnTest == 0)
			{
				Position.ID = temp;
			}
			else
			{
				enemyPosition.ID = temp;
			}
			
			theCheck2.ID = temp2;
			return false;
		}
		else
		{
			return true;
		}
		
		
	}
	
	/// <summary>
	/// Empties every selection slot, the pass flag, the counter and blocksSelected, so the next
	/// collection starts clean; failures on both the player's path and the opponent's path come
	/// here.
	/// </summary>
	private void failedCheck()
	{
		BlockOld.select0 = null;
		BlockOld.select1 = null;
		BlockOld.select2 = null;
		BlockOld.select3 = null;
		BlockOld.select4 = null;
		BlockOld.select5 = null;
		BlockOld.select6 = null;
		BlockOld.select7 = null;
		BlockOld.select8 = null;
		BlockOld.select9 = null;
		BlockOld.select10 = null;
		BlockOld.select11 = null;
		BlockOld.select12 = null;
		BlockOld.select13 = null;
		BlockOld.select14 = null;
		BlockOld.select15 = null;
		BlockOld.select16 = null;
		BlockOld.select17 = null;
		BlockOld.select18 = null;
		BlockOld.select19 = null;
		BlockOld.select20 = null;
		BlockOld.select21 = null;
		BlockOld.select22 = null;
		BlockOld.select23 = null;
		BlockOld.select24 = null;
		BlockOld.select25 = null;
		BlockOld.select26 = null;
		BlockOld.select27 = null;
		BlockOld.select28 = null;
		BlockOld.select29 = null;
		BlockOld.select30 = null;
		BlockOld.select31 = null;
		BlockOld.select32 = null;
		BlockOld.select33 = null;
		BlockOld.select34 = null;
		BlockOld.select35 = null;
		BlockOld.matchesPass = false;
		BlockOld.counter = 0;
		blocksSelected.Clear();
		
	}
	
	/// <summary>
	/// Syncs board with the live tiles, then marks each chain cell 400 for the player, 300 for the
	/// enemy and 500 otherwise; the player's test comes first, so a tile that is both gets 400. It
	/// returns true in every case.
	/// </summary>
	private bool Match()
	{
		// Match Part, go through each of the blocks selected and mark them for destruction
		testBoard();
		
		foreach(BlockOld child in blocksSelected)
		{
			if(Position.x == child.x && Position.y == child.y) // Save our player
			{
				board[child.x, child.y] = 400; // Used for seeing who is the player and their requirments for movement
			}
			else if(enemyPosition.x == child.x && enemyPosition.y == child.y)
			{
				board[child.x, child.y] = 300;
			}
			else
			{
				board[child.x, child.y] = 500; // The value that will be checked for when destroying the block				
			}

			// Cells are marked before the tiles are removed, since Respawn reads these codes right
			// after Match returns.
			child.StartCoroutine("destroyBlock");
			
				
		}	
		

		return true;
	}
	
	/// <summary>
	/// Refills every cell holding 400, 300 or 500 with a random new tile, handing the 400 cell's
	/// tile to Position and the 300 cell's to enemyPosition; unlike ExitLevel1, it leaves Exit
	/// unchanged.
	/// </summary>
	private void Respawn()
	{
		int pos = 0;
		int pos1 = 0;

		for(int i = 0; i < board.GetLength(0); i++)
		{	
			for(int j = 0; j < board.GetLength(1); j++)
			{
				// Respawn this one
				if(board[i,j] == 500 || board[i,j] == 400 || board[i,j] == 300)		
				{
					if(board[i,j] == 400)
					{
						pos++;
					}	
					
					if(board[i,j] == 300)
					{
						pos1++;
					}
					
					int rand = Random.Range(0, blocks.Length);
					
					Transform tempBlock = Instantiate(blocks[rand], new Vector3(i,j,0), Quaternion.identity) as Transform;
					tempBlock.parent = transform;
				
					BlockOld tempBlock2 = tempBlock.gameObject.AddComponent<BlockOld>();
					
					tempBlock2.ID = rand;
					tempBlock2.x = i;
					tempBlock2.y = j;
				
					board[i,j] = rand; // This sets the current board number to the whatever identifier we put in the blocks
				
					if(pos > 0)
					{
						Position = tempBlock2;
						pos = 0;
					}
					
					if(pos1 > 0)
					{
						enemyPosition = tempBlock2;
						pos1 = 0;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Copies each live tile's ID into the board cell at its x and y, so the grid reflects any IDs
	/// CheckIfMatch relabelled before Match writes its codes.
	/// </summary>
	public void testBoard()
	{
		BlockOld[] b = FindObjectsOfType(typeof(BlockOld)) as BlockOld[];
		
		for(int i = 0; i < board.GetLength(0); i++)
		{	
			for(int j = 0; j < board.GetLength(1); j++)
			{
				foreach(BlockOld children in b)
				{
					if(children.x == i && children.y == j && board[i,j] != children.ID) // Adjust without error
					{
						board[i,j] = children.ID;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Everything before the yield runs inside the StartCoroutine call itself, so swapEffect is
	/// already false again when the caller continues.
	/// </summary>
	IEnumerator swapBlockEffect(bool match3)
	{
		if(match3)
		{
			if(Match())
			{ 
				swapEffect = false;
				// Puts the saved colour back on the chain's first tile and resets the saved-colour
				// marker for the next selection.
				blocksSelected[0].renderer.material.color = blockColor;
				blockColor = Color.white;
				// Match walks blocksSelected, so the list is cleared only after it, and Respawn
				// comes last because it reads the codes Match wrote.
				blocksSelected.Clear();
				Respawn();
				
			}  
			else
			{
				StartCoroutine(swapBlockEffect(false));
				blocksSelected[0].renderer.material.color = blockColor;
				blockColor = Color.white;
				blocksSelected.Clear();
				Respawn();
			}
		yield return null;
		}
		else
		{
			swapEffect = false;
		}
		
		
	}

}
