/*
 * Picks a random board block to be the monster's position and keeps it highlighted. Until a block
 * is held, each frame tries a random cell and attaches particles and a hit-area object to the
 * block found there. Once a block is held, each frame tints it.
 */
using UnityEngine;

public class AI : MonoBehaviour {
	public  IDmach3 enemyPosition = null;
	public Color blockColor = Color.white;
	public Transform hitArea = null;
	public Board board;
	public Player player;
	public Block block;
	public proxCheck pc;
	public gameGUI ggui;
	// Use this for initialization
	void Start () {
		board = FindObjectOfType(typeof(Board)) as Board;
		pc = FindObjectOfType(typeof(proxCheck)) as proxCheck;
		player = FindObjectOfType (typeof(Player)) as Player;
		ggui = FindObjectOfType (typeof(gameGUI)) as gameGUI;
	}

	// Update is called once per frame
	void Update () {
		if (enemyPosition == null) {
			assignMonster ();
		}

		enemyFX();
	}
	public void enemyFX(){
		if (enemyPosition != null) {
			// PingPong(Time.time, 1) goes 0, 1, 0 every two seconds, so the tint swings between
			// blockColor and red.
			enemyPosition.gameObject.renderer.material.color = Color32.Lerp(blockColor, Color.red, Mathf.PingPong(Time.time, 1));
		}
	}
	public void assignMonster(){
		// Range's int upper bound is exclusive, so on the 6x6 board r and c run from 1 to 5 and
		// row or column 0 is never chosen. A cell holding the player or monster assigns nothing,
		// and Update retries next frame.
		int r = Random.Range (1, board.board.GetLength (0));		
		int c = Random.Range (1, board.board.GetLength (1));
		IDmach3[] positionalIDs = (IDmach3[])FindObjectsOfType(typeof(IDmach3));
		foreach(IDmach3 piece in positionalIDs){
			if(piece.x == r && piece.y == c && piece.tag != "Player" && piece.tag != "Monster"){
				enemyPosition = piece;
				enemyPosition.GetComponentInChildren<ParticleRenderer>().enabled = true;
				GameObject go = Instantiate(Resources.Load("cubes/enemyHitArea", typeof(GameObject)), enemyPosition.transform.position, transform.rotation) as GameObject;
				go.transform.localScale = new Vector3(3,3,.1f);
				go.transform.parent = enemyPosition.transform;
				if(go != null){
					hitArea = go.transform;
				}
			}
		}
	}
}
