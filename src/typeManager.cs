using UnityEngine;

public class typeManager : MonoBehaviour 
{
    /// <summary>
    /// Colour sets per block colour, plus ones for the player and the monster.
    /// </summary>
    public Color[] bTypePA;
    public Color[] gTypePA;
    public Color[] rTypePA;
    public Color[] yTypePA;

    public Color[] playerTypePA;
    public Color[] monsterTypePA;

    /// <summary>
    /// Effect spawned as a child of each respawned block.
    /// </summary>
    public GameObject pFX;

    public int addAmount = 2; 
    public int subAmount = 2; 
    public int multAmount = 3;    
    public int divideAmount = 3;

    



	// Use this for initialization
	void Start () {	}
	
	// Update is called once per frame
	void Update () {}
}
