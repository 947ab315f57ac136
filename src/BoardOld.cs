/*
 * Stores an ID and integer grid coordinates x and y; Start and Update do nothing.
 */
using UnityEngine;

public class BoardOld : MonoBehaviour 
{
	public int ID;
	public int x;
	public int y;
	private float startTime;
	
	void Start () 
	{
	}
	
	void Update ()
	{
	}
}
