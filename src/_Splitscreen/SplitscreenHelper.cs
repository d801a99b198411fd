/*
 * Sets this camera's viewport for one of two split-screen players, using saved preferences for bar
 * size and layout.
 */
using UnityEngine;

public class SplitscreenHelper : MonoBehaviour
{

	public Camera cam;


    public float screenWidth = 1f;
    public float screenHeight;

    public int playNum;

    public void UseSplitScreen(int playerNum)
    {
        playNum = playerNum;

        cam = GetComponent<Camera>();

        screenWidth = PlayerPrefs.GetFloat("SplitScreenBarSize", 0.75f);
        

        // The viewport is left untouched when the saved multi-display monitor differs from the
        // selected monitor or when a ChallengeManager exists; cam and playNum are set either way.
        if (PlayerPrefs.GetInt("MultiDisplayMonitor", 0) != PlayerPrefs.GetInt("UnitySelectMonitor"))
        {
        }
        else if (GameObject.Find("ChallengeManager") == null)
        {

            // Centres the bar: a size of 0.75 gives a margin of 0.125 on each side.
            var edgeBuffer = (1 - screenWidth) / 2;



            // Wide mode stacks player 0 above player 1; otherwise player 0 is on the left and
            // player 1 on the right. Any other player number keeps the current rect.
            if (PlayerPrefs.GetInt("UseWideSplitScreen", 1) == 1)
            {
                if (playerNum == 0)
                {
                    cam.rect = new Rect(edgeBuffer, 0.5f, screenWidth, 0.5f);
                }
                if (playerNum == 1)
                {
                    cam.rect = new Rect(edgeBuffer, 0, screenWidth, 0.5f);
                }
            }
            else
            {
                if (playerNum == 0)
                {
                    cam.rect = new Rect(0, edgeBuffer, 0.5f, screenWidth);
                }
                if (playerNum == 1)
                {
                    cam.rect = new Rect(0.5f, edgeBuffer, 0.5f, screenWidth);		
                }
            }

        }
    }
}
