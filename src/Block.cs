/*
 * Drives one board block: it grows in when spawned, turns mouse drags into a chain of selected
 * blocks, and applies each block's arithmetic to the sum held by proxCheck. A first pick, or a
 * pick of another colour, starts a chain with a fixed operation. An adjacent pick of the same
 * colour extends it with an operation whose typeManager amount grows with each use. Ending a chain
 * either destroys the matched blocks and drops those above, or unmarks them. Each frame the block
 * also syncs its ID, particles and material with its tag and matched flag.
 */
using UnityEngine;
using System.Collections;

public class Block : MonoBehaviour {
	public IDmach3 blockPos;
	public bool startDestroy = false;
	public bool playerBlkMove = false;
	public bool monsterBlkMove = false;	
	public bool countOnce = false;	
	private Vector3 myScale;
	private Vector3 newScale;
	private float startTime = 0; 
	public proxCheck pc;
	public Board board;
	public Player player;
	public AI ai;
	public gameGUI ggui;
	public typeManager tm;
	public blockMoveManager bMM;
	public ParticleRenderer pr;
	public ParticleAnimator pa;
	// Use this for initialization
	void Start () {
		board = FindObjectOfType(typeof(Board)) as Board;
		ai = FindObjectOfType(typeof(AI)) as AI;
		player = FindObjectOfType (typeof(Player)) as Player;
		pc = FindObjectOfType(typeof(proxCheck)) as proxCheck;
		ggui = FindObjectOfType (typeof(gameGUI)) as gameGUI;
		blockPos = GetComponent<IDmach3>();
		tm = FindObjectOfType (typeof(typeManager)) as typeManager;
		bMM = FindObjectOfType (typeof(blockMoveManager)) as blockMoveManager;
		myScale = this.transform.localScale;
		newScale = Vector3.zero;
		startTime = Time.time;

	}
	
	// Update is called once per frame
	void Update () {
		manageFX ();
		// The Lerp factor is elapsed/2, so the block grows from zero to its spawn scale over two
		// seconds; after three seconds the scale is no longer written.
		if((Time.time - startTime) < 3)
			this.transform.localScale = Vector3.Lerp(newScale, myScale, (Time.time - startTime) / 2);
		
		// While proxCheck asks for removal, each matched block runs its shrink-and-destroy
		// coroutine.
		if(pc.destroyAllBlocks == true){

			if(GetComponent<IDmach3>().matched == true){
				StartCoroutine(destroyBlock());

			}
		}
		checkDestroyBlock ();
		mantainID ();
		blockState ();

	}
	void OnMouseOver(){
		// countOnce is set by applyOp and applyMultOp, so a block held under the dragged cursor
		// adds its operation only once.
		if(countOnce == false)
		if(Input.GetMouseButton(0)){
				// gets the first selection
			if(pc.previousSel == null){
				pc.previousSel = GetComponent<IDmach3> ();
				applyOp();
				GetComponent<IDmach3> ().matched = true;
			}else if(transform.tag == pc.previousSel.tag){
				checkIfNear();
			}else if(transform.tag != pc.previousSel.tag){
					overElse();
			}
		}
	}
	public void checkFighterProx(){
		if(ai.enemyPosition != null){
				// A battle starts when the running sum equals the monster block's pos, e.g. a sum
				// of 15 against the block at x 2, y 3.
				if(pc.equationSum == ai.enemyPosition.pos){
					pc.battleNow = true;
				}
		}
	}
	public void maintainMinimumDepth(){
		if (this.transform.position.y < 0) {
						this.transform.position = new Vector3 (this.transform.position.x, 0, this.transform.position.z);
				}
	}
	public void mantainID(){
		// This is the same tag-to-ID mapping Board uses when spawning: Blue 0, Green 1, Red 2,
		// Yellow 3. Other tags keep their ID.
		switch (tag) {
		case "Blue":
			GetComponent<IDmach3>().ID = 0;
			break;
		case "Green":		
			GetComponent<IDmach3>().ID = 1;
			break;
		case "Red":
			GetComponent<IDmach3>().ID = 2;
			break;
		case "Yellow":
			GetComponent<IDmach3>().ID = 3;
			break;
		}
	}
	public void checkDestroyBlock(){
		if(startDestroy == true){
			StartCoroutine(destroyBlock());
		}
	}
	public IEnumerator destroyBlock(){
		// The renderer is hidden at once, then the scale runs from zero back to the spawn scale
		// over about one second before the removal flag is cleared and the object destroyed.
		float t = 0;
		pc.startMatchString = false;
				while(t < 1){
					t += Time.deltaTime;
					this.transform.renderer.enabled = false;
					this.transform.localScale = new Vector3(myScale.x * t, myScale.y * t, myScale.z * t);
					yield return null;
				}
				if(t >=1){
					pc.destroyAllBlocks = false;
					Destroy(this.gameObject);
				}
	}

