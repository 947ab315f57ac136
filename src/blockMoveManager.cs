using UnityEngine;

/// <summary>
/// Shared counters for block movement; moveFirstCnt tracks how many blocks have done the initial
/// drop.
/// </summary>
public class blockMoveManager : MonoBehaviour {
	public int moveFirstCnt;
	public bool startLookingR = false;
	public int movedNum;
	public Board board;
	// Use this for initialization
	void Start () {
		startLookingR = true;
		board = FindObjectOfType (typeof(Board)) as Board;
	}
	
	// Update is called once per frame
	void Update () {
				
	}

}
