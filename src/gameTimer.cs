using UnityEngine;

/// <summary>
/// Counts real time up to the stored limit, then sets battleNow, which also stops this counter.
/// </summary>
public class gameTimer : MonoBehaviour {
	
	public float 	gameTime;
	public int 		gameTimeInt;
	public int		timeLimit;
	public GUISkin 	mySkin;
	
	public Rect gameTimerRect;
	
	public float 	screenWidth, screenHeight;
	public gameGUI 	gGUI;
	public proxCheck pc;
	
	// Use this for initialization
	void Start () {
		gGUI 		= FindObjectOfType<gameGUI>();
		pc      	= FindObjectOfType<proxCheck>();
	
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		// The limit is 30, as the rules page shows at first, when no value was saved.
		timeLimit = PlayerPrefs.GetInt("timeLimit", 30);
	
	}
	
	// Update is called once per frame
	void Update () {
		// Counted here, once a frame, since OnGUI runs for several events per frame.
		if (pc.battleNow == false)
		{
			gameTime += Time.deltaTime;
		}
	}
	
	void OnGUI()
	{
		GUI.skin = mySkin;
		
		if (pc.battleNow == false)
		{
			gameTimeInt = (int)gameTime;
			
			if (gameTime >= timeLimit)
			{
				pc.battleNow = true;
			}
				
			GUI.Box(new Rect(screenWidth * gameTimerRect.x - gameTimerRect.width*0.5f, 
			             	 screenHeight * gameTimerRect.y - gameTimerRect.height*0.5f, 
							 gameTimerRect.width, gameTimerRect.height), 
							 "Game Time " + gameTimeInt.ToString());
		}
	}
	
	// End OnGUI
}
