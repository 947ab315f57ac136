/*
 * Draws the title screen and the rules screen with immediate-mode GUI and switches between them
 * through the two page flags. The rules screen also takes a time limit of up to three characters
 * and parses it. It stores the result in PlayerPrefs under timeLimit when the player leaves
 * through Play or Title. Play on either page loads the game scene.
 */
using UnityEngine;

public class titleGUI : MonoBehaviour
{
    public float screenWidth;
    public float screenHeight;

    public GUISkin mySkin;


    public bool titlePage;
    public bool rulesPage;
    public Rect rulesRect;
    public Rect[] rulesTextRect;
    public Vector3 leftRightYbuttOffset;
    public Vector2 bottomButtSize;
    public Rect textAreaRect;
    private string[] rulesText = { "1-This is a game of arithmatic puzzles.You, the player have a sum as does the monster.", "2-Your goal is to get somewhere between the monster's sum and 10 above that sum. Left mouse down, drag over the blocks.", "3-There are four block types, addition(+1), subtraction(-1), multiplication(X2), and division(/2).", "4-If you select smilar blocks in a line horizontally, vertically, or diagonally, their effect will be multiplied.", "5-Set the time limit here" };
    private int timeLimitInt;
    private string timeLimitString = "30";



	// Use this for initialization
	void Start ()
    {
        // Screen size is read once here, so the layout does not follow a later change of
        // resolution.
        screenWidth = Screen.width;
        screenHeight = Screen.height;
        titlePage = true;
        rulesTextRect = new Rect[rulesText.Length];
        // In these rects x and y are centres given as fractions of rulesRect, while width and
        // height are in pixels; the first label is centred halfway across and 5 percent down the
        // rules panel.
        rulesTextRect[0] = new Rect(0.5f, 0.05f, 250, 35);
        rulesTextRect[1] = new Rect(0.5f, 0.225f, 250, 35);
        rulesTextRect[2] = new Rect(0.5f, 0.475f, 250, 50);
        rulesTextRect[3] = new Rect(0.5f, 0.65f, 250, 50);
        rulesTextRect[4] = new Rect(0.5f, 0.825f, 250, 50);


	}
    void OnGUI()
    {
        
        GUI.skin = mySkin;
        if (rulesPage)
        {
            GUI.DrawTexture(new Rect(0f, 0f, screenWidth, screenHeight), Resources.Load("2DText/rulesPage", typeof(Texture2D)) as Texture2D);
            // rulesRect places its centre as a fraction of the screen: on an 800-pixel-wide screen
            // with x 0.5 and width 400, the group starts at 800 × 0.5 − 200 = 200.
            GUI.BeginGroup(new Rect(screenWidth * rulesRect.x - rulesRect.width*0.5f, screenHeight*rulesRect.y - rulesRect.height*0.5f, rulesRect.width, rulesRect.height));
            for (int i = 0; i < rulesText.Length; i++)
            {
                GUI.Label(new Rect(rulesRect.width*rulesTextRect[i].x - rulesTextRect[i].width * 0.5f, rulesRect.height*rulesTextRect[i].y - rulesTextRect[i].height*0.5f, rulesTextRect[i].width, rulesTextRect[i].height), rulesText[i], "rulesText");          
            }
            timeLimitString = GUI.TextArea(new Rect(rulesRect.width * textAreaRect.x - textAreaRect.width * 0.5f, rulesRect.height * textAreaRect.y - textAreaRect.height * 0.5f, textAreaRect.width, textAreaRect.height), timeLimitString, 3);
            // A failed parse, such as an empty box or letters, leaves timeLimitInt at 0.
            int.TryParse(timeLimitString , out timeLimitInt );
           
            GUI.EndGroup();

            // leftRightYbuttOffset holds the left button's centre fraction in x, the right
            // button's in y and the shared top fraction in z, so Play sits on the right and Title
            // or Rules on the left.
            if (GUI.Button(new Rect(screenWidth * leftRightYbuttOffset.y - bottomButtSize.x * 0.5f, screenHeight * leftRightYbuttOffset.z , bottomButtSize.x, bottomButtSize.y), "Play"))
            {
                Application.LoadLevel("game");
                PlayerPrefs.SetInt("timeLimit", timeLimitInt); 
            }
            if (GUI.Button(new Rect(screenWidth * leftRightYbuttOffset.x - bottomButtSize.x * 0.5f, screenHeight * leftRightYbuttOffset.z, bottomButtSize.x, bottomButtSize.y), "Title"))
            {
                titlePage = true;
                rulesPage = false;
                PlayerPrefs.SetInt("timeLimit", timeLimitInt); 

            }
        }

        // This check runs after the rules block in the same pass, so pressing Title draws the
        // title page in that same pass rather than on the next GUI event.
        if (titlePage)
        {
            GUI.DrawTexture(new Rect(0f, 0f, screenWidth, screenHeight), Resources.Load("2DText/titlePage", typeof(Texture2D)) as Texture2D);

            // Play from the title page writes nothing to PlayerPrefs, so any time limit stored
            // earlier stays in place.
            if (GUI.Button(new Rect(screenWidth * leftRightYbuttOffset.y - bottomButtSize.x * 0.5f, screenHeight * leftRightYbuttOffset.z, bottomButtSize.x, bottomButtSize.y), "Play"))
            {
                Application.LoadLevel("game");
            }
            if (GUI.Button(new Rect(screenWidth * leftRightYbuttOffset.x - bottomButtSize.x * 0.5f, screenHeight * leftRightYbuttOffset.z, bottomButtSize.x, bottomButtSize.y ), "Rules"))
            {
                rulesPage = true;
                titlePage = false;
            }
        }
    }

}
