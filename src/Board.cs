/*
 * Builds the 6x6 play field and the two pieces. Start creates the Player and Monster above the
 * grid and allocates the grid array. The first Update, after every Start has run, fills each cell
 * with a holder that marks its slot and a random coloured block that spawns seven units higher and
 * falls into place. Each block gets its movement, ID, Block, pulser and particle components, and
 * pos counts the cells with r as the outer loop, so pos = 6*r + c.
 */
using UnityEngine;
using System.Collections.Generic;

public class Board : MonoBehaviour {
	public int[,] board;
	public bool genB = false;
	public Transform blkHolder;
	public Transform[] blocks;
	public IDmach3[] blocksSelectedArray;
	public int pieceCnt = 0;
	public Transform[] players;
	public int[] playerNum;
	public List<IDmach3> playersSelected;
	public IDmach3[] playerSelectedTrans;
	public Material[] matOvers;
	public proxCheck pc;
	public Player player;
	public Block block;
	public AI ai;
	public gameGUI ggui;
	public typeManager tm;
	// Use this for initialization
	void Start () {
		playerNum = new int[2];
		GenPlayer ();
		pc = FindObjectOfType(typeof(proxCheck)) as proxCheck;
		ai = FindObjectOfType(typeof(AI)) as AI;
		player = FindObjectOfType (typeof(Player)) as Player;
		ggui = FindObjectOfType (typeof(gameGUI)) as gameGUI;
		tm = FindObjectOfType (typeof(typeManager)) as typeManager;
		board = new int[6,6];
	}
	
	// Update is called once per frame
	void Update () {
		// genB makes generation run once, on the first frame.
		if(genB == false){
			GenBoard();
			genB = true;
		}
	}
	public void GenBoard(){
		// One random cell is reserved, and its block uses the last prefab in blocks.
		int rPlayer = Random.Range (0, board.GetLength (0));
		int cPlayer = Random.Range (0, board.GetLength (1));
		for(int r = 0; r < board.GetLength (0); r++){
			for(int c = 0; c < board.GetLength (1); c++){
				int rBlocks = Random.Range(0, blocks.Length);
				if(rPlayer == r && cPlayer == c){
					rBlocks = blocks.Length - 1;
				}

				// Gen Holder
				Transform go = Instantiate(blkHolder, new Vector3(r,c,0), Quaternion.identity) as Transform;
				go.parent = transform;
				go.name = pieceCnt.ToString();
				// The holder records its slot so that blockMove.fallAll can match each block to
				// its holder and drop it to the holder's height.
				respawnBlk rB = go.gameObject.AddComponent("respawnBlk") as respawnBlk;
				rB.ThisPos = pieceCnt;
				rB.ThisX = r;
				rB.ThisY = c;
				// Gen Blocks
				Transform cube = Instantiate(blocks[rBlocks], new Vector3(go.position.x, go.position.y + 7, go.position.z), Quaternion.identity) as Transform;
				cube.parent = transform;
				blockMove bM = cube.gameObject.AddComponent("blockMove") as blockMove;
				bM.moveSpeed = 2;
				// Gen Particle FX
				GameObject partFX = Instantiate(tm.pFX, cube.position, Quaternion.identity) as GameObject;
				partFX.transform.parent = cube;
				// Gen Classes
				IDmach3 cubeID = cube.gameObject.AddComponent("IDmach3") as IDmach3;
				Block cubeBlocks = cube.gameObject.AddComponent("Block") as Block;
				pulserMach3 pMach = cube.gameObject.AddComponent("pulserMach3") as pulserMach3;
				pMach.xR = .001f;
				pMach.yR = .001f;
				pMach.zR = .001f;
				pMach.pulseLimit = 5;
				pMach.pulseTurn = 2.5f;
				pMach.enabled = false;
				cubeID.ID = rBlocks;
				// Case 2 sets the tag through the Block component, which belongs to the same
				// GameObject. An ID outside 0 to 3 leaves the prefab's own tag.
				switch (cubeID.ID) {
					case 0:
					cube.tag = "Blue";
					break;
					case 1:
					cube.tag = "Green";
					break;
					case 2:
					cubeBlocks.tag = "Red";
					break;
					case 3:
					cube.tag = "Yellow";
					break;
				}
				cube.name = cube.tag+pieceCnt;
				cubeID.x = r;
				cubeID.y = c;
				cubeID.pos = pieceCnt;
				// Counting Block objects after this cube's Block was added makes pieceCnt the next
				// cell's number when no other Block exists, e.g. 1 after the first cell, so pos
				// runs from 0 to 35.
				pieceCnt = FindObjectsOfType(typeof(Block)).Length;
			}
		}
	}
	public void GenPlayer(){
		// playerNum has two entries: index 0 becomes the Player at x 2 and index 1 the Monster
		// with AI at x 3, both at y 6, one row above the grid.
		for (int i = 0; i < playerNum.GetLength(0); i++) {
			//loc def
			int c = i + 2;
			// Gen Player/Monster
			Transform go = Instantiate (players[i], new Vector3 (c, 6, 0), Quaternion.identity) as Transform;
			go.parent = transform;
			IDmach3 selD = go.gameObject.AddComponent("IDmach3") as IDmach3;

				playerNum[i] = i;
			if(i == 0){
				go.name = "Player";
				go.tag = "Player";
				go.gameObject.AddComponent<Player>();
			}
			if(i == 1){
				go.name = "Monster";
				go.tag = "Monster";
				go.gameObject.AddComponent<AI>();
			}
			playersSelected.Add(selD);
			// The array is rebuilt at size i + 1 on each pass and refilled from the list, so it
			// ends as a copy of playersSelected.
			playerSelectedTrans = new IDmach3[i+1];
			for(int e = 0; e < playersSelected.Count; e++){
				playerSelectedTrans[e] = playersSelected[e];
			}
		}
	}
}
