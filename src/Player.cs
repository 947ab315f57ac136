/*
 * Tracks the player's block and chooses where it moves next on the grid. newPlayerPosition flags
 * candidate blocks, resetPlayer takes one of them when no Position is held, and changePlayerFX
 * pulses the held block's colour. Update does nothing, so these methods run only when called.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public IDmach3 Position;
	public int nextPosCnt = 0;
	public IDmach3 newPos;
	public bool resetPos;
	public respawnBlk playerSpawnPnt;
	public IDmach3 Exit;
	public IDmach3[] blkSelPlayer;
	public Transform player;
	public Transform monster;
	public bool enemyPass = false;
	public Color blockColor = Color.white;
	public proxCheck pc;
	public Board board;
	public Block block;
	public AI ai;
	public gameGUI ggui;
	private float startTime = 0;
	// Use this for initialization
	void Start () {
		board = FindObjectOfType (typeof(Board)) as Board;
		ai = FindObjectOfType (typeof(AI)) as AI;
		pc = FindObjectOfType(typeof(proxCheck)) as proxCheck;
		ggui = FindObjectOfType (typeof(gameGUI)) as gameGUI;
		enemyPass = false;

	}
	
	// Update is called once per frame
	void Update () {
	}
	public void loadPos(){
			IDmach3 playerID = this.gameObject.GetComponent<IDmach3> ();
			playerID.x = playerSpawnPnt.ThisX;
			playerID.y = playerSpawnPnt.ThisY;
			playerID.ID = playerSpawnPnt.ThisID;
	}
	public void newPlayerPosition(){
		IDmach3[] blkArray = (IDmach3[])FindObjectsOfType(typeof(IDmach3));
			// nextPosCnt rises to the highest pos among matched blocks and never falls, since only
			// values at least as large replace it.
			foreach (IDmach3 BLK in blkArray) {
					if(BLK.matched == true)
							if(BLK.pos >= nextPosCnt){
					nextPosCnt = BLK.pos;
				}
			}
		// The blocks at nextPosCnt + 6 (the next column, kept below 36) and nextPosCnt + 1 are
		// flagged, and all others are cleared. With 14 as the highest, 20 and 15 are flagged.
		foreach (IDmach3 BLK in blkArray) {
				if(BLK.pos == nextPosCnt + 6 && BLK.pos < 36){
					newPos = BLK;
			if(newPos != null)
					BLK.newPos = true;
				}else if(BLK.pos == nextPosCnt +1){
					newPos = BLK;
			if(newPos != null)
					BLK.newPos = true;
				}
				else{
					BLK.newPos = false;
				}
		}

	}
	public void resetPlayer(){
		IDmach3[] blkArray = (IDmach3[])FindObjectsOfType(typeof(IDmach3));
		foreach (IDmach3 BLK in blkArray) {
			// A flagged block is taken only while Position is empty, so the first one found wins
			// and the rest stay flagged.
			if(BLK.newPos == true && Position == null){
				Position = BLK;
				BLK.newPos = false;
			}
		}
		resetPos = false;
		}
	public void changePlayerFX(){
		if(Position != null){
			Position.gameObject.renderer.material.color = Color32.Lerp(blockColor, Color.black, Mathf.PingPong(Time.time, 1));
		}
	}


}
