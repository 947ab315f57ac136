using UnityEngine;

public class blockMoveOld : MonoBehaviour {

	public bool move = false;
	public int moveAmount;
	public float moveCnt, moveSpeed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Copies the rounded-down world position into the child IDmach3's grid coordinates only while
	/// no move is in progress.
	/// </summary>
	public void updateID(){
		
		if(!move){
		GetComponentInChildren<IDmach3>().x = (int) transform.position.x;
		GetComponentInChildren<IDmach3>().y = (int) transform.position.y;
		}
		
	}
}
