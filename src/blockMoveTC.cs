/*
 * Declares public movement and elevation settings for a block; nothing here reads or writes them,
 * and Start does nothing.
 */
using UnityEngine;

public class blockMoveTC : MonoBehaviour {

    public bool move;
    public int moveAmount;
    public int moveDest;
    public float moveCnt;
    public float moveSpeed;
    public int elevationY;
    public int distanceX;
    public bool elevationCheck;
    public bool assignSteepFall;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	}
