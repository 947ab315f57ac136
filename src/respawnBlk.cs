/*
 * Keeps one board slot, given by ThisX, ThisY and ThisPos, occupied. Each frame lookForChild
 * adopts any non-Player, non-Monster piece whose grid coordinates equal the slot and stamps it
 * with the slot's position. misMatchedChild then drops a child whose y has changed, rechild flags
 * the slot when it has no child, and blkRespawn builds a random replacement. Start must have found
 * the Board and typeManager before blkRespawn runs.
 */
using UnityEngine;

public class respawnBlk : MonoBehaviour {

    public IDmach3 ID;
    public int    ThisID;
    public int    ThisPos;
    public int    ThisX;
    public int    ThisY;
    public IDmach3 child;
  
    public bool needsFilled;
 
    public Board board;
    public typeManager tm;
    public blockMoveManager bMM;
    public Player player;


	// Use this for initialization
	void Start ()
    {
        board = FindObjectOfType<Board>();
        tm = FindObjectOfType<typeManager>();
        bMM = FindObjectOfType<blockMoveManager>();

	}
	
	// Update is called once per frame
	void Update ()
    {
        lookForChild();
        rechild();
        blkRespawn();
        
	}
    public void blkRespawn()
    {
        if(needsFilled){
            // Random.Range with int arguments excludes the maximum, so with four prefabs rand is 0
            // to 3.
            int rand = Random.Range(0, board.blocks.Length);
            // The piece appears seven units above the slot and is left to fall under its
            // blockMove, whose move flag is set further down.
            Transform newGamePiece = (Transform)Instantiate(board.blocks[rand], new Vector3(this.transform.position.x, this.transform.position.y + 7, this.transform.position.z), Quaternion.identity);
            newGamePiece.parent = board.transform;
            GameObject newFX = (GameObject)Instantiate(tm.pFX, newGamePiece.position, Quaternion.identity);
            newFX.transform.parent = newGamePiece;
            IDmach3 idScript = newGamePiece.gameObject.AddComponent<IDmach3>();
            Block block = newGamePiece.gameObject.AddComponent<Block>();
            blockMove movScript = newGamePiece.gameObject.AddComponent<blockMove>();
            movScript.moveSpeed = 2f;
            pulserMach3 pulserRand = newGamePiece.gameObject.AddComponent<pulserMach3>();
            pulserRand.xR = 0.001f;
            pulserRand.yR = 0.001f;
            pulserRand.zR = 0.001f;
            pulserRand.pulseLimit = 5f;
            pulserRand.pulseTurn = 2.5f;
            // The pulser is added disabled; once enabled, these settings make it shrink for 2.5
            // seconds and grow for the next 2.5 of each 5-second cycle.
            pulserRand.enabled = false;
            idScript.ID = rand;
            switch (idScript.ID) {
                case 0:
                    newGamePiece.tag = "Blue";
                    break;
                case 1:
                    newGamePiece.tag = "Green";
                    break;
                case 2:
                    // Setting the tag through the Block component sets the tag of the same game
                    // object.
                    block.tag = "Red";
                    break;
                case 3:
                    newGamePiece.tag = "Yellow";
                    break;
                // An index of 4 or more keeps the prefab's own tag.
                default:
                    break;
            }
            newGamePiece.name = newGamePiece.tag + ThisPos;
            // The new piece gets the slot's grid coordinates at once, while it is still above the
            // board, so the next lookForChild adopts it and the slot does not spawn a second
            // piece.
            idScript.x = ThisX ;
            idScript.y = ThisY;
            idScript.pos = ThisPos;

            movScript.move = true;
            needsFilled = false;
        }
    }

     
    public void lookForChild()
    {
        IDmach3[] gamePieces = FindObjectsOfType<IDmach3>();
        foreach (IDmach3 piece in gamePieces)
        {
            if (piece.tag != "Player" && piece.tag != "Monster" && piece.x == ThisX && piece.y ==ThisY)
            { // we have a child!
                child = piece;
                piece.pos = ThisPos;
            }
        }
        misMatchedChild();
    }

    public void rechild()
    {
        if (child == null){
            Debug.Log("needsChild" + this.name);
            needsFilled = true;
        }
    }

    public void misMatchedChild()
    {
        // lookForChild reassigns child only when some piece fits the slot, so without this reset a
        // piece that had moved away would keep the slot looking filled.
        if (child != null && child.y != ThisY)
        { 
           child = null;
        }

    }
}
