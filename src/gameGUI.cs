/*
 * Draws the battle and result screens, reading the battle state from the proxCheck flags on each
 * GUI pass. While a battle runs and is undecided, it stretches a background over the screen and
 * shows the battle timer. A win or a loss shows a full-screen result image and a button that loads
 * the title scene. Until then, it places the player and monster boxes at offsets chosen by battle
 * state, plus a last-operation box.
 */
using UnityEngine;

public class gameGUI : MonoBehaviour {
	public proxCheck	pc;
	public Player		player;
	public Block		block;
	public AI			ai;
	public Board		board;
	public gameTimer 	gt;
	
	public Rect playerRect, monsterRect;
	public float[] offsetsXPlayer, offsetsYPlayer, offsetsXMonster, offsetsYMonster;
	public float offsetXPlayer, offsetYPlayer, offsetXMonster, offsetYMonster;
	public float screenWidth, screenHeight;
	
	public GUISkin mySkin;
	
	public Texture2D battleBG;
	
	public Vector3 leftRightYbuttOffset;
	public Vector2 bottomButtSize;
	
	// Use this for initialization
	void Start () {
		// Screen size is read once here, so the layout does not follow later resolution changes.
		screenWidth =  Screen.width;
		screenHeight = Screen.height;
		
		board 	= FindObjectOfType<Board>();
		ai 	= FindObjectOfType<AI>();
		player 	= FindObjectOfType<Player>();
		pc 		= FindObjectOfType<proxCheck>();
		gt 		= FindObjectOfType<gameTimer>();
	}

	// End Start	

	void OnGUI () {
		GUI.skin = mySkin;
		if (pc.battleNow == true && pc.youWin == false && pc.youLose == false)
		{	
				GUI.DrawTexture ( new Rect(0,0, screenWidth , screenHeight ), battleBG, ScaleMode.StretchToFill, true, 0.0f );
			{
				GUI.Label( new Rect(screenWidth *0.8f, screenHeight * 0.8f, 50, 50), 
					pc.battleTimer.ToString());	
			}
		}
		
		if(pc.youWin == true)
		{
				Texture2D tex2D =  Resources.Load("2DText/youWin", typeof(Texture2D)) as Texture2D;
				
				GUI.DrawTexture ( new Rect(0,0, screenWidth , screenHeight ), tex2D, ScaleMode.StretchToFill, true, 0.0f );			
			}
			
		if(pc.youLose == true)
		{
				Texture2D tex2D =  Resources.Load("2DText/youLose", typeof(Texture2D)) as Texture2D;
				
				GUI.DrawTexture ( new Rect(0,0, screenWidth , screenHeight ), tex2D, ScaleMode.StretchToFill, true, 0.0f );			
			}	
			

		
		
		if(pc.youWin == true || pc.youLose == true)
		{
			// The button is centred on a fraction of the width: for a width of 800, y of 0.5 and a
			// button width of 120, it starts at 400 - 60 = 340.
			if(GUI.Button(new Rect( screenWidth * leftRightYbuttOffset.y - bottomButtSize.x * 0.5f,
								    screenHeight * leftRightYbuttOffset.z, bottomButtSize.x, bottomButtSize.y), "Title"))
			{
				Application.LoadLevel("title");
			}
		
		}
		
		// Index 0 holds the exploring offsets and index 1 the battle offsets, so each array needs
		// at least two entries.
		if (pc.battleNow == false)
		{
			offsetXPlayer = offsetsXPlayer[0];
			offsetYPlayer = offsetsYPlayer[0];
		
			offsetXMonster = offsetsXMonster[0];
			offsetYMonster = offsetsYMonster[0];
		}
		
		else
		{
			offsetXPlayer = offsetsXPlayer[1];
			offsetYPlayer = offsetsYPlayer[1];
		
			offsetXMonster = offsetsXMonster[1];
			offsetYMonster = offsetsYMonster[1];
		}

		if (pc.youWin == false && pc.youLose == false)
		{
			if (GameObject.FindGameObjectWithTag("Player") != null)
			{
				// The group is centred horizontally on the offset fraction, and playerRect.y is
				// added to a fraction of the screen height.
				GUI.BeginGroup( new Rect(screenWidth * offsetXPlayer - playerRect.width * 0.5f, 
										 playerRect.y + screenHeight * offsetYPlayer , 
							             playerRect.width, playerRect.height) );
			    GUI.Box( new Rect(0, 0, playerRect.width, playerRect.height), "Player" );
				// Label coordinates are relative to the group, so x of -12 starts just left of the
				// box.
				GUI.Label( new Rect( -12 ,25, 100, 20) , "Sum " + pc.equationSum ); 
				GUI.EndGroup();
			}
			
			if (GameObject.FindGameObjectWithTag("Monster") != null)
			{
				GUI.BeginGroup( new Rect(screenWidth * offsetXMonster - monsterRect.width * 0.5f, 
										 monsterRect.y + screenHeight * offsetYMonster , 
							             monsterRect.width, monsterRect.height) );
			    GUI.Box( new Rect(0, 0, monsterRect.width, monsterRect.height), "Monster" );
				
				// Without an enemy position, the monster box shows no sum.
				if (ai.enemyPosition != null)
				{
					GUI.Label( new Rect( -12 ,25, 100, 20) , "Sum " + ai.enemyPosition.pos ); 
				}
				
				GUI.EndGroup();
			}
			
			// A fixed 75×40 box, centred at 90% of the screen width.
			GUI.BeginGroup( new Rect(screenWidth * 0.9f - 37.5f , screenHeight*0.85f,  75, 40) );
				GUI.Box( new Rect(0, 0, 75, 40), "Last Op" );
				GUI.Label( new Rect(0, 20, 75, 20), pc.lastOperation);
			GUI.EndGroup();
		
		}
	}
	
	// End OnGUI
}
