/*
 * Tracks the pieces that share a block's column and moves the block vertically. Start must run
 * before findColumnMates, because it creates the two six-slot arrays that findColumnMates fills
 * with pieces and with the heights those pieces had when found. checkForVacancies reads the arrays
 * and turns a slot whose piece has been destroyed into a target height in moveDest. moveCtoNewPos
 * snaps the block to that height once its child piece is matched. updateID keeps the child's grid
 * coordinates in step with the transform while the block is not moving.
 */
using UnityEngine;

public class blockMoveStC : MonoBehaviour
{

    public bool move;
    public int moveAmount;
    public int moveDest;
    public float moveCnt;
    public float moveSpeed ;

    public  IDmach3[] myColumnMates;
    public  int[] mCMElevation;
    public int mCMcnt;
	// Use this for initialization
	void Start () 
    {
        myColumnMates = new IDmach3[6];
        mCMElevation = new int[6];
	}

    public void updateID()
    {
        if (!move)
        {
            // Casting truncates toward zero, so a position of 2.9 gives 2 and -0.5 gives 0.
            GetComponentInChildren<IDmach3>().x = (int)this.transform.position.x;
            GetComponentInChildren<IDmach3>().y = (int)this.transform.position.y;
        }
    }

    public void findColumnMates()
    {
        // mCMcnt only grows, so the scan adds pieces until six are stored and then stops for good,
        // even when a seventh piece, such as a refill above the board, shares the column.
        if (mCMcnt < 6) {
            IDmach3[] gamePieces = FindObjectsOfType<IDmach3>();
            for (int p = 0; p < gamePieces.Length && mCMcnt < 6; p++) {
                if (gamePieces[p].x == GetComponentInChildren<IDmach3>().x && gamePieces[p].tag !="Player" && gamePieces[p].tag !="Monster") {
                    myColumnMates[mCMcnt] = gamePieces[p];
                    mCMElevation[mCMcnt] = myColumnMates[mCMcnt].y; 
                    mCMcnt += 1;
                }
            
            }
        }
    }


    public void checkForVacancies()
    {
        for (int p = 0; p < myColumnMates.Length; p++) {
            if(myColumnMates[p]== null )
            {
                Debug.Log("we have a vacancy at position" + p);
                // Destroyed pieces compare equal to null in Unity; when several slots are empty,
                // the last one in the loop sets moveDest.
                moveDest = mCMElevation[p];
            }
        }
    }

    public void moveBlockDown()
    {
        // moveCnt is added to y on each call and then shrinks by moveSpeed per second, so with
        // moveCnt 1 and moveSpeed 2 each step gets smaller until moveCnt turns negative, after
        // which the block moves downward.
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + moveCnt, this.transform.position.z);
        moveCnt -= moveSpeed * Time.deltaTime;
    }
 

    public void moveCtoNewPos() {
        if (GetComponentInChildren<IDmach3>().matched) {
            this.transform.position = new Vector3(this.transform.position.x, moveDest, this.transform.position.z);
        
        
        }
    }
   
}
