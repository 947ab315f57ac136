/*
 * Holds a piece's grid identity and matched state, which Block, Board, blockMove and Player read
 * and write. Each frame it renames the object to its tag plus pos, e.g. Red15. The first frame it
 * is matched, it takes the next index in proxCheck's match count.
 */
using UnityEngine;

public class IDmach3 : MonoBehaviour {
	public int ID;
	public int pos;
	public int x;
	public int y;
	public bool matched;
	public bool loadMCntOnce;
	public int matchIdex;
	public bool reloadPos;
	public bool newPos; 
	public int pieceCnt;
	public proxCheck pc;
	public blockMoveManager bMM;
	public Board board;
	public AI ai;
	public gameGUI gGUI;
	// Use this for initialization
	void Start () {
		pc = FindObjectOfType (typeof(proxCheck)) as proxCheck;
		board = FindObjectOfType (typeof(Board)) as Board;
		bMM = FindObjectOfType (typeof(blockMoveManager)) as blockMoveManager;
		gGUI = FindObjectOfType (typeof(gameGUI)) as gameGUI;
		ai = FindObjectOfType (typeof(AI)) as AI;

	}
	
	// Update is called once per frame
	void Update () {

		updateMatchCnt ();
		updateName ();

	}
	public void updateID(){
		switch (tag) {
			case "Blue":
				ID = 0;
				break;
			case "Green":		
				ID = 1;
				break;
			case "Red":
				ID = 2;
				break;
			case "Yellow":
				ID = 3;
				break;
		}
	}
	public void updateName(){
		name = tag + pos;
	}
	public void updatePos(){
		// The position is truncated to ints, then pos becomes the row-major index, e.g. x 2, y 3
		// gives 15. Outside the 6x6 grid, pos is left as it was.
		x =(int) transform.position.x;
		y =(int) transform.position.y; 
		// pieceCnt counts the cells in order, so pos = 6*x + y as the holders number them.
		pieceCnt = 0;
		for (int r = 0; r < board.board.GetLength(0); r++) {
			for (int c = 0; c < board.board.GetLength(1); c++) {
				if(x == r && y == c){
					pos = pieceCnt;
				}
				pieceCnt++;  
			}
		}
	}		
	public void updateMatchCnt(){
		// loadMCntOnce is never cleared here, so a block is counted only once. matchIdex is
		// zero-based, so the first matched block gets 0.
		if(matched == true && loadMCntOnce == false){
			pc.matchCnt += 1;

			matchIdex = pc.matchCnt - 1;
			Debug.Log (pc.matchCnt + " " + name + " " + matchIdex);
			loadMCntOnce = true;
		} 
	}
}
