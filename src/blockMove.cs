using UnityEngine;
using System.Collections;

public class blockMove : MonoBehaviour {
	public float moveSpeed;
	public bool move = false;
	public bool moved = false;
	public int fallAmount = 0;
	public int cMCnt =0;
	public bool loadXOnce;
	public blockMoveManager bMM;
	public Player player;
	// Use this for initialization
	void Start () {
		bMM = FindObjectOfType (typeof(blockMoveManager)) as blockMoveManager;
		player = FindObjectOfType (typeof(Player)) as Player;

		// Only the first 36 blocks, one full board, do the initial drop.
		if(bMM.moveFirstCnt < 36){
			fallAll();
		}
				

	}
	
	// Update is called once per frame
	void Update () {
		if(move == true){
			// The target row is read before y is reduced, and fallAmount is cleared so the drop is
			// applied only once. The new fall replaces one that is still running.
			StopAllCoroutines();
			StartCoroutine(moveDown(GetComponent<IDmach3>().y - fallAmount));
			GetComponent<IDmach3>().y -= fallAmount;
			fallAmount = 0;
			move = false;
		}
	}
	public IEnumerator moveDown(float y){
		Vector3 lastPos = transform.position;
		Vector3 newPos = new Vector3(transform.position.x, y, transform.position.z);
		float t = 0;
		while (t < 1) {
			// With moveSpeed 2 the drop takes about half a second.
			t += moveSpeed * Time.deltaTime;
			transform.position = Vector3.Lerp(lastPos, newPos, t);
			yield return null;
		}
		GetComponent<IDmach3>().updatePos();

	}
	public void fallAll(){
		 respawnBlk[] respawnArray = (respawnBlk[])FindObjectsOfType(typeof(respawnBlk));
		foreach (respawnBlk respawn in respawnArray) {
			if (respawn.ThisX == GetComponent<IDmach3> ().x && respawn.ThisPos == GetComponent<IDmach3> ().pos) {
							StartCoroutine(moveDown(respawn.transform.position.y));
				bMM.moveFirstCnt +=1;
			}
		}
	}
	public void getFallDepth(){
		IDmach3[] IDArray = (IDmach3[])FindObjectsOfType (typeof(IDmach3));
		foreach (IDmach3 ID in IDArray) {
						// Counts the matched blocks in this column that have a lower pos, one fall
						// step for each.
						if (ID.matched == true && ID.x == GetComponent<IDmach3> ().x) {
								if (ID.pos < GetComponent<IDmach3> ().pos) {
										fallAmount += 1;
								}
						}

				}
	}
}
