using UnityEngine;

public class PlayerOld : MonoBehaviour 
{
	/// <summary>
	/// Static slots shared by all instances.
	/// </summary>
	public static Transform player0;
	public static Transform player1; // Main player and the enemy
	
	public bool enemyPass;
	public int ID;
	public int Health;
	public int Defense;
	public int Attack;
	public int Coins;
	private float startTime;
	
	/// <summary>
	/// Every player starts with 100 health, 10 defense, 10 attack and 0 coins; the attack formula
	/// divides by defense, or by 1 where defense is 0.
	/// </summary>
	void Start()
	{
		// Set the starting stats of the players or enemies
		Health = 100;
		Defense = 10;
		Attack = 10;
		Coins = 0;
		enemyPass = false;
	}
	
	void Update () 
	{
	
	}
	
	void OnMouseOver(){
		if (Input.GetMouseButton(0)){
		}
		
		if(Input.GetMouseButtonUp(0)){
		}
	}
}
