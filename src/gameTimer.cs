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
		
		// The limit is 0 when no value was saved, and the battle then starts on the first GUI
		// call.
		timeLimit = PlayerPrefs.GetInt("timeLimit");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		GUI.skin = mySkin;
		
		if (pc.battleNow == false)
		{
			// OnGUI runs for several events per frame, so deltaTime is added more than once per
			// frame.
			gameTime += Time.deltaTime;
			
			gameTimeInt = ((int)gameTime);
			
			if (gameTime >= timeLimit)
			{
				pc.battleNow = true;
			}
				
			GUI.Box(new Rect(screenWidth * gameTimerRect.x - gameTimerRect.width*0.5f, 
			             	 screenWidth * gameTimerRect.y - gameTimerRect.height*0.5f, 
							 gameTimerRect.width, gameTimerRect.height), 
							 "Game Time " + gameTimeInt.ToString());
		}
	}
	
	// End OnGUI
}