	public void assignPartColors(){
		// Tags not listed leave the particle colours unchanged.
		switch (tag) {
			case "Blue":
				GetComponentInChildren<ParticleAnimator>().colorAnimation = tm.bTypePA;
			break;
			case "Green":
				GetComponentInChildren<ParticleAnimator>().colorAnimation = tm.gTypePA;
			break;
			case "Red":
				GetComponentInChildren<ParticleAnimator>().colorAnimation = tm.rTypePA;
			break;
			case "Yellow":
				GetComponentInChildren<ParticleAnimator>().colorAnimation = tm.yTypePA;
			break;
			case "Player":
				GetComponentInChildren<ParticleAnimator>().colorAnimation = tm.playerTypePA;
			break;
			case "Monster":
				GetComponentInChildren<ParticleAnimator>().colorAnimation = tm.monsterTypePA;
			break;
			default:
			break;
		}
	}
	public void blockState(){
		if (GetComponent<IDmach3> ().matched == false) {
			// With a monster present, only the monster's own block changes, to the monster texture
			// flipped on both axes, and the others keep their material. Without a monster,
			// unmatched blocks take the even matOvers entries, while colorByTagMatched uses the
			// odd entry after each, so matOvers needs at least eight materials.
			if( ai.enemyPosition != null){
				if(ai.enemyPosition.transform == this.transform){
					this.renderer.material.mainTexture = Resources.Load("2DText/metalBoxMonster", typeof(Texture2D)) as Texture2D;
					this.renderer.material.mainTextureScale = new Vector2(-1,-1);
				}
			}else{
				switch (tag) {
					case "Blue":
					this.renderer.material = board.matOvers [0];
					break;
					case "Green":
					this.renderer.material = board.matOvers [2];
					break;
					case "Red":
					this.renderer.material = board.matOvers [4];
					break;
					case "Yellow":
					this.renderer.material = board.matOvers [6];
					break;
					default:
					break;
				}
			}
		}
	}
	public void colorByTagMatched(){
		if(GetComponent<IDmach3>().matched == true){
			switch (tag) {
			case "Blue":
				this.renderer.material = board.matOvers[1];
				break;
			case "Green":
				this.renderer.material = board.matOvers[3];
				break;
			case "Red":
				this.renderer.material = board.matOvers[5];
				break;
			case "Yellow":
				this.renderer.material = board.matOvers[7];
				break;
			}
		}
	}
	public void manageFX(){
		// A child means the particle object from GenBoard is attached (the monster's block also holds
		// its hit area), so its colours and references can be set.
		if (transform.childCount >= 1) {
			assignPartColors();
			pr = GetComponentInChildren<ParticleRenderer>();
			pa = GetComponentInChildren<ParticleAnimator>();
		}

		// The pulser runs only while the block is matched; pr comes from the child particle object
		// found above.
		if (GetComponent<IDmach3> ().matched == true) {
			pr.enabled = true;
			GetComponent<pulserMach3>().enabled =true;
		}else if (pr != null && GetComponent<pulserMach3>() != null) {
			pr.enabled = false;
			GetComponent<pulserMach3>().enabled =false;
		}
	}
	public void applyOp(){
		// Green adds 1, Red subtracts 1, Yellow doubles and Blue halves. Halving goes through
		// float, and the cast truncates toward zero: 7 gives 3 and -7 gives -3.
		if(tag == "Green"){
			pc.equationSum += 1;
			pc.lastOperation = "+";
			countOnce = true;
		}if(tag == "Red"){
			pc.equationSum -= 1;
			pc.lastOperation = "-";
			countOnce = true;
		}if(tag == "Yellow"){
			pc.equationSum *= 2;
			pc.lastOperation = "X2";
			countOnce = true;
		}if(tag == "Blue"){
			float divHalf = pc.equationSum;
			divHalf *= .5f;
			pc.equationSum = (int)divHalf;
			pc.lastOperation = "/2";
			countOnce = true;
		}
	}
	public void applyMultOp(){
		// Each operation uses the current typeManager amount and then raises it by one; overElse
		// resets the amounts to 2, 2, 3 and 3. Example: a Green chain from a sum of 0 goes +1 (the
		// first pick, through applyOp), then +2, then +3, ending at 6. Blue on 10 with
		// divideAmount 3 gives 3.
		if(tag == "Green"){
			pc.equationSum += tm.addAmount;
			pc.lastOperation = "+" + tm.addAmount;
			tm.addAmount += 1;
			countOnce = true;
		}if(tag == "Red"){
			pc.equationSum -= tm.subAmount;
			pc.lastOperation = "-" + tm.subAmount;
			tm.subAmount += 1;
			countOnce = true;
		}if(tag == "Yellow"){
			pc.equationSum *= tm.multAmount;
			pc.lastOperation = "X" + tm.multAmount;
			tm.multAmount += 1;
			countOnce = true;
		}if(tag == "Blue"){
			float divHalf = pc.equationSum;
			divHalf /= tm.divideAmount;
			pc.equationSum = (int)divHalf;
			pc.lastOperation = "/" + tm.divideAmount;
			tm.divideAmount += 1;
			countOnce = true;
		}
	}
	public void checkMatchSel(){
		// A chain counts once at least two entries are recorded in matchesSel.
		if(pc.matchesSel.Length > 1){ 
			if(pc.matchesSel[1] != null){
				pc.startMatchString  = true;
			}
		}
	}
	public void overElse(){
		checkMatchSel ();
		IDmach3[] ids = (IDmach3[]) FindObjectsOfType (typeof(IDmach3));
		blockMove[] blockMoves = (blockMove[])FindObjectsOfType(typeof(blockMove));

		// Fall depths are read while the matched flags are still set, because getFallDepth counts
		// the matched blocks below each block in its column.
		if(pc.startMatchString ==true){
			foreach(blockMove move in blockMoves){
			move.getFallDepth();
			}
		}
		foreach (IDmach3 selBlocks in ids) {
			if(selBlocks.matched == true){
				if(pc.startMatchString == true){
					Destroy(selBlocks.gameObject);
				}else{
					selBlocks.gameObject.renderer.material = Resources.Load ("Materials/diffuse/metalBox", typeof(Material)) as Material;
					Debug.Log ("matched");
					selBlocks.matched = false;
				}	
			}
		}
		// Every mover is triggered; one whose fall amount is zero just eases to its current row.
		foreach (blockMove move in blockMoves) {
				move.move = true;
		}
		// The chain state and the growing amounts are reset, then this block starts the next chain
		// as a first pick.
		pc.startMatchString = false;
		pc.matchCnt = 0;
		pc.matchesSel = new IDmach3[]{};
		bMM.startLookingR = true;
		tm.addAmount = 2;
		tm.subAmount = 2;
		tm.multAmount = 3;
		tm.divideAmount = 3;
		pc.previousSel = GetComponent<IDmach3> ();
		applyOp();
		GetComponent<IDmach3>().matched = true;
		Debug.Log ("break");
	}
	public void checkIfNear(){
		// With pos = 6*x + y, neighbours are the pos offsets ±1 (above, below), ±6 (left, right), ±7
		// and ±5 (the two diagonals).
		if (transform.GetComponent<IDmach3> ().pos == pc.previousSel.pos + 1 ||
						transform.GetComponent<IDmach3> ().pos == pc.previousSel.pos - 1 ||
						transform.GetComponent<IDmach3> ().pos == pc.previousSel.pos - 6 ||
						transform.GetComponent<IDmach3> ().pos == pc.previousSel.pos + 6 ||
						transform.GetComponent<IDmach3> ().pos == pc.previousSel.pos + 7 ||
						transform.GetComponent<IDmach3> ().pos == pc.previousSel.pos + 5 ||
						transform.GetComponent<IDmach3> ().pos == pc.previousSel.pos - 7 ||
						transform.GetComponent<IDmach3> ().pos == pc.previousSel.pos - 5
				)
						{

					// An adjacent pick of the same colour joins the chain and becomes previousSel,
					// so the next neighbour test is measured from it.
					GetComponent<IDmach3> ().matched = true;
					colorByTagMatched ();
					applyMultOp ();
					pc.previousSel = GetComponent<IDmach3> ();
				}else{
					overElse ();
				}
	}
}
