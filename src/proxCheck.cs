/*
 * Holds the state of a match-and-battle round and runs three steps each frame: it finds the AI and
 * Player again if either is missing, rebuilds the array of matched pieces, and once a battle
 * starts it decides the outcome after three seconds.
 */
using UnityEngine;

public class proxCheck : MonoBehaviour {
    public int matchCnt;
    public int difference;
    public IDmach3 previousSel;
    public IDmach3 []matchesSel;
    public bool battleNow;
    public float tempTime;
    public float battleTimer;
    public bool youWin;
    public bool youLose;
    public Color blockColor = Color.white;
    public int equationSum;
    public string lastOperation;
    public bool inicitateSum;
    public bool destroyAllBlocks;
    public bool resetAllBlks;


    public bool startMatchString;


    public Board board;
    public Player player;
    public Block block;
    public AI ai;
    public gameGUI ggui;
	// Use this for initialization
	void Start () {
        difference = 6;
        ai = FindObjectOfType<AI>();
        player = FindObjectOfType<Player>();
        board = FindObjectOfType<Board>();
        ggui = FindObjectOfType<gameGUI>();
	}
	
	// Update is called once per frame
	void Update () {
        checkForFighters();
        updateMatches();
        battle();


	}

    public void checkForFighters() {
        if (ai == null || player == null)
        {
            ai = FindObjectOfType<AI>();
            player = FindObjectOfType<Player>();
        }
    }

    public void updateMatches()
    {
        // The array is rebuilt every frame with matchCnt slots; slot i receives the matched piece
        // whose matchIdex is i, stays null if no piece has that index, and holds the last one
        // found if several share it.
        matchesSel = new IDmach3[matchCnt];
        for (int i = 0; i < matchesSel.Length; i++) {
            IDmach3[] gamePieces = FindObjectsOfType<IDmach3>();
            foreach (IDmach3 piece in gamePieces)
            {
                if (piece.matched && piece.matchIdex == i){
                    matchesSel[i] = piece; 
                }
            }
        }
    }
    public void battle() {
        if (battleNow){
            tempTime += Time.deltaTime;
            // Truncating to whole seconds means the verdict comes once tempTime reaches 3.0.
            battleTimer = (int)tempTime;
            if (battleTimer >= 3f ) {
                // The win window excludes both ends: with enemy pos 5, a sum of 6 to 14 wins,
                // while 5 or 15 loses. Once decided, the flag is set again every frame while
                // battleNow stays true.
                if (ai.enemyPosition.pos < equationSum && ai.enemyPosition.pos+10 > equationSum)           
                {
                    youWin = true;
                }
                else {
                    youLose = true;
                }
            }
        }
    }
}
